/*
 * Lets the user edit a trigger schedule either as a six-field cron pattern typed into a text box
 * or as a list of dates picked one at a time, and converts between those controls and one prefixed
 * schedule string. The Schedule setter parses the whole string before it changes any control, then
 * checks the matching radio button. The getter rebuilds the string from whichever mode is checked.
 * Each edit goes through ShowDescription, which enables the controls of the active mode and shows
 * a description or an error. HasFutureEvents searches day by day, up to SearchYears ahead, for the
 * next time a pattern matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Trigger;
using EnterpriseDT.Net.FtpServer.Utility.Crontab.Parser;

namespace EnterpriseDT.Net.FtpServer.Manager.View.Trigger {
	/// <summary>
	/// Edits a trigger schedule: a repeating cron pattern ("cron: second minute hour day month
	/// weekday") or a list of specific times ("timestamps: yyyy-MM-dd HH:mm:ss, ...").
	/// </summary>
	public class ScheduleControl : UserControl {
		/// <summary>
		/// Both prefixes are matched case-insensitively on input, and the getter always writes them
		/// followed by one space.
		/// </summary>
		private const string CronPrefix = "cron:";
		private const string TimestampsPrefix = "timestamps:";
		/// <summary>
		/// One format serves the schedule string, the parser, the list display and the picker's
		/// custom format, so a time survives a round trip unchanged.
		/// </summary>
		private const string TimestampFormat = "yyyy-MM-dd HH:mm:ss";

		/// <summary>
		/// How far ahead HasFutureEvents looks for the next time a pattern matches.
		/// </summary>
		private const int SearchYears = 5;

		public ScheduleControl() {
			InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the schedule; setting a schedule that cannot be read throws
		/// FormatException.
		/// </summary>
		public string Schedule {
			// In cron mode only the trimmed pattern text is used, so the getter output can be
			// invalid; in times mode the items are written in list order, and an empty list gives
			// just the prefix and a space.
			get {
				if (cronMode.Checked) {
					return CronPrefix + " " + pattern.Text.Trim();
				}
				List<string> times = new List<string>();
				foreach (SpecificEventTime t in timeList.Items) {
					times.Add(t.Time.ToString(TimestampFormat, CultureInfo.InvariantCulture));
				}
				return TimestampsPrefix + " " + String.Join(", ", times.ToArray());
			}
			set {
				if (value != null && value.StartsWith(TimestampsPrefix, StringComparison.OrdinalIgnoreCase)) {
					// All timestamps are parsed before the list is cleared, so a bad timestamp
					// throws FormatException and leaves the current list as it was.
					List<SpecificEventTime> times = ParseTimestamps(value);
					timeList.Items.Clear();
					foreach (SpecificEventTime t in times) {
						timeList.Items.Add(t);
					}
					timesMode.Checked = true;
				} else {
					// Any string without the timestamps prefix, including null, must be a cron
					// pattern; ParsePattern throws before the text box is changed.
					ParsePattern(value);
					pattern.Text = value.Substring(CronPrefix.Length).Trim();
					cronMode.Checked = true;
				}
				ShowDescription();
			}
		}

		/// <summary>
		/// Whether the schedule can be read.
		/// </summary>
		public bool IsValid {
			get {
				try {
					// Times mode is always valid, because the list can only hold parsed or picked
					// times.
					if (cronMode.Checked) {
						ParsePattern(Schedule);
					}
					return true;
				} catch (FormatException) {
					return false;
				}
			}
		}

		/// <summary>
		/// Whether the schedule names a time still to come (a pattern within the next few
		/// years).
		/// </summary>
		public bool HasFutureEvents {
			get {
				DateTime now = DateTime.Now;
				if (!cronMode.Checked) {
					foreach (SpecificEventTime t in timeList.Items) {
						if (t.Time > now) {
							return true;
						}
					}
					return false;
				}
				// IsValid comes first, so an unreadable pattern returns false instead of throwing
				// from ParsePattern.
				return IsValid && GetNextEvent(ParsePattern(Schedule), now, now.AddYears(SearchYears)).HasValue;
			}
		}

		/// <summary>
		/// The six fields of a cron schedule; FormatException if it is not one.
		/// </summary>
		private static CrontabField[] ParsePattern(string schedule) {
			if (schedule == null || !schedule.StartsWith(CronPrefix, StringComparison.OrdinalIgnoreCase)) {
				throw new FormatException("Not a cron schedule: " + schedule);
			}
			// Spaces and tabs separate the fields, and runs of them count as one, so "cron:  0  0
			// * * * *" still gives six parts.
			string[] parts = schedule.Substring(CronPrefix.Length).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != 6) {
				throw new FormatException("A cron schedule has 6 fields: " + schedule);
			}
			CrontabField[] fields = new CrontabField[6];
			for (int i = 0; i < 6; i++) {
				// Field i is parsed as the CrontabFieldKind with the value i, so the order of the
				// parts must follow that enum.
				fields[i] = CrontabField.Parse((CrontabFieldKind)i, parts[i]);
			}
			return fields;
		}

		private static List<SpecificEventTime> ParseTimestamps(string schedule) {
			List<SpecificEventTime> times = new List<SpecificEventTime>();
			// Empty and blank entries between commas are skipped, so "timestamps: " gives an empty
			// list, not an error.
			foreach (string part in schedule.Substring(TimestampsPrefix.Length).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
				if (part.Trim().Length > 0) {
					times.Add(new SpecificEventTime(DateTime.ParseExact(part.Trim(), TimestampFormat, CultureInfo.InvariantCulture)));
				}
			}
			return times;
		}

		/// <summary>
		/// The first time after 'after' and not later than 'limit' that the fields match, or null.
		/// </summary>
		private static DateTime? GetNextEvent(CrontabField[] f, DateTime after, DateTime limit) {
			// A day is tried only if the month, day and weekday fields all contain it.
			for (DateTime day = after.Date; day <= limit; day = day.AddDays(1)) {
				if (!f[(int)CrontabFieldKind.Month].Contains(day.Month) || !f[(int)CrontabFieldKind.Day].Contains(day.Day)
					|| !f[(int)CrontabFieldKind.DayOfWeek].Contains((int)day.DayOfWeek)) {
					continue;
				}
				bool today = day == after.Date;
				// Next returns a negative number when no value is left, and that ends each loop.
				// On the start day the hour and minute begin at those of 'after', and the second
				// must be strictly later. For example, with second and minute fields of 0 and
				// every hour, an 'after' of 10:15:30 finds no minute from 15 on in hour 10, so the
				// result is 11:00:00.
				for (int h = f[(int)CrontabFieldKind.Hour].Next(today ? after.Hour : 0); h >= 0; h = f[(int)CrontabFieldKind.Hour].Next(h + 1)) {
					bool thisHour = today && h == after.Hour;
					for (int m = f[(int)CrontabFieldKind.Minute].Next(thisHour ? after.Minute : 0); m >= 0; m = f[(int)CrontabFieldKind.Minute].Next(m + 1)) {
						int s = f[(int)CrontabFieldKind.Second].Next(thisHour && m == after.Minute ? after.Second + 1 : 0);
						if (s >= 0) {
							return day.AddHours(h).AddMinutes(m).AddSeconds(s);
						}
					}
				}
			}
			return null;
		}

		private void ShowDescription() {
			pattern.Enabled = cronMode.Checked;
			// Only the controls of the checked mode are enabled.
			timePicker.Enabled = addTime.Enabled = removeTime.Enabled = timeList.Enabled = !cronMode.Checked;
			if (!IsValid) {
				description.Text = "Invalid pattern";
				return;
			}
			try {
				// GetDescription can still reject a schedule that ParsePattern accepted; its
				// message is shown instead of the description.
				description.Text = EventSchedule.GetDescription(Schedule);
			} catch (FormatException ex) {
				description.Text = ex.Message;
			}
		}

		private void mode_CheckedChanged(object sender, EventArgs e) {
			ShowDescription();
		}

		private void pattern_TextChanged(object sender, EventArgs e) {
			ShowDescription();
		}

		private void addTime_Click(object sender, EventArgs e) {
			timeList.Items.Add(new SpecificEventTime(timePicker.Value));
			ShowDescription();
		}

		private void removeTime_Click(object sender, EventArgs e) {
			if (timeList.SelectedIndex >= 0) {
				timeList.Items.RemoveAt(timeList.SelectedIndex);
				ShowDescription();
			}
		}

		/// <summary>
		/// Shows list items in the schedule's timestamp format, not in the local DateTime format.
		/// </summary>
		private void timeList_Format(object sender, ListControlConvertEventArgs e) {
			e.Value = ((SpecificEventTime)e.ListItem).Time.ToString(TimestampFormat, CultureInfo.InvariantCulture);
		}

		#region Component Designer generated code
		private RadioButton cronMode;
		private RadioButton timesMode;
		private TextBox pattern;
		private Label patternHelp;
		private Label description;
		private DateTimePicker timePicker;
		private Button addTime;
		private Button removeTime;
		private ListBox timeList;

		private void InitializeComponent() {
			this.cronMode = new RadioButton();
			this.timesMode = new RadioButton();
			this.pattern = new TextBox();
			this.patternHelp = new Label();
			this.description = new Label();
			this.timePicker = new DateTimePicker();
			this.addTime = new Button();
			this.removeTime = new Button();
			this.timeList = new ListBox();
			this.SuspendLayout();
			// 
			// cronMode
			// 
			this.cronMode.AutoSize = true;
			this.cronMode.Checked = true;
			this.cronMode.Location = new System.Drawing.Point(8, 8);
			this.cronMode.Name = "cronMode";
			this.cronMode.TabIndex = 0;
			this.cronMode.Text = "Repeat on a pattern";
			this.cronMode.CheckedChanged += new EventHandler(this.mode_CheckedChanged);
			// 
			// pattern
			// 
			this.pattern.Location = new System.Drawing.Point(28, 32);
			this.pattern.Name = "pattern";
			this.pattern.Size = new System.Drawing.Size(300, 20);
			this.pattern.TabIndex = 1;
			this.pattern.Text = "0 0 */1 * * *";
			this.pattern.TextChanged += new EventHandler(this.pattern_TextChanged);
			// 
			// patternHelp
			// 
			this.patternHelp.AutoSize = true;
			this.patternHelp.Location = new System.Drawing.Point(336, 35);
			this.patternHelp.Name = "patternHelp";
			this.patternHelp.Text = "second minute hour day month weekday (e.g. */5, 1-5, 0,30)";
			// 
			// description
			// 
			this.description.AutoSize = true;
			this.description.Location = new System.Drawing.Point(28, 60);
			this.description.Name = "description";
			// 
			// timesMode
			// 
			this.timesMode.AutoSize = true;
			this.timesMode.Location = new System.Drawing.Point(8, 90);
			this.timesMode.Name = "timesMode";
			this.timesMode.TabIndex = 2;
			this.timesMode.Text = "At specific times";
			this.timesMode.CheckedChanged += new EventHandler(this.mode_CheckedChanged);
			// 
			// timePicker
			// 
			this.timePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.timePicker.Format = DateTimePickerFormat.Custom;
			this.timePicker.Location = new System.Drawing.Point(28, 114);
			this.timePicker.Name = "timePicker";
			this.timePicker.Size = new System.Drawing.Size(160, 20);
			this.timePicker.TabIndex = 3;
			// 
			// addTime
			// 
			this.addTime.Location = new System.Drawing.Point(196, 112);
			this.addTime.Name = "addTime";
			this.addTime.Size = new System.Drawing.Size(75, 23);
			this.addTime.TabIndex = 4;
			this.addTime.Text = "Add";
			this.addTime.Click += new EventHandler(this.addTime_Click);
			// 
			// removeTime
			// 
			this.removeTime.Location = new System.Drawing.Point(277, 112);
			this.removeTime.Name = "removeTime";
			this.removeTime.Size = new System.Drawing.Size(75, 23);
			this.removeTime.TabIndex = 5;
			this.removeTime.Text = "Remove";
			this.removeTime.Click += new EventHandler(this.removeTime_Click);
			// 
			// timeList
			// 
			this.timeList.FormattingEnabled = true;
			this.timeList.Location = new System.Drawing.Point(28, 142);
			this.timeList.Name = "timeList";
			this.timeList.Size = new System.Drawing.Size(324, 160);
			this.timeList.TabIndex = 6;
			this.timeList.Format += new ListControlConvertEventHandler(this.timeList_Format);
			// 
			// ScheduleControl
			// 
			this.Controls.Add(this.cronMode);
			this.Controls.Add(this.pattern);
			this.Controls.Add(this.patternHelp);
			this.Controls.Add(this.description);
			this.Controls.Add(this.timesMode);
			this.Controls.Add(this.timePicker);
			this.Controls.Add(this.addTime);
			this.Controls.Add(this.removeTime);
			this.Controls.Add(this.timeList);
			this.Name = "ScheduleControl";
			this.Size = new System.Drawing.Size(708, 330);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
