/*
 * Reads and writes UninstallData at the path it exposes, edits a loaded instance (files, exe
 * names, shortcut URL), and adds apps or changes their states.
 */
using Common.Objects;
using System.Collections.Generic;

namespace Common.Managers
{
    public interface IUninstallDataManager
    {
        string UninstallDataPath { get; }

        UninstallData Read();
        bool Write(UninstallData uninstallData);

        /// <summary>
        /// appId defaults to the empty string, so a file can be added without naming an app.
        /// </summary>
        void AddFileIfNotExist(UninstallData uninstallData, string filePath, string appId = "");
        void AddExeNameIfNotExist(UninstallData uninstallData, string exeName);
        void SetShortcutUrl(UninstallData uninstallData, string shortcutUrl, UninstallDataManager.SetRule setRule);

        /// <summary>
        /// An app that is added without an explicit state gets Installed.
        /// </summary>
        bool AddOrUpdateAppId(string appId, string desktopShortcutPath,
            UninstallDataAppState state = UninstallDataAppState.Installed);

        void ChangeAppsState(Dictionary<string, UninstallDataAppState> appStates);
    }
}
