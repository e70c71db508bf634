using Common.Objects;

namespace Common.Managers
{
    /// <summary>
    /// The uninstall data manager interface.
    /// </summary>
    public interface IUninstallDataManager
    {
        /// <summary>
        /// Gets the uninstall data path.
        /// </summary>
        /// <value>The uninstall data path.</value>
        string UninstallDataPath { get; }

        /// <summary>
        /// Reads this uninstall data manager instance.
        /// </summary>
        /// <returns>The <see cref="UninstallData"/> instance.</returns>
        UninstallData Read();

        /// <summary>
        /// Writes the specified uninstall data.
        /// </summary>
        /// <param name="uninstallData">The uninstall data.</param>
        /// <returns>True if data was written successfully; otherwise false.</returns>
        bool Write(UninstallData uninstallData);

        /// <summary>
        /// Adds the file if not exist.
        /// </summary>
        /// <param name="uninstallData">The uninstall data.</param>
        /// <param name="filePath">The file path.</param>
        /// <param name="appId">The application identifier.</param>
        void AddFileIfNotExist(UninstallData uninstallData, string filePath, string appId = "");

        /// <summary>
        /// Adds the name of the executable if not exist.
        /// </summary>
        /// <param name="uninstallData">The uninstall data.</param>
        /// <param name="exeName">Name of the executable.</param>
        void AddExeNameIfNotExist(UninstallData uninstallData, string exeName);

        /// <summary>
        /// Sets the shortcut URL.
        /// </summary>
        /// <param name="uninstallData">The uninstall data.</param>
        /// <param name="shortcutUrl">The shortcut URL.</param>
        /// <param name="setRule">The set rule.</param>
        void SetShortcutUrl(UninstallData uninstallData, string shortcutUrl,
            UninstallDataManager.SetRule setRule);

        /// <summary>
        /// Adds the or update application identifier.
        /// </summary>
        /// <param name="appId">The application identifier.</param>
        /// <param name="desktopShortcutPath">The desktop shortcut path.</param>
        /// <param name="state">The state.</param>
        /// <returns>True if application identifier was added; otherwise false.</returns>
        bool AddOrUpdateAppId(string appId, string desktopShortcutPath, UninstallDataAppState state = UninstallDataAppState.Installed);

        /// <summary>
        /// Updates the apps state.
        /// </summary>
        /// <param name="appStates">The application states.</param>
        void ChangeAppsState(System.Collections.Generic.Dictionary<string, UninstallDataAppState> appStates);
    }
}
