using System;
using System.ComponentModel;

namespace EnterpriseDT.Net.Ftp
{
	/// <summary>
	/// Controls concurrent directory transfers.
	/// </summary>
	public class ConcurrentTransferSettings
	{
		/// <summary>
		/// Every setting reads and writes through to the pool, so this object keeps no values of
		/// its own. The pool must be non-null.
		/// </summary>
		ConnectionPoolSettings pool;
		PropertyChangedEventHandler propertyChanged;

		internal ConcurrentTransferSettings(ConnectionPoolSettings pool)
		{
			this.pool = pool;
		}


		/// <summary>
		/// Determines whether concurrent transfers are enabled or not.
		/// </summary>
		[DefaultValue(false)]
		[Description("Determines whether or not concurrent transfers enabled.")]
		public bool Enabled
		{
			get{return pool.Enabled;}
			set
			{
				// The comparison is taken before assigning, so PropertyChanged fires only when the
				// value really differs. Re-setting the same value raises nothing.
				bool changed = (pool.Enabled != value);
				pool.Enabled = value;
				if (changed)
					onPropertyChanged("Enabled");
			}
		}

		/// <summary>
		/// Controls whether or not the main connection is included in the pool.
		/// </summary>
		[DefaultValue(PoolMode.Automatic)]
		[Description("Controls whether or not the main connection is included in the pool.")]
		public PoolMode PoolMode
		{
			get{return pool.PoolMode;}
			set
			{
				bool changed = (pool.PoolMode != value);
				pool.PoolMode = value;
				if (changed)
					onPropertyChanged("PoolMode");
			}
		}


		/// <summary>
		/// The maximum number of connections. Note, increasing this number increases
		/// the overhead of the transfer operation.
		/// </summary>
		[DefaultValue(3)]
		[Description("Maximum number of connections to the server.")]
		public int MaxConnections
		{
			get{return pool.MaxConnections;}
			set
			{
				bool changed = (pool.MaxConnections != value);
				pool.MaxConnections = value;
				if (changed)
					onPropertyChanged("MaxConnections");
			}
		}

		/// <summary>
		/// Controls whether or not to auto-requeue tasks on connection-failure.
		/// </summary>
		[DefaultValue(true)]
		[Description("Automatically requeue tasks on connection-failure.")]
		public bool AutoRequeue
		{
			get{return pool.AutoRequeue;}
			set
			{
				bool changed = (pool.AutoRequeue != value);
				pool.AutoRequeue = value;
				if (changed)
					onPropertyChanged("AutoRequeue");
			}
		}

		/// <summary>
		/// Controls whether or not we should fall back and use the main FTP connection
		/// if all the connections in the pool fail.
		/// </summary>
		[DefaultValue(true)]
		[Description("Should the main connection be used if all connections in the pool fail?")]
		public bool FallBackToMainConnection
		{
			get{return pool.FallBackToMainConnection;}
			set
			{
				bool changed = (pool.FallBackToMainConnection != value);
				pool.FallBackToMainConnection = value;
				if (changed)
					onPropertyChanged("FallBackToMainConnection");
			}
		}

		/// <summary>Occurs when a property is changed.</summary>
		[Category("Property Changed"), Description("Occurs when a property is changed.")]
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				propertyChanged+=value;
			}
			remove
			{
				propertyChanged-=value;
			}
		}

		private void onPropertyChanged(string name)
		{
			// With no subscribers the delegate is null, so nothing is raised.
			if (propertyChanged==null) return;
			propertyChanged(this, new PropertyChangedEventArgs(name));
		}

		/// <summary>
		/// Creates a string representation of this ConcurrentTransferSettings 
		/// <see cref="System.Object">System.Object</see>.
		/// </summary>
		/// <returns>A string representation of this ConcurrentTransferSettings 
		/// <see cref="System.Object">System.Object</see>.</returns>
		public override string ToString()
		{
			// When enabled this gives, for example, "True - 3" for three connections.
			if (Enabled) return Enabled+" - "+MaxConnections;
			return "Disabled";
		}
	}
}
