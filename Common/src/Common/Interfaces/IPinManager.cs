using System.Collections.Generic;

namespace Common.Interfaces
{
    /// <summary>
    /// The Pin manager interface.
    /// </summary>
    public interface IPinManager
    {
        /// <summary>
        /// Gets the taskbar path.
        /// </summary>
        string TaskbarPath { get; }

        /// <summary>
        /// Determines whether the specified name is pinned.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>True if shortcut is already pinned to traskbar; otherwise false.</returns>
        bool IsPinned(string name);

        /// <summary>
        /// Pins all to taskbar.
        /// </summary>
        /// <param name="names">The names.</param>
        void PinAllToTaskbar(List<string> names);

        /// <summary>
        /// Pins to taskbar.
        /// </summary>
        /// <param name="name">The name.</param>
        void PinToTaskbar(string name);

        /// <summary>
        /// Unpins all from taskbar.
        /// </summary>
        /// <param name="names">The names.</param>
        void UnpinAllFromTaskbar(List<string> names);

        /// <summary>
        /// Unpins from taskbar.
        /// </summary>
        /// <param name="name">The name.</param>
        void UnpinFromTaskbar(string name);
    }
}
