/*
 * Creates desktop shortcuts for the recommended apps in source settings that were fetched earlier
 * and passed to the constructor. Each app is handled in four ordered steps: create a folder under
 * the local app data path named by the app id, download the icon into it, ask the shortcut manager
 * to create or update the shortcut, and, only when that succeeds, record the app id and its
 * desktop shortcut path in the uninstall data. All collaborators and values come through the
 * constructor and are never reassigned.
 */
using System;
using System.IO;
using System.Reflection;
using Common.Interfaces;
using log4net;
using Playstore.ServiceModel.Types.Api30;

namespace Common.Managers
{
    /// <summary>
    /// Puts a shortcut of each recommended app of the source settings on the desktop, with its
    /// icon, and records it for uninstall.
    /// </summary>
    public class RecommendedShortcutsManager : IRecommendedShortcutsManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IDownloadIconManager downloadIconManager;
        private readonly IFileSystemManager fileSystemManager;
        private readonly string googleAnalyticsId;
        private readonly string playstoreJsonFilePath;
        private readonly string localAppDataPath;
        private readonly string source;
        private readonly IShortcutManager shortcutManager;
        private readonly SourceSettingsData30 sourceSettings;
        private readonly IUninstallDataManager uninstallDataManager;

        public RecommendedShortcutsManager(IDownloadIconManager downloadIconManager, IFileSystemManager fileSystemManager,
            string googleAnalyticsId, string playstoreJsonFilePath, string localAppDataPath, string source,
            IShortcutManager shortcutManager, SourceSettingsData30 sourceSettings, IUninstallDataManager uninstallDataManager)
        {
            this.downloadIconManager = downloadIconManager;
            this.fileSystemManager = fileSystemManager;
            this.googleAnalyticsId = googleAnalyticsId;
            this.playstoreJsonFilePath = playstoreJsonFilePath;
            this.localAppDataPath = localAppDataPath;
            this.source = source;
            this.shortcutManager = shortcutManager;
            this.sourceSettings = sourceSettings;
            this.uninstallDataManager = uninstallDataManager;
        }

        /// <summary>
        /// A failed app is logged and the others are still made.
        /// </summary>
        public void CreateRecommendedShortcuts()
        {
            // The null-conditional turns missing settings into a null list, so the check below
            // covers missing settings, a missing list and an empty one alike.
            var recommendedApps = sourceSettings?.RecommendedApps;
            if (recommendedApps == null || recommendedApps.Count == 0)
            {
                log.Info("No recommended apps.");
                return;
            }

            foreach (var app in recommendedApps)
            {
                try
                {
                    // The icon goes where the app shortcut's icon goes: a folder named after the app id.
                    var iconDirPath = Path.Combine(localAppDataPath, app.AppId);
                    // The folder must exist before the icon file can be written into it.
                    fileSystemManager.CreateDirectory(iconDirPath);
                    var iconPath = Path.Combine(iconDirPath, app.AppId + ".ico");
                    // The bool result is not checked: the shortcut step runs whether or not the
                    // icon arrived, with the same icon path.
                    downloadIconManager.DownloadIcon(app.IconUrl, iconPath);

                    // Only a true result leads to the uninstall record, so a shortcut the manager
                    // declines is never recorded for removal.
                    if (shortcutManager.UpdateShortcut(app.AppId, app.Title, iconPath, playstoreJsonFilePath, source,
                        googleAnalyticsId, isRecommended: true))
                    {
                        // The recorded path is the one the shortcut manager derives from the app's
                        // title, which this class then stores against the app id.
                        uninstallDataManager.AddOrUpdateAppId(app.AppId, shortcutManager.GetDektopShortcutPath(app.Title));
                    }
                }
                catch (Exception e)
                {
                    // A null entry in the list throws at the first use of app.AppId above;
                    // app?.AppId keeps this log line from throwing again, and the loop moves on to
                    // the next app.
                    log.Error($"Can't create the recommended shortcut of '{app?.AppId}'.", e);
                }
            }
        }
    }
}
