namespace Common.Interfaces
{
    /// <summary>
    /// The Shortcut link creator interface.
    /// </summary>
    public interface IShortcutLinkCreator
    {
        /// <summary>
        /// Creates the shortcut link.
        /// </summary>
        /// <param name="shortcutPath">The shortcut path.</param>
        /// <returns>The <see cref="IShortcutLink"/> instance.</returns>
        IShortcutLink CreateShortcutLink(string shortcutPath);

        /// <summary>
        /// Gets the existing shortcut link.
        /// </summary>
        /// <param name="shortcutPath">The shortcut path.</param>
        /// <returns>The <see cref="IShortcutLink"/> instance.</returns>
        IShortcutLink GetExistingShortcutLink(string shortcutPath);
    }
}
