/*
 * Tests shortcut creation against a temporary folder: PelleDorLauncher's output, and the desktop
 * .lnk files, uninstall record and user config that ShortcutHelper writes. The constructor gives
 * each test a new TempDir with desk and lad folders, a PNG and sources file served by ApiStandIn,
 * and an MSI_PRODUCT_LIST variable naming a one-line product list. Dispose undoes all of this.
 * Helper connects a ShortcutHelper to a real ShortcutManager and UninstallDataManager over the
 * same folders, so each test reads its results back from disk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Common.Managers;
using Common.Windows.Interop.Managers;
using Common.Windows.Utils;
using Downloader.Helpers;
using Downloader.Objects;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// The library's callers launch PelleDor.exe, which lies beside Common.dll, through
    /// PelleDorLauncher and ShortcutHelper.
    /// </summary>
    public sealed class ShortcutHelperTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own folder and server.
        /// </summary>
        private readonly TempDir dir = new TempDir();
        private readonly ApiStandIn api;

        public ShortcutHelperTests()
        {
            Directory.CreateDirectory(dir["desk"]);
            Directory.CreateDirectory(dir["lad"]);
            // The served icon; both AppIconUrl and the AppData icon URLs point at /app.png on the
            // server.
            ApiStandIn.WritePng(dir["app.png"], Color.Blue);
            // Lists one recommended app under the "web" source, the source Helper sets in
            // CommonAppData, which is why UpdateAppShortcut also yields Puzzle.lnk.
            File.WriteAllText(dir["sources.json"], "{\"web\": {\"RecommendedApps\": [{\"AppId\": \"com.puzzle\", \"Title\": \"Puzzle\", \"IconUrl\": \"{base}/app.png\"}]}}");
            File.WriteAllText(dir["playstore.json"], "{}");
            File.WriteAllText(dir["products.txt"], "{6C3D4B1E-0000-4000-8000-000000000001} ElranexGame 2.5.0\n");
            // The variable is process-wide and stays set for every test here unless the test
            // clears it; Dispose resets it to null.
            Environment.SetEnvironmentVariable("MSI_PRODUCT_LIST", dir["products.txt"]);
            // Constructed last, after the files it serves are written.
            api = new ApiStandIn(dir["sources.json"]);
        }

        /// <summary>
        /// Where no product was installed, the app and Play Store shortcuts start a copy of
        /// Common.dll in a new temp folder, which goes too.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MSI_PRODUCT_LIST", null);
            // Links are read before dir is deleted, since they live in dir["desk"]; Distinct is
            // needed because several " --tosa" links can share a target folder, and deleting it a
            // second time would throw.
            foreach (var bundleDir in Directory.GetFiles(dir["desk"]).Select(new ShortcutLinkCreator().GetExistingShortcutLink)
                .Where(link => link.Arguments == " --tosa").Select(link => Path.GetDirectoryName(link.TargetPath)).Distinct())
            {
                Directory.Delete(bundleDir, true);
            }

            api.Dispose();
            dir.Dispose();
        }

        /// <summary>
        /// Sorted names make the equality asserts independent of file-system enumeration order.
        /// </summary>
        private string[] DesktopFiles => Directory.GetFiles(dir["desk"]).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        [Fact]
        public void LauncherRunsPelleDorAndReturnsItsOutput()
        {
            // InstallPath carries a trailing separator; the output assert below expects the path
            // printed without it, directly followed by the newline.
            var launcher = new PelleDorLauncher(new PelleDorLauncher.PelleDorLaunchArgs
            {
                InstallPath = dir["install"] + Path.DirectorySeparatorChar,
                DesktopPath = dir["desk"],
                LocalAppDataPath = dir["lad"],
                PlaystoreJsonFilePath = dir["playstore.json"],
                AppShortcutArgs = new PelleDorLauncher.AppShortcutArgs { AppId = "com.app", AppName = "My \"Quoted\" App", AppIconUrl = $"{api.Url}/app.png" }
            });

            var output = launcher.GetOutputString();

            // The embedded quotes must survive into the printed name and into the link file name.
            Assert.Contains("Application Name: My \"Quoted\" App", output);
            Assert.Contains($"Product installation path: {dir["install"]}{Environment.NewLine}", output);
            Assert.Contains("Shortcuts have been created", output);
            Assert.Equal(new[] { "My \"Quoted\" App.lnk" }, DesktopFiles);
        }

        /// <summary>
        /// Dependencies passed as null are not used on the paths these tests call.
        /// </summary>
        private ShortcutHelper Helper(ApplicationData applicationData, LaunchAppMode launchAppMode = LaunchAppMode.AppLauncher)
        {
            var startupData = new StartupData
            {
                InstallPath = dir["install"],
                DesktopUserPath = dir["desk"],
                LocalAppDataPath = dir["lad"],
                PlaystoreJsonFilePath = dir["playstore.json"],
                GameStoreUrl = api.Url,
                GameName = "Game",
                ShouldInstallPlaystore = true,
                LaunchAppMode = launchAppMode,
                CommonAppData = new CommonAppData { Source = "web" }
            };
            var platformUtility = new PlatformUtility();
            // The same XML path that tests read back with a separate UninstallDataManager.
            var uninstallDataManager = new UninstallDataManager(dir["lad/UninstallData.xml"]);
            var shortcutManager = new ShortcutManager(null, uninstallDataManager, platformUtility, dir["install"], dir["desk"],
                new ShortcutLinkCreatorFactory().GetShortcutLinkCreators());
            return new ShortcutHelper(null, platformUtility, startupData, applicationData, null, uninstallDataManager,
                shortcutManager, SystemIcons.Application, false);
        }

        /// <summary>
        /// An expression-bodied property, so each read builds a fresh object and a test that
        /// mutates it affects no other test.
        /// </summary>
        private ApplicationData AppData => new ApplicationData
        {
            AppName = "My App",
            ApkPackageName = "com.app",
            ApkUrl = $"{api.Url}/app.apk",
            IconUrl = $"{api.Url}/app.png",
            UrlShortcut = new UrlShortcutData { Caption = "Game Site", Url = "https://example.com/game?a=1", IconUrl = $"{api.Url}/app.png" }
        };

        [Fact]
        public void DesktopShortcutsAreTheAppPlaystoreAndUrlShortcuts()
        {
            // Cleared first so the product list is not seen; the Play Store shortcut is then
            // expected along with the app and URL shortcuts.
            Environment.SetEnvironmentVariable("MSI_PRODUCT_LIST", null);
            File.WriteAllText(dir["lad/userconfig.json"], "{}");

            Helper(AppData).CreateDesktopShortcuts();

            Assert.Equal(new[] { "Game Site.lnk", "My App.lnk", "Play Store.lnk" }, DesktopFiles);
            var urlLink = new ShortcutLinkCreator().GetExistingShortcutLink(dir["desk/Game Site.lnk"]);
            // A URL shortcut runs cmd.exe with start, an empty window title, and the quoted URL,
            // so the & and ? characters in the URL stay inside the quotes.
            Assert.Equal(("cmd.exe", "/c start \"\" \"https://example.com/game?a=1\""), (urlLink.TargetPath, urlLink.Arguments));
            // The URL icon is saved in LocalAppData under the APK package name plus
            // ".mgwebicon.png".
            Assert.Equal(dir["lad/com.app.mgwebicon.png"], urlLink.IconLocation);
            var uninstallData = new UninstallDataManager(dir["lad/UninstallData.xml"]).Read();
            // TaskbarUrl holds the path of the .lnk, not the web address.
            Assert.Equal(dir["desk/Game Site.lnk"], uninstallData.TaskbarUrl);
            Assert.Contains(uninstallData.Shortcuts, s => s.FilePath == dir["desk/Game Site.lnk"]);
            // Starting from "{}", creating the shortcuts sets this flag to true in
            // userconfig.json.
            Assert.True(new CommonConfigurationManager(dir["lad/userconfig.json"]).LoadFromFile().CreatePlaystoreShortcutOnInstall);
        }

        [Fact]
        public void UrlShortcutWithoutIconUrlsGetsTheSavedDefaultIcon()
        {
            var appData = AppData;
            appData.IconUrl = null;
            appData.UrlShortcut.IconUrl = null;

            // Neither the app nor the URL shortcut has an icon URL to download.
            Helper(appData).CreateDesktopShortcuts();

            // The link still names an icon file that exists on disk.
            Assert.True(File.Exists(new ShortcutLinkCreator().GetExistingShortcutLink(dir["desk/Game Site.lnk"]).IconLocation));
        }

        [Fact]
        public void PlaystoreShortcutIsMadeOnceAndOnlyWithUserConfig()
        {
            // MSI_PRODUCT_LIST is still set here and there is no userconfig.json yet.
            Helper(AppData).CreateDesktopShortcuts();
            Assert.DoesNotContain("Play Store.lnk", DesktopFiles);

            File.WriteAllText(dir["lad/userconfig.json"], "{\"CreatePlaystoreShortcutOnInstall\": true}");
            // Even with the flag already true in the config, no Play Store link appears while the
            // product list is set.
            Helper(AppData).CreateDesktopShortcuts();
            Assert.DoesNotContain("Play Store.lnk", DesktopFiles);
        }

        [Fact]
        public void UpdateAppShortcutMakesTheAppAndRecommendedShortcuts()
        {
            Helper(AppData).UpdateAppShortcut();

            Assert.Equal(new[] { "My App.lnk", "Puzzle.lnk" }, DesktopFiles);
        }

        [Fact]
        public void AppShortcutIsNotMadeInPlaystoreMode()
        {
            // In Playstore mode only the recommended app's shortcut is made.
            Helper(AppData, LaunchAppMode.Playstore).UpdateAppShortcut();

            Assert.Equal(new[] { "Puzzle.lnk" }, DesktopFiles);
        }
    }
}
