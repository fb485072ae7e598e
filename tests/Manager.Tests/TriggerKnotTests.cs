/*
 * Covers the Events tab. ScheduleControl's parsing and checks of cron and timestamp schedules are
 * tested on their own. TriggerView's process, email and audit sub-views are driven through
 * KnotSession by calling their private link handlers and setting their editors. AddTrigger adds
 * one trigger as a user would. Triggers parses a plug-in's Configuration XML from the stored
 * configuration into a TriggerDataSet for the asserts. Each UI test opens its own session, gathers
 * values inside Run and asserts after it returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnterpriseDT.Net.FtpServer.Config;
using EnterpriseDT.Net.FtpServer.Core;
using EnterpriseDT.Net.FtpServer.Manager.View.Trigger;
using EnterpriseDT.Net.FtpServer.Trigger;
using Xunit;

namespace Manager.Tests
{
	public class TriggerKnotTests
	{
		[Fact]
		public void SchedulesAreReadBackCheckedForFutureEventsAndBadOnesRefused()
		{
			using (ScheduleControl control = new ScheduleControl())
			{
				// Six fields with seconds first: second 0, minute 30, every second hour, days 1 to
				// 5 of the week. The text must read back unchanged.
				control.Schedule = "cron: 0 30 */2 * * 1-5";
				Assert.Equal("cron: 0 30 */2 * * 1-5", control.Schedule);
				Assert.True(control.IsValid);
				Assert.True(control.HasFutureEvents);

				// The 31st of February never comes.
				control.Schedule = "cron: 0 0 0 31 2 *";
				Assert.True(control.IsValid);
				Assert.False(control.HasFutureEvents);

				// Minute 61 is out of range.
				Assert.Throws<FormatException>(() => control.Schedule = "cron: 0 61 * * * *");
				// Without the cron: prefix, and with only five fields, the schedule is refused.
				Assert.Throws<FormatException>(() => control.Schedule = "0 0 * * *");

				// A single past timestamp is valid but has no future event. Its description
				// replaces the prefix with "at".
				string past = "timestamps: 2001-02-03 04:05:06";
				control.Schedule = past;
				Assert.Equal(past, control.Schedule);
				Assert.False(control.HasFutureEvents);
				Assert.Equal("at 2001-02-03 04:05:06", EventSchedule.GetDescription(past));
			}
		}
	

		[Fact]
		public void TriggersAndAuditSettingsMadeInTheEventsTabAreStoredByTheServer()
		{
			using (KnotSession session = new KnotSession())
			{
				ConfigDataSet stored = null;
				session.Run(form =>
				{
					TriggerView view = KnotSession.ShowView<TriggerView>(form);
					ProcessTriggerView process = view.GetView<ProcessTriggerView>();
					KnotSession.Pump(300);
					AddTrigger(process, "uploadFile", "processPath", "/usr/bin/backup");
					AddTrigger(process, "uploadFile", "processPath", "/usr/bin/notify");
					// Copies a trigger and moves the copy up one place. Read by ProcessRuleID, the
					// copy is the third rule, and it must then sit above the second.
					KnotSession.Call(process, "copy_LinkClicked", null, null);
					KnotSession.Call(process, "moveUp_LinkClicked", null, null);

					EmailTriggerView email = view.GetView<EmailTriggerView>();
					KnotSession.Pump(300);
					AddTrigger(email, "login", "toAddress", "admin@example.org");

					AuditTriggerView audit = view.GetView<AuditTriggerView>();
					KnotSession.Pump(300);
					KnotSession.Field<RadioButton>(audit, "on").Checked = true;
					KnotSession.Field<NumericUpDown>(audit, "daysToKeep").Value = 30;

					// Read inside Run, while the session that stores the configuration is still
					// open.
					stored = session.StoredConfig();
				});
				TriggerDataSet processes = Triggers(stored, SystemGuids.ProcessPlugIn);
				Assert.Equal(new[] { "/usr/bin/backup", "/usr/bin/notify", "/usr/bin/notify" },
					processes.ProcessRule.Select("", "ProcessRuleID").Select(r => ((TriggerDataSet.ProcessRuleRow)r).ProcessPath));
				// The copy was moved above the trigger it copied.
				Assert.True(processes.ProcessRule[2].RowOrder < processes.ProcessRule[1].RowOrder);
				// One event row per trigger, so the copy brought its own upload event.
				Assert.Equal(3, processes.ProcessEvent.Count);
				TriggerDataSet emails = Triggers(stored, SystemGuids.EmailPlugIn);
				Assert.Equal("admin@example.org", emails.EmailNotification[0].To);
				// The login checkbox is stored as the event type LogIn.
				Assert.Equal("LogIn", emails.EmailEvent[0].EventType);
				TriggerDataSet.AuditConfigRow auditing = Triggers(stored, SystemGuids.AuditPlugIn).AuditConfig[0];
				Assert.True(auditing.Enabled);
				Assert.Equal(30, auditing.MaxRollingFiles);
			}
		}

		[Fact]
		public void TheFirstTriggerAddedShowsItsEditorAtOnce()
		{
			using (KnotSession session = new KnotSession())
			{
				string name = null;
				bool events = false;
				session.Run(form =>
				{
					ProcessTriggerView process = KnotSession.ShowView<TriggerView>(form).GetView<ProcessTriggerView>();
					KnotSession.Pump(300);
					KnotSession.Call(process, "add_LinkClicked", null, null);
					KnotSession.Pump(200);
					name = KnotSession.Field<Control>(process, "name").Text;
					events = KnotSession.Field<Control>(process, "eventTypePanel").Visible;
				});
				// The first new trigger is named with the number 1, and its event panel shows
				// without a further click.
				Assert.Equal("New process trigger 1", name);
				Assert.True(events);
			}
		}

		[Fact]
		public void AUserFilterShowsTheChosenUsersByName()
		{
			using (KnotSession session = new KnotSession())
			{
				string shown = null;
				session.Run(form =>
				{
					ProcessTriggerView process = KnotSession.ShowView<TriggerView>(form).GetView<ProcessTriggerView>();
					KnotSession.Pump(300);
					AddTrigger(process, "uploadFile", "processPath", "/usr/bin/backup");
					DevExpress.XtraEditors.CheckedComboBoxEdit users = KnotSession.Field<DevExpress.XtraEditors.CheckedComboBoxEdit>(process, "userFilter");
					// The filter is given a user ID and must show the user name. Select throws if
					// no admin user exists.
					users.SetEditValue(((ConfigDataSet.UserRow)SessionState.AppState.ServerLink.GetConfig().User.Select("UserName='admin'")[0]).UserID);
					shown = users.Text;
				});
				Assert.Equal("admin", shown);
			}
		}

		[Fact]
		public void TheEmailFieldsLieBelowTheEventsAndFiltersWhichSpanTheView()
		{
			using (KnotSession session = new KnotSession())
			{
				Control[] fields = null;
				session.Run(form =>
				{
					EmailTriggerView email = KnotSession.ShowView<TriggerView>(form).GetView<EmailTriggerView>();
					KnotSession.Pump(300);
					AddTrigger(email, "login", "toAddress", "admin@example.org");
					KnotSession.Pump(200);
					// Panels in top-to-bottom order; a missing field name makes Field fail.
					fields = new[] { "panel5", "eventTypePanel", "userFilterPanel", "fromPanel", "toPanel", "messagePanel" }
						.Select(field => KnotSession.Field<Control>(email, field)).ToArray();
				});
				// SMTP, events, filters, From, To and Message, each below the one before.
				for (int i = 1; i < fields.Length; i++)
					Assert.True(fields[i - 1].Bottom <= fields[i].Top, fields[i - 1].Name + " " + fields[i - 1].Bounds + " overlaps " + fields[i].Name + " " + fields[i].Bounds);
				// The events panel spans the view: wider than 400 pixels.
				Assert.True(fields[1].Width > 400);
			}
		}

		/// <summary>
		/// Adds a trigger with the list's Add link, checks one event and types one field.
		/// </summary>
		private static void AddTrigger(TriggerViewBase view, string eventBox, string field, string text)
		{
			KnotSession.Call(view, "add_LinkClicked", null, null);
			// One checked event, so the trigger is complete enough to keep.
			KnotSession.Field<DevExpress.XtraEditors.CheckEdit>(view, eventBox).Checked = true;
			KnotSession.Pump(200);
			Control edit = KnotSession.Field<Control>(view, field);
			edit.Text = text;
			// Setting Text alone leaves a WinForms binding unwritten until validation, so
			// WriteValue puts the text into the bound row now. EndEdit then commits the trigger.
			edit.DataBindings[0].WriteValue();
			KnotSession.Call(view, "EndEdit");
		}

		private static TriggerDataSet Triggers(ConfigDataSet config, Guid plugIn)
		{
			TriggerDataSet triggers = new TriggerDataSet();
			// FindByPlugInID returns null for an unknown plug-in, and reading Configuration then
			// throws.
			triggers.ReadXml(new StringReader(config.PlugIn.FindByPlugInID(plugIn).Configuration));
			return triggers;
		}
	}
}
