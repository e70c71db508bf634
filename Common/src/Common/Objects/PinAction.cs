using System.ComponentModel;

namespace Common.Objects
{
    /// <summary>
    /// The pin action enumeration.
    /// </summary>
    public enum PinAction
    {
        /// <summary>
        /// The none action.
        /// </summary>
        None = 0,

        /// <summary>
        /// The pin to taskbar action.
        /// </summary>
        [Description("/pintb")]
        PinToTaskbar = 1,

        /// <summary>
        /// The unpin from taskbar action.
        /// </summary>
        [Description("/unpintb")]
        UnpinFromTaskbar = 2,

        /// <summary>
        /// The pin to start menu action.
        /// </summary>
        [Description("/pinsm")]
        PinToStartMenu = 3,

        /// <summary>
        /// The unpin from start menu action.
        /// </summary>
        [Description("/unpinsm")]
        UnpinFromStartMenu = 4,
        
        /// <summary>
        /// The sync action.
        /// </summary>
        [Description("/sync")]
        Sync = 5,

        /// <summary>
        /// The pin all action.
        /// </summary>
        [Description("/pinall")]
        PinAll = 6,

        /// <summary>
        /// The unpin all action.
        /// </summary>
        [Description("/unpinall")]
        UnpinAll = 7,

        /// <summary>
        /// The update taskbar flag action.
        /// </summary>
        [Description("/reglgp")]
        RegPolicy = 8,
        
        /// <summary>
        /// The update taskbar flag action which removes flag
        /// </summary>
        [Description("/unreglgp")]
        UnregPolicy = 9,
    }
}
