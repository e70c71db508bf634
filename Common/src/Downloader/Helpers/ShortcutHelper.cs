/*
 * Creates desktop shortcuts for an installed app. It first hands shortcut work to
 * PelleDorLauncher, then prepares an icon file and a URL shortcut and records that shortcut for
 * uninstall. The launcher's flags come from the application and startup data: an app shortcut when
 * an APK URL exists outside Playstore launch mode, and a Playstore shortcut only when the saved
 * configuration has not yet recorded one. Recommended shortcuts depend on the caller. Failures
 * after the launcher step are logged and sent through IStatistics rather than thrown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;

using Common.Extensions;
using Common.Interfaces;
using Common.Managers;
using Common.Objects;
using Common.Windows.Utils;
using Downloader.Objects;

using log4net;

namespace Downloader.Helpers
{
    public class ShortcutHelper
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
            .DeclaringType);

        private readonly IStatistics stats;

        private readonly IPlatformUtility platformUtility;

        private readonly StartupData startupData;

        private readonly ApplicationData applicationData;

        private readonly PlayStoreData playStoreData;

        private readonly IUninstallDataManager uninstallDataManager;

        private readonly IShortcutManager shortcutManager;

        private readonly Icon defaultIcon;

        private readonly bool isProductInstalled;

        /// <summary>
        /// Replaced on every RunPelleDor call with the arguments of the latest launch.
        /// </summary>
        private PelleDorLauncher.PelleDorLaunchArgs pelleDorLaunchArgs;

        public ShortcutHelper(
            IStatistics stats,
            IPlatformUtility platformUtility,
            StartupData startupData,
            ApplicationData applicationData,
            PlayStoreData playStoreData,
            IUninstallDataManager uninstallDataManager,
            IShortcutManager shortcutManager,
            Icon defaultIcon,
            bool isProductInstalled)
        {
            this.stats = stats;
            this.platformUtility = platformUtility;
            this.startupData = startupData;
            this.applicationData = applicationData;
            this.playStoreData = playStoreData;
            this.uninstallDataManager = uninstallDataManager;
            this.shortcutManager = shortcutManager;
            this.defaultIcon = defaultIcon;
            this.isProductInstalled = isProductInstalled;
        }

        public void CreateDesktopShortcuts()
        {
            // The launcher runs before the try block, so an error there is not caught here;
            // recommended shortcuts are requested only when the product is already installed.
            RunPelleDor(CheckIfCreateAppShortcut(), CheckIfUpgradingAppLauncherMode(), this.isProductInstalled);

            try
            {
                const string DefaultIconExtension = ".ico";
                // With an APK URL the icon keeps the remote file's extension where it has one;
                // otherwise it falls back to .ico.
                var iconExtension = !string.IsNullOrEmpty(this.applicationData.ApkUrl)
                                    && !string.IsNullOrEmpty(Path.GetExtension(this.applicationData.IconUrl))
                    ? Path.GetExtension(this.applicationData.IconUrl)
                    : DefaultIconExtension;
                // Example: with an APK URL set and an icon URL ending in .png, package pkg gives
                // pkg.icon.png in the game's local app data folder; without an APK URL the name is
                // pkg.icon.ico.
                var iconFilename = this.applicationData.ApkPackageName + ".icon" + iconExtension;
                var iconFilePath =
                    Path.Combine(StartupDataManager.GetLocalAppDataWithGameNamePath(this.startupData), iconFilename);

                // The Icon passed to the constructor is written to that path only when there is no
                // icon URL; FileMode.Create replaces any older file of the same name.
                if (string.IsNullOrEmpty(this.applicationData.IconUrl))
                {
                    using (var fileStream = new FileStream(iconFilePath, FileMode.Create))
                    {
                        this.defaultIcon.Save(fileStream);
                    }
                }

                // This icon path becomes the URL shortcut's icon when no dedicated URL-shortcut
                // icon is configured.
                this.CreateUrlShortcut(
                    this.applicationData.AppName,
                    iconFilePath,
                    ShortcutType.Url);

                // Runs after the URL shortcut step, so the refresh covers the shortcut just
                // written.
                this.platformUtility.RefreshShortcuts(this.startupData.IsQuietMode);
            }
            catch (Exception e)
            {
                log.Error("Can't create desktop icons", e);
                this.stats.SendException(e);
            }
        }

        /// <summary>
        /// Re-runs only the launcher: the app shortcut under the usual rule, never a Playstore
        /// shortcut and always recommended shortcuts; no icon file or URL shortcut is made.
        /// </summary>
        public void UpdateAppShortcut()
        {
            this.RunPelleDor(this.CheckIfCreateAppShortcut(), false, true);
        }

        private bool CheckIfCreateAppShortcut()
        {
            // The null-conditional makes a missing applicationData simply yield false.
            return !string.IsNullOrEmpty(this.applicationData?.ApkUrl) &&
                   this.startupData.LaunchAppMode != LaunchAppMode.Playstore;
        }

        private bool CheckIfUpgradingAppLauncherMode()
        {
            // Returns true only if Playstore installation is wanted, the config file exists and
            // loads, and CreatePlaystoreShortcutOnInstall is not yet set; any exception counts as
            // false, so a broken config adds no Playstore shortcut.
            if (!this.startupData.ShouldInstallPlaystore)
            {
                log.Debug("No need to create a Playstore shortcut. The app is running in AppLauncher mode.");
                return false;
            }

            try
            {
                var configPath = Path.Combine(
                    this.startupData.LocalAppDataPath,
                    CommonConfigurationManager.ConfigFilename);
                if (!File.Exists(configPath))
                {
                    log.Debug($"The '{configPath}' file doesn't exist.");
                    return false;
                }

                // The config is only read here; nothing is written back.
                var manager = new CommonConfigurationManager(configPath, null, false);
                var configFileData = manager.LoadFromFile();
                if (configFileData.CreatePlaystoreShortcutOnInstall)
                {
                    log.Debug("The Playstore shortcut has already been created.");
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                log.Warn("CheckIfUpgradingAppLauncherMode error", e);
                return false;
            }
        }

        private void CreateUrlShortcut(string appName, string appIcon, ShortcutType shortcutType)
        {
            // create url shortcut
            try
            {
                // Stays empty unless the shortcut was made and its desktop path found, and an
                // empty value skips the uninstall bookkeeping below.
                var desktopPath = string.Empty;

                var shortcutName = this.applicationData?.UrlShortcut?.Caption;
                // The caption falls back to the app name plus " url", so an app named Demo gives
                // "Demo url".
                if (string.IsNullOrEmpty(shortcutName))
                {
                    shortcutName = appName + " url";
                }

                if (!string.IsNullOrEmpty(this.applicationData?.UrlShortcut?.Url))
                {
                    var url = this.applicationData?.UrlShortcut?.Url;
                    var iconUrl = this.applicationData?.UrlShortcut?.IconUrl;

                    var resultIcon = string.Empty;
                    try
                    {
                        if (string.IsNullOrEmpty(iconUrl))
                        {
                            resultIcon = appIcon;
                        }
                        else
                        {
                            // Only the extension of the URL path is kept, and the query is
                            // ignored: an icon URL whose path is /img/a.png writes
                            // pkg.mgwebicon.png into the local app data folder.
                            resultIcon = Path.Combine(
                                this.startupData.LocalAppDataPath,
                                this.applicationData?.ApkPackageName + ".mgwebicon" + Path.GetExtension(new Uri(iconUrl).AbsolutePath));

                            using (var client = new WebClient())
                            {
                                client.DownloadFile(new Uri(iconUrl), resultIcon);
                            }
                        }

                        // A failed download throws before this call, so no shortcut is made and
                        // desktopPath stays empty.
                        this.shortcutManager.UpdateShortcut(
                            string.Empty,
                            shortcutName,
                            resultIcon,
                            url,
                            string.Empty,
                            string.Empty,
                            false,
                            shortcutType,
                            false);

                        // Looked up by name after the update; this path is what gets registered
                        // for uninstall.
                        desktopPath = this.shortcutManager.GetDektopShortcutPath(shortcutName);
                    }
                    catch (Exception e)
                    {
                        log.Error("Can't create url shortcut.", e);
                        // The caught exception's text is wrapped in a new Exception before
                        // sending, so statistics receive the message under a plain Exception type.
                        this.stats.SendException(new Exception($"Can't create url shortcut. {e}"));
                    }
                }
                else
                {
                    log.Warn("Can't create url shortcut. Url value are null.");
                }

                if (!string.IsNullOrEmpty(desktopPath))
                {
                    // The uninstall data is read once, changed in memory by the three calls below,
                    // then written once.
                    var data = this.uninstallDataManager.Read();
                    this.uninstallDataManager.AddFileIfNotExist(data, desktopPath, "");
                    this.uninstallDataManager.SetShortcutUrl(
                        data,
                        desktopPath,
                        UninstallDataManager.SetRule.IfNotExist);

                    this.uninstallDataManager.SetShortcutUrl(
                        data,
                        desktopPath,
                        UninstallDataManager.SetRule.Overwrite);

                    // A write failure is reported here and not passed on to the outer handler, so
                    // it is logged once as an uninstall-data error.
                    try
                    {
                        this.uninstallDataManager.Write(data);
                    }
                    catch (Exception e)
                    {
                        log.Error("Can't write uninstall data file.", e);
                        this.stats.SendException(e);
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error("Can't create Url shortcut", exc);
                this.stats.SendException(exc);
            }
        }

        private string GetGoogleAnalyticsId()
        {
            // The startup value is listed ahead of the application value; each link is null-safe,
            // so a missing object contributes null.
            return StringExtensions.Coalesce(new[]
                {
                    this.startupData?.CommonAppData?.GoogleAnalyticsId,
                    this.applicationData?.GoogleAnalyticsId
                });
        }

        private string GetSource()
        {
            // Candidates go to Coalesce in the order startup source, application referrer, Play
            // Store source URL, each null-safe.
            return StringExtensions.Coalesce(new[]
                {
                    this.startupData?.CommonAppData?.Source,
                    this.applicationData?.ReferrerUrl,
                    this.playStoreData?.SourceUrl
                });
        }

        private void RunPelleDor(bool shouldCreateAppShortcut, bool shouldCreatePlaystoreShortcut, bool shouldCreateRecommendedShortcuts)
        {
            // Paths and the analytics id are always set; each optional section below stays unset
            // when its flag is false.
            this.pelleDorLaunchArgs = new PelleDorLauncher.PelleDorLaunchArgs
                                            {
                                                InstallPath = this.startupData.InstallPath,
                                                DesktopPath = this.startupData.DesktopUserPath,
                                                LocalAppDataPath = this.startupData.LocalAppDataPath,
                                                PlaystoreJsonFilePath = this.startupData.PlaystoreJsonFilePath,
                                                GoogleAnalyticsId = this.GetGoogleAnalyticsId()
                                            };

            if (shouldCreateAppShortcut)
            {
                this.pelleDorLaunchArgs.AppShortcutArgs = new PelleDorLauncher.AppShortcutArgs
                                                                {
                                                                    AppId = this.applicationData.ApkPackageName,
                                                                    AppName = this.applicationData.AppName,
                                                                    AppIconUrl = this.applicationData.IconUrl
                                                                };
            }

            if (shouldCreatePlaystoreShortcut)
            {
                this.pelleDorLaunchArgs.PlaystoreShortcutArgs = new PelleDorLauncher.PlaystoreShortcutArgs
                                                                      {
                                                                          ApiUrl = this.startupData.GameStoreUrl,
                                                                          Source = this.GetSource()
                                                                      };
            }

            // Playstore and recommended sections share the same store URL and source.
            if (shouldCreateRecommendedShortcuts)
            {
                this.pelleDorLaunchArgs.RecommendedShortcutsArgs = new PelleDorLauncher.RecommendedShortcutsArgs
                                                                         {
                                                                             ApiUrl = this.startupData.GameStoreUrl,
                                                                             Source = this.GetSource()
                                                                         };
            }

            // The launcher is built from the stored arguments, and its output is logged at debug
            // level; nothing here checks that output for success.
            var launcher = new PelleDorLauncher(this.pelleDorLaunchArgs);

            log.Debug($"{nameof(PelleDorLauncher)} output: {launcher.GetOutputString()}");
        }
    }
}
