/*
 * Creates desktop shortcuts from parsed launch arguments: an app shortcut, a Playstore shortcut
 * and recommended shortcuts, each only when its own flag is set. CheckDataCompleteness checks the
 * arguments before CreateShortcuts runs. CreateShortcuts builds one file system manager, one
 * uninstall data manager, one shortcut manager and one set of source settings, and shares them
 * across all three kinds. The isProductInstalled flag picks between two modes: installed mode
 * makes Communicator or Playstore shortcuts and asks for uninstall data updates, while the other
 * mode first copies this program's files to a temp directory and makes Bundle shortcuts. Icons are
 * downloaded into local app data by PrepareIconFile before a shortcut is written.
 */
using Common.Interfaces;
using Common.Managers;
using Common.Objects;
using log4net;
using Playstore.ServiceModel.Types.Api30;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web.Script.Serialization;

namespace PelleDor
{
    internal class ShortcutCreator
    {
        /// <summary>
        /// One logger per class, named after the declaring type found by reflection on the current
        /// method.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Fixed at construction; it decides whether CreateShortcuts copies files to temp, which
        /// shortcut kind is used and whether uninstall data is updated.
        /// </summary>
        private bool isProductInstalled;

        public ShortcutCreator(bool isProductInstalled)
        {
            this.isProductInstalled = isProductInstalled;
        }

        /// <summary>
        /// Returns true only when the data every shortcut needs is present and at least one
        /// requested kind has its own data. Each kind's check includes that kind's own request
        /// flag, so a kind that wasn't requested counts as incomplete and logs no warning. Example:
        /// common data complete, ShouldCreateAppShortcut false, and ShouldCreatePlaystoreShortcut
        /// true with ApiUrl and Source set gives true. Any exception, such as one from a null
        /// launchArgs, is logged and yields false.
        /// </summary>
        public bool CheckDataCompleteness(LaunchArgs launchArgs)
        {
            try {
                // DesktopPath must name an existing directory, while each of the other common
                // values only has to be non-empty.
                bool isCommonDataComplete = !string.IsNullOrEmpty(launchArgs.InstallPath)
                                  && Directory.Exists(launchArgs.DesktopPath)
                                  && !string.IsNullOrEmpty(launchArgs.LocalAppDataPath)
                                  && !string.IsNullOrEmpty(launchArgs.Parent)
                                  && !string.IsNullOrEmpty(launchArgs.PlaystoreJsonFilePath);
                if (!isCommonDataComplete) {
                    log.Warn("Required for all shortcuts: InstallPath, DesktopPath, LocalAppDataPath, Parent, PlaystoreJsonFilePath");
                }

                bool isAppShortcutDataComplete = launchArgs.ShouldCreateAppShortcut
                                  && !string.IsNullOrEmpty(launchArgs.AppId)
                                  && !string.IsNullOrEmpty(launchArgs.AppName)
                                  && !string.IsNullOrEmpty(launchArgs.AppIconUrl);
                if (!isAppShortcutDataComplete && launchArgs.ShouldCreateAppShortcut) {
                    log.Warn("Required for app shortcut: AppId, AppName, AppIconUrl");
                }

                bool isPlaystoreShortcutDataComplete = launchArgs.ShouldCreatePlaystoreShortcut
                                  && !string.IsNullOrEmpty(launchArgs.ApiUrl)
                                  && !string.IsNullOrEmpty(launchArgs.Source);
                if (!isPlaystoreShortcutDataComplete && launchArgs.ShouldCreatePlaystoreShortcut) {
                    log.Warn("Required for Playstore shortcut: ApiUrl, Source");
                }

                bool isRecommendedShortcutsDataComplete = launchArgs.ShouldCreateRecommendedShortcuts
                                  && !string.IsNullOrEmpty(launchArgs.ApiUrl)
                                  && !string.IsNullOrEmpty(launchArgs.Source);
                if (!isRecommendedShortcutsDataComplete && launchArgs.ShouldCreateRecommendedShortcuts) {
                    log.Warn("Required for recommended shortcuts: ApiUrl, Source");
                }

                return isCommonDataComplete && (isAppShortcutDataComplete || isPlaystoreShortcutDataComplete || isRecommendedShortcutsDataComplete);
            } catch (Exception e) {
                log.Warn("CheckDataCompleteness error", e);
                return false;
            }
        }

