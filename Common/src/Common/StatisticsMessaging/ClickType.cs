namespace Common.StatisticsMessaging
{
    /// <summary>
    /// The Click type enumeration.
    /// </summary>
    public enum ClickType : byte
    {
        /// <summary>
        /// The Unknown click type.
        /// </summary>
        Unknown,

        /// <summary>
        /// The Desktop Shortcut click type.
        /// </summary>
        DesktopShortcut,
        
        /// <summary>
        /// The PlayStore Category click type.
        /// </summary>
        PlaystoreCategory,
        
        /// <summary>
        /// The Pinned desktop shortcut click type.
        /// </summary>
        PinnedDesktopShortcut
    }
}
