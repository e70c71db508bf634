/*
 * Defines the kinds of shortcut and the operations that update and delete them, along with the
 * target path, working directory and arguments that each kind uses.
 */
using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// ShortcutCreator picks Bundle when the product isn't installed; when it is, app shortcuts use
    /// Communicator and the Playstore shortcut uses Playstore.
    /// </summary>
    public enum ShortcutType
    {
        Communicator,
        Url,
        Playstore,

        /// <summary>
        /// Shortut for ElranexBundle software
        /// </summary>
        Bundle,
    }

    public interface IShortcutManager
    {
        void ChangeInstallPath(string path);
        /// <summary>
        /// The optional parameters default to a non-recommended Communicator shortcut with
        /// updateUninstallData false; ShortcutCreator sets updateUninstallData to true only when
        /// the product is installed.
        /// </summary>
        bool UpdateShortcut(string appId, string name, string iconPath, string jsonPath, string source, string googleAnalyticsId,
            bool isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator, bool updateUninstallData = false);
        void DeleteShortcut(string appId, bool shouldRemoveAppFolder = false);
        /// <summary>
        /// Selects the shortcuts by uninstall shortcut type and app state together; removing the
        /// app folder is off unless shouldRemoveAppFolder is passed as true.
        /// </summary>
        void DeleteShortcuts(UninstallShortcutType uninstallShortcutType, UninstallDataAppState uninstallDataAppState, bool shouldRemoveAppFolder = false);
        string GetDektopShortcutPath(string name);

        string GetWorkingDir(ShortcutType shortcutType = ShortcutType.Communicator);
        string GetTargetPath(ShortcutType shortcutType = ShortcutType.Communicator);
        string GetArguments(string appId, string jsonPath, string source, string googleAnalyticsId, bool isRecommended = false,
            ShortcutType shortcutType = ShortcutType.Communicator);
    }
}