        /// <summary>
        /// Returns true if at least one requested kind succeeded. Any exception is logged and
        /// returns false, which skips the remaining steps even after an earlier success. The source
        /// settings are loaded once, before any shortcut is made.
        /// </summary>
        public bool CreateShortcuts(LaunchArgs launchArgs)
        {
            try {
                var fileSystemManager = new FileSystemManager();
                var uninstallDataManager = new UninstallDataManager(
                    Path.Combine(launchArgs.LocalAppDataPath, UninstallDataManager.UninstallDataFilename),
                    fileSystemManager);

                // Stays null in installed mode; the conditional argument below then passes
                // string.Empty instead of combining a path with it.
                string tempDirPath = null;
                if (!isProductInstalled) {
                    // Outside installed mode the shortcut manager is given a path inside the temp
                    // copy, so the copy has to succeed first.
                    if (!CopyBinsToTemp(out tempDirPath)) {
                        log.Warn("Unable to save bundle in temp dir");
                        return false;
                    }
                }

                // The last argument is the Parent file name placed in the temp directory; for
                // example, a Parent ending in setup.exe and a temp dir T give T\setup.exe. In
                // installed mode it is empty.
                var shortcutManager = new ShortcutManager(
                    null,
                    uninstallDataManager,
                    new Common.Windows.Utils.PlatformUtility(),
                    launchArgs.InstallPath,
                    launchArgs.DesktopPath,
                    new Common.Windows.Interop.Managers.ShortcutLinkCreatorFactory().GetShortcutLinkCreators(),
                    null,
                    !isProductInstalled ? Path.Combine(tempDirPath, Path.GetFileName(launchArgs.Parent)) : string.Empty);
                var sourceSettingsBackupManager = new SourceSettingsBackupManager(
                    Path.Combine(launchArgs.LocalAppDataPath, "sourcesettings.json"),
                    fileSystemManager,
                    false);
                // Uses sourcesettings.json in local app data through the backup manager; the
                // result is reused by both the Playstore step and the recommended step.
                var sourceSettingsData = new SourceSettingsProvider(
                    sourceSettingsBackupManager,
                    launchArgs.Source,
                    launchArgs.ApiUrl,
                    string.Empty).GetSourceSettings();

                // The |= operator still calls each requested step after an earlier one returned
                // true, and the result is true if any of them returned true.
                bool result = false;
                if (launchArgs.ShouldCreateAppShortcut) {
                    result |= CreateAppShortcut(launchArgs, shortcutManager);
                }

                if (launchArgs.ShouldCreatePlaystoreShortcut) {
                    result |= CreatePlaystoreShortcut(launchArgs, shortcutManager, sourceSettingsData);
                }

                if (launchArgs.ShouldCreateRecommendedShortcuts) {
                    result |= CreateRecommendedShortcuts(launchArgs, shortcutManager, sourceSettingsData,
                        fileSystemManager, uninstallDataManager);
                }

                if (result) {
                    log.Info("Shortcuts have been created");
                } else {
                    log.Warn("Shortcuts weren't created");
                }

                return result;
            } catch (Exception e) {
                log.Error("CreateShortcuts error", e);
                return false;
            }
        }

