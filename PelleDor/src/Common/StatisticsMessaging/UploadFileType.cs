/*
 * Kinds of log file taken by IStatistics.SendFile, with explicit values 0 to 2.
 */
namespace Common.StatisticsMessaging
{
    public enum UploadFileType
    {
        DotNetLog = 0,
        MsiLog = 1,
        ArtifactsLog = 2
    }
}
