/*
 * Selects which part of a cron expression to describe, with FULL covering the whole expression.
 */
namespace EnterpriseDT.Net.FtpServer.Utility.Crontab.Descriptor
{
    public enum DescriptionTypeEnum
    {
        FULL,
        TIMEOFDAY,
        SECONDS,
        MINUTES,
        HOURS,
        DAYOFWEEK,
        MONTH,
        DAYOFMONTH,
        YEAR
    }
}