        /// <summary>
        /// Copies only the files directly inside the application base directory, not its
        /// subfolders, into the temp directory, overwriting files with the same name. Both roots
        /// have a trailing separator trimmed so that Replace maps one prefix onto the other; for
        /// example, base\x.dll becomes T\x.dll for temp path T.
        /// </summary>
        private bool CopyBinsToTemp(out string tempDirPath)
        {
            tempDirPath = null;
            try {
                string binsSource = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
                // If GetTempDirectoryPath returns null, TrimEnd throws before the assignment, the
                // catch logs it, tempDirPath stays null and the method returns false. A path made
                // only of separators trims to empty and returns false just below.
                tempDirPath = Common.Extensions.PathExtensions.GetTempDirectoryPath().TrimEnd(Path.DirectorySeparatorChar);
                if (string.IsNullOrEmpty(tempDirPath)) {
                    return false;
                }

                // take bins
                var paths = Directory.GetFiles(binsSource);

                foreach (string path in paths) {
                    System.IO.File.Copy(path, path.Replace(binsSource, tempDirPath), true);
                }
            } catch (Exception e) {
                log.Warn("CopyBinsToTemp error", e);
            }
            return !string.IsNullOrEmpty(tempDirPath);
        }

        /// <summary>
        /// Writes the app shortcut with an icon saved in the AppId subfolder of local app data. In
        /// installed mode it is a Communicator shortcut that updates uninstall data; otherwise it
        /// is a Bundle shortcut. If the icon download fails, PrepareIconFile's null is passed on as
        /// the icon path.
        /// </summary>
        private bool CreateAppShortcut(LaunchArgs launchArgs, IShortcutManager shortcutManager)
        {
            return shortcutManager
                .UpdateShortcut(
                    launchArgs.AppId,
                    launchArgs.AppName,
                    PrepareIconFile(launchArgs, launchArgs.AppIconUrl, launchArgs.AppId),
                    launchArgs.PlaystoreJsonFilePath,
                    launchArgs.Source,
                    launchArgs.GoogleAnalyticsId,
                    shortcutType: isProductInstalled ? ShortcutType.Communicator : ShortcutType.Bundle,
                    updateUninstallData: isProductInstalled);
        }

        /// <summary>
        /// Chooses the icon URL, writes the Playstore shortcut with an empty app id, and after
        /// success sets CreatePlaystoreShortcutOnInstall in the user config file.
        /// </summary>
        private bool CreatePlaystoreShortcut(LaunchArgs launchArgs, IShortcutManager shortcutManager,
            SourceSettingsData30 sourceSettings)
        {
            string playstoreIconUrl = string.Empty;
            try {
                // The icon URL is the source settings' UninstallIconUrl if it is non-empty,
                // otherwise the JSON's IconUrl entry, otherwise empty. An IconUrl value that isn't
                // a string becomes null through the as cast.
                if (File.Exists(launchArgs.PlaystoreJsonFilePath)) {
                    var playstoreJson = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(File.ReadAllText(launchArgs.PlaystoreJsonFilePath));
                    playstoreIconUrl = !string.IsNullOrEmpty(sourceSettings.UninstallIconUrl)
                        ? sourceSettings.UninstallIconUrl
                        : playstoreJson.ContainsKey("IconUrl")
                            ? playstoreJson["IconUrl"] as string
                            : string.Empty;
                } else {
                    playstoreIconUrl = !string.IsNullOrEmpty(sourceSettings.UninstallIconUrl)
                        ? sourceSettings.UninstallIconUrl
                        : string.Empty;
                }
            } catch (Exception e) {
                // The URL is assigned in a single statement, so after an error it is still empty;
                // PrepareIconFile then fails on new Uri and returns null.
                log.Warn("Error getting playstoreIconUrl", e);
            }

            bool result = shortcutManager
                .UpdateShortcut(
                    string.Empty,
                    ShortcutManager.PlaystoreShortcutName,
                    PrepareIconFile(launchArgs, playstoreIconUrl, String.Empty),
                    launchArgs.PlaystoreJsonFilePath,
                    launchArgs.Source,
                    launchArgs.GoogleAnalyticsId,
                    shortcutType: isProductInstalled ? ShortcutType.Playstore : ShortcutType.Bundle,
                    updateUninstallData: isProductInstalled);

            // A failed config update is only logged and doesn't change the returned result.
            if (result) {
                try {
                    string userConfigPath = Path.Combine(launchArgs.LocalAppDataPath, CommonConfigurationManager.ConfigFilename);

                    // Only a config file that already exists is changed; none is created here.
                    if (File.Exists(userConfigPath)) {
                        var configurationManager = new CommonConfigurationManager(userConfigPath, null, true);
                        var configuration = configurationManager.LoadFromFile();

                        configuration.CreatePlaystoreShortcutOnInstall = true;

                        configurationManager.SaveToFile(configuration);
                    }
                } catch (Exception e) {
                    log.Warn("Error updating 'userconfig.json' file", e);
                }
            }

            return result;
        }

