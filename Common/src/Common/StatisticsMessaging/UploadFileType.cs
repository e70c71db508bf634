namespace Common.StatisticsMessaging
{
    /// <summary>
    /// The Upload file type enumeration.
    /// </summary>
    public enum UploadFileType
    {
        /// <summary>
        /// The .Net log type.
        /// </summary>
        DotNetLog,

        /// <summary>
        /// The Msi log type.
        /// </summary>
        MsiLog,

        /// <summary>
        /// The Artifacts log type.
        /// </summary>
        ArtifactsLog
    }
}
