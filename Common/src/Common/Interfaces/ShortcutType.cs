namespace Common.Interfaces
{
    /// <summary>
    /// The shortcut type enumeration.
    /// </summary>
    public enum ShortcutType
    {
        /// <summary>
        /// The communicator type.
        /// </summary>
        Communicator,

        /// <summary>
        /// The URL type.
        /// </summary>
        Url,

        /// <summary>
        /// The Playstore type.
        /// </summary>
        Playstore,

        /// <summary>
        /// The Bundle type
        /// </summary>
        Bundle
    }
}
