using System;
using System.Collections.Generic;
using System.Globalization;
using EnterpriseDT.Util;

namespace EnterpriseDT.Net.FtpServer.Core
{
	/// <summary>
	/// A measured quantity the performance chart can show: a counter, over one protocol or all.
	/// </summary>
	public class MonitorSpec
	{
		private readonly MonitorCounter counter;
		private readonly MonitorProtocol protocol;

		public MonitorSpec(MonitorCounter counter, MonitorProtocol protocol)
		{
			this.counter = counter;
			this.protocol = protocol;
		}

		/// <summary>
		/// Every counter over all protocols.
		/// </summary>
		public static IEnumerable<MonitorSpec> All
		{
			get
			{
				for (MonitorCounter counter = 0; counter < MonitorCounter.COUNT; counter++)
					yield return new MonitorSpec(counter, MonitorProtocol.Any);
			}
		}

		/// <summary>
		/// The counters charted until the user picks others.
		/// </summary>
		public static IEnumerable<MonitorSpec> Defaults
		{
			get
			{
				yield return new MonitorSpec(MonitorCounter.Connections, MonitorProtocol.Any);
				yield return new MonitorSpec(MonitorCounter.Logins, MonitorProtocol.Any);
			}
		}

		/// <summary>
		/// The spec named by a Code.
		/// </summary>
		public static MonitorSpec Parse(string code)
		{
			string[] parts = code.Split(':');
			if (parts.Length != 2)
				throw new FormatException("Not a monitor code: " + code);
			return new MonitorSpec((MonitorCounter)Enum.Parse(typeof(MonitorCounter), parts[0]), (MonitorProtocol)Enum.Parse(typeof(MonitorProtocol), parts[1]));
		}

		public MonitorCounter Counter
		{
			get { return counter; }
		}

		public MonitorProtocol Protocol
		{
			get { return protocol; }
		}

		public string Code
		{
			get { return counter + ":" + protocol; }
		}

		public MonitorUnit Unit
		{
			get { return counter == MonitorCounter.BytesUploaded || counter == MonitorCounter.BytesDownloaded ? MonitorUnit.Bytes : MonitorUnit.None; }
		}

		/// <summary>
		/// Gives the text of ToString() when set.
		/// </summary>
		public ToStringDelegate ToStringDelegate { get; set; }

		/// <summary>
		/// The counter's name, with its protocol when detailed and its unit for byte counts.
		/// </summary>
		public string ToString(bool detailed)
		{
			string name = counter.ToString();
			for (int i = name.Length - 1; i > 0; i--)
				if (char.IsUpper(name[i]))
					name = name.Substring(0, i) + " " + char.ToLower(name[i], CultureInfo.InvariantCulture) + name.Substring(i + 1);
			if (detailed && protocol != MonitorProtocol.Any)
				name += " (" + protocol + ")";
			return Unit == MonitorUnit.Bytes ? name + " (kB/s)" : name;
		}

		public override string ToString()
		{
			return ToStringDelegate != null ? ToStringDelegate(this) : ToString(false);
		}

		public override bool Equals(object obj)
		{
			MonitorSpec other = obj as MonitorSpec;
			return other != null && other.counter == counter && other.protocol == protocol;
		}

		public override int GetHashCode()
		{
			return Code.GetHashCode();
		}
	}

	/// <summary>
	/// A monitor spec for one site.
	/// </summary>
	public class SiteMonitorSpec
	{
		public SiteMonitorSpec(Guid siteID, MonitorSpec spec)
		{
			SiteID = siteID;
			Spec = spec;
		}

		public Guid SiteID { get; private set; }

		public MonitorSpec Spec { get; private set; }

		public override bool Equals(object obj)
		{
			SiteMonitorSpec other = obj as SiteMonitorSpec;
			return other != null && other.SiteID == SiteID && other.Spec.Equals(Spec);
		}

		public override int GetHashCode()
		{
			return SiteID.GetHashCode() ^ Spec.GetHashCode();
		}
	}

	/// <summary>
	/// Counter values sampled by the server: per site and spec, the count in each second.
	/// </summary>
	public class MonitorData
	{
		/// <summary>
		/// The server's time when the values were taken.
		/// </summary>
		public DateTime TimeReference { get; set; }

		public MonitorSeries[] Series { get; set; }

		/// <summary>
		/// The values of a spec by local time; empty when the server sent none.
		/// </summary>
		public Dictionary<DateTime, int> GetSpecValues(SiteMonitorSpec spec)
		{
			Dictionary<DateTime, int> values = new Dictionary<DateTime, int>();
			foreach (MonitorSeries series in Series ?? new MonitorSeries[0])
				if (series.SiteID == spec.SiteID && series.Code == spec.Spec.Code)
					for (int i = 0; i < series.Times.Length; i++)
						values[series.Times[i]] = series.Values[i];
			return values;
		}
	}

	public class MonitorSeries
	{
		public Guid SiteID { get; set; }
		public string Code { get; set; }
		public DateTime[] Times { get; set; }
		public int[] Values { get; set; }
	}
}
