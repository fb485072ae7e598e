using System;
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
				control.Schedule = "cron: 0 30 */2 * * 1-5";
				Assert.Equal("cron: 0 30 */2 * * 1-5", control.Schedule);
				Assert.True(control.IsValid);
				Assert.True(control.HasFutureEvents);

				// The 31st of February never comes.
				control.Schedule = "cron: 0 0 0 31 2 *";
				Assert.True(control.IsValid);
				Assert.False(control.HasFutureEvents);

				Assert.Throws<FormatException>(() => control.Schedule = "cron: 0 61 * * * *");
				Assert.Throws<FormatException>(() => control.Schedule = "0 0 * * *");

				string past = "timestamps: 2001-02-03 04:05:06";
				control.Schedule = past;
				Assert.Equal(past, control.Schedule);
				Assert.False(control.HasFutureEvents);
				Assert.Equal("at 2001-02-03 04:05:06", EventSchedule.GetDescription(past));
			}
		}
	}
}
