namespace Common.Objects
{
    /// <summary>
    /// The Uninstall shortcut type enumeration.
    /// </summary>
    public enum UninstallShortcutType
    {
        /// <summary>
        /// The unknown shortcut type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The application shortcut type.
        /// </summary>
        Application = 1,

        /// <summary>
        /// The Playstore shortcut type.
        /// </summary>
        Playstore = 2,
    }
}
