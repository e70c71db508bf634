using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// The Shortcut manager interface.
    /// </summary>
    public interface IShortcutManager
    {
        /// <summary>
        /// Changes the install path.
        /// </summary>
        /// <param name="path">The path.</param>
        void ChangeInstallPath(string path);

        /// <summary>
        /// Updates the shortcut.
        /// </summary>
        /// <param name="appId">The application identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="iconPath">The icon path.</param>
        /// <param name="jsonPath">The json path.</param>
        /// <param name="source">The source.</param>
        /// <param name="googleAnalyticsId">The google analytics identifier.</param>
        /// <param name="isRecommended">if set to <c>true</c> [is recommended].</param>
        /// <param name="shortcutType">The shortcut type.</param>
        /// <param name="updateUninstallData">Whether to update uninstall data.</param>
        /// <returns>True if shortcut was successfully updated; otherwise false..</returns>
        bool UpdateShortcut(string appId, string name, string iconPath, string jsonPath, string source, string googleAnalyticsId, bool isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator, bool updateUninstallData = false);

        /// <summary>
        /// Deletes the shortcut.
        /// </summary>
        /// <param name="appId">The application identifier.</param>
        /// <param name="shouldRemoveAppFolder">Whether app folder should be removed.</param>
        void DeleteShortcut(string appId, bool shouldRemoveAppFolder = false);

        /// <summary>
        /// Deletes shortcuts.
        /// </summary>
        /// <param name="uninstallShortcutType">Type of the uninstall shortcut.</param>
        /// <param name="uninstallDataAppState">State of the uninstall data application.</param>
        /// <param name="shouldRemoveAppFolder">Whether app folder should be removed.</param>
        void DeleteShortcuts(UninstallShortcutType uninstallShortcutType, UninstallDataAppState uninstallDataAppState, bool shouldRemoveAppFolder = false);

        /// <summary>
        /// Gets the dektop shortcut path.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>Path to the shortcut.</returns>
        string GetDektopShortcutPath(string name);

        /// <summary>
        /// Gets the working dir.
        /// </summary>
        /// <param name="shortcutType">The shortcut type.</param>
        /// <returns>Working directory.</returns>
        string GetWorkingDir(ShortcutType shortcutType = ShortcutType.Communicator);

        /// <summary>
        /// Gets the target path.
        /// </summary>
        /// <param name="shortcutType">The shortcut type.</param>
        /// <returns>Shortcut target path.</returns>
        string GetTargetPath(ShortcutType shortcutType = ShortcutType.Communicator);

        /// <summary>
        /// Gets the arguments.
        /// </summary>
        /// <param name="appId">The application identifier.</param>
        /// <param name="jsonPath">The json path.</param>
        /// <param name="source">The source.</param>
        /// <param name="googleAnalyticsId">The google analytics identifier.</param>
        /// <param name="isRecommended">if set to <c>true</c> [is recommended].</param>
        /// <param name="shortcutType">The shortcut type.</param>
        /// <returns>Arguments string.</returns>
        string GetArguments(string appId, string jsonPath, string source, string googleAnalyticsId, bool isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator);
    }
}
