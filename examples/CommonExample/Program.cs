/*
 * Turns three command-line paths into start-up data and application data for an example app.
 * Before anything runs, it writes a playstore.json with a Play Store icon URL and an empty user
 * config into the local app data folder. It then builds an UninstallDataManager, a ShortcutManager
 * and a ShortcutHelper over that data and shows a small window with the custom controls. Once the
 * window is on screen, it makes the desktop shortcuts, fills the bar and prints the names of the
 * files in the desktop folder. It returns 1 for a wrong argument count, and otherwise 0 after the
 * window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common.Managers;
using Common.Windows.Interop.Managers;
using Common.Windows.Utils;
using Downloader.Controls;
using Downloader.Helpers;
using Downloader.Objects;

namespace CommonExample
{
    /// <summary>
    /// Shows the installer's controls in a window, then puts the desktop shortcuts of an example
    /// app through ShortcutHelper, which runs PelleDor.exe: the app, the Play Store and the url
    /// shortcut. Usage: CommonExample.exe DESKTOP_FOLDER LOCAL_APP_DATA_FOLDER API_URL
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Windows Forms expects its UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // Any count other than exactly three stops here, before a file is written.
            if (args.Length != 3)
            {
                Console.Error.WriteLine("Usage: CommonExample.exe DESKTOP_FOLDER LOCAL_APP_DATA_FOLDER API_URL");
                return 1;
            }

            string desktopPath = args[0], localAppDataPath = args[1], apiUrl = args[2];
            // Creates any missing parent folders and does nothing if the folder exists; the two
            // files below need it to exist.
            Directory.CreateDirectory(localAppDataPath);
            var playstoreJsonPath = Path.Combine(localAppDataPath, "playstore.json");
            File.WriteAllText(playstoreJsonPath, $"{{\"IconUrl\": \"{apiUrl}/icons/playstore.png\"}}");
            // A user config that has no Play Store shortcut yet asks for one.
            File.WriteAllText(Path.Combine(localAppDataPath, CommonConfigurationManager.ConfigFilename), "{}");

            // The install path is a Program folder inside local app data, and the source is the
            // fixed value demo.
            var startupData = new StartupData
            {
                InstallPath = Path.Combine(localAppDataPath, "Program"),
                DesktopUserPath = desktopPath,
                LocalAppDataPath = localAppDataPath,
                PlaystoreJsonFilePath = playstoreJsonPath,
                GameStoreUrl = apiUrl,
                GameName = "Example",
                ShouldInstallPlaystore = true,
                CommonAppData = new CommonAppData { Source = "demo" }
            };
            // The app and its url shortcut share one icon URL; the APK and icon URLs are both
            // built from apiUrl.
            var applicationData = new ApplicationData
            {
                AppName = "Example App",
                ApkPackageName = "com.example.app",
                ApkUrl = $"{apiUrl}/example.apk",
                IconUrl = $"{apiUrl}/icons/app.png",
                UrlShortcut = new UrlShortcutData { Caption = "Example Site", Url = "https://example.com/", IconUrl = $"{apiUrl}/icons/app.png" }
            };
            var platformUtility = new PlatformUtility();
            // This one UninstallDataManager instance is handed to both ShortcutManager and
            // ShortcutHelper, so both work on the same file in local app data.
            var uninstallDataManager = new UninstallDataManager(Path.Combine(localAppDataPath, UninstallDataManager.UninstallDataFilename));
            var shortcutManager = new ShortcutManager(null, uninstallDataManager, platformUtility, startupData.InstallPath,
                desktopPath, new ShortcutLinkCreatorFactory().GetShortcutLinkCreators());
            var shortcutHelper = new ShortcutHelper(null, platformUtility, startupData, applicationData, null,
                uninstallDataManager, shortcutManager, SystemIcons.Application, false);

            // Must come before any control is created, or the controls below would not get visual
            // styles.
            Application.EnableVisualStyles();
            var form = new Form { Text = "Common example", ClientSize = new Size(320, 130), BackColor = Color.White };
            var progressBar = new CustomProgressBar { Bounds = new Rectangle(10, 10, 300, 30), CustomText = "Shortcuts", BackColor = Color.White };
            var showHideButton = new ShowHideButton { Bounds = new Rectangle(10, 50, 120, 30), BackColor = Color.White };
            var closeButton = new CustomButton { Bounds = new Rectangle(210, 90, 100, 30), Text = "Close" };
            closeButton.Click += (s, e) => form.Close();
            form.Controls.AddRange(new Control[] { progressBar, showHideButton, closeButton });
            // Shown fires after the window first appears. Refresh paints it before
            // CreateDesktopShortcuts blocks the UI thread; without it, the window would stay
            // unpainted until the shortcuts are done.
            form.Shown += (s, e) =>
            {
                form.Refresh();
                shortcutHelper.CreateDesktopShortcuts();
                // The bar jumps straight to 100 after the work; no progress is reported along the
                // way.
                progressBar.Value = 100;
                // Directory.GetFiles lists files only, so folders on the desktop are not printed.
                Console.WriteLine("Desktop: " + string.Join(", ", Directory.GetFiles(desktopPath).Select(Path.GetFileName)));
            };

            // Blocks until the window closes, which the Close button does.
            Application.Run(form);
            return 0;
        }
    }
}
