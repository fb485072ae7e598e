/*
 * Wraps a plug-in configuration row for an event and exposes its identifier, name, system flag,
 * configuration text and configuration path as read-only properties. The two configuration values
 * come back as null when the row marks them null.
 */
namespace EnterpriseDT.Net.FtpServer.Core
{
	using System;
	using System.Runtime.CompilerServices;

	using EnterpriseDT.Net.FtpServer.Config;

	public class PlugInUpdateEventArgs : EventArgs
	{
		/// <summary>
		/// Each property reads this row at the time it is called rather than storing values when
		/// the event is created.
		/// </summary>
		private readonly ConfigDataSet.PlugInRow mRow;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlugInUpdateEventArgs(ConfigDataSet.PlugInRow plugInRow)
		{
			mRow = plugInRow;
		}

		public Guid PlugInIdentifier
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mRow.PlugInID;
			}
		}

		public string PlugInName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mRow.Name;
			}
		}

		public bool IsSystemPlugIn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mRow.System;
			}
		}

		public string PlugInConfiguration
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The null check comes before the column is read, so a missing configuration gives
				// callers null.
				if (mRow.IsConfigurationNull())
				{
					return null;
				}
				else
				{
					return mRow.Configuration;
				}
			}
		}

		public string PlugInConfigurationPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (mRow.IsConfigurationPathNull())
				{
					return null;
				}
				else
				{
					return mRow.ConfigurationPath;
				}
			}
		}
	}
}
