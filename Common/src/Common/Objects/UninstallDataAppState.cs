namespace Common.Objects
{
    /// <summary>
    /// The Uninstall data application state enumeration
    /// </summary>
    public enum UninstallDataAppState
    {
        /// <summary>
        /// Values are implicit from 0, so NotInstalled is the default and reordering renumbers
        /// members.
        /// </summary>
        NotInstalled,
        Installed,
        Disabled,
    }
}
