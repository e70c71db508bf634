namespace Common.Objects
{
    /// <summary>
    /// The Downloaded update state enumeration.
    /// </summary>
    public enum DownloadedUpdateState
    {
        /// <summary>
        /// The is not launched
        /// </summary>
        NotLaunched = 0,

        /// <summary>
        /// The insufficient free space
        /// </summary>
        NotEnoughFreeSpace = 1,

        /// <summary>
        /// The download update failed
        /// </summary>
        Failed = 2,

        /// <summary>
        /// The download update succeed
        /// </summary>
        Succeed = 3
    }
}
