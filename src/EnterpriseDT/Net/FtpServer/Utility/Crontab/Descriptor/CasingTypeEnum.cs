/*
 * Casing options for generated cron descriptions: title, sentence, or lower case.
 */
namespace EnterpriseDT.Net.FtpServer.Utility.Crontab.Descriptor
{
    public enum CasingTypeEnum
    {
        Title,
        Sentence,
        LowerCase
    }
}
