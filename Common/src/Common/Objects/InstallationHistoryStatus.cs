namespace Common.Objects
{
    /// <summary>
    /// The Installation history status enumeration.
    /// </summary>
    public enum InstallationHistoryStatus
    {
        /// <summary>
        /// The none status.
        /// </summary>
        None,

        /// <summary>
        /// The installed status.
        /// </summary>
        Installed
    }
}