        /// <summary>
        /// Hands the shared managers, the source settings and the launch values to a
        /// RecommendedShortcutsManager and runs it once. Returns true whenever that call returns;
        /// an exception goes up to CreateShortcuts, which then returns false.
        /// </summary>
        private bool CreateRecommendedShortcuts(LaunchArgs launchArgs, IShortcutManager shortcutManager,
            SourceSettingsData30 sourceSettings, IFileSystemManager fileSystemManager,
            IUninstallDataManager uninstallDataManager)
        {
            var recommendedShortcutsManager = new RecommendedShortcutsManager(
                new DownloadIconManager(),
                fileSystemManager,
                launchArgs.GoogleAnalyticsId,
                launchArgs.PlaystoreJsonFilePath,
                launchArgs.LocalAppDataPath,
                launchArgs.Source,
                shortcutManager,
                sourceSettings,
                uninstallDataManager);

            recommendedShortcutsManager.CreateRecommendedShortcuts();

            return true;
        }

        /// <summary>
        /// Downloads the icon into local app data and returns its full path, or null on any
        /// failure, such as an empty or malformed URL, a network error or a file error. When appId
        /// is set, the folder is the app's subfolder, created if missing, and the name is the app
        /// id plus the URL path's extension, or .ico if the path has none. Example: appId x with a
        /// URL ending in icon.png gives x.png, and one ending in icon gives x.ico.
        /// </summary>
        private string PrepareIconFile(LaunchArgs launchArgs, string iconUrl, string appId = "")
        {
            try {
                string iconDirPath = !string.IsNullOrEmpty(appId)
                    ? Path.Combine(launchArgs.LocalAppDataPath, appId)
                    : launchArgs.LocalAppDataPath;
                if (!Directory.Exists(iconDirPath)) {
                    Directory.CreateDirectory(iconDirPath);
                }

                // Without an app id, the name comes from the file name of the URL's path (its query
                // left out), which already includes its extension. For example, "…/a.png?v=2"
                // becomes "a.png.png".
                string iconUrlPath = new Uri(iconUrl).AbsolutePath;
                string iconFileName = !string.IsNullOrEmpty(appId) ? appId : Path.GetFileName(iconUrlPath);
                string iconExtension = !string.IsNullOrEmpty(Path.GetExtension(iconUrlPath)) ? Path.GetExtension(iconUrlPath) : ".ico";
                string iconPath = Path.Combine(iconDirPath, iconFileName + iconExtension);

                var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(iconUrl);
                // The response, the stream and the file are disposed in reverse order as the using
                // blocks exit, including on the return from inside them.
                using (var response = request.GetResponse()) {
                    using (var stream = response.GetResponseStream()) {
                        // File.Create truncates any file already at the path, so each call
                        // replaces the previous download.
                        using (var fs = File.Create(iconPath)) {
                            Common.Extensions.StreamExtensions.CopyTo(stream, fs);
                            return iconPath;
                        }
                    }
                }
            } catch (Exception e) {
                log.Error($"PrepareIconFile error. IconUrl: '{iconUrl}'", e);
                return null;
            }
        }
    }
}
