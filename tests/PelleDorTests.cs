/*
 * Runs PelleDor.exe as a separate process against a TempDir with desk as the desktop and lad as
 * local app data. An ApiStandIn serves the source settings and green PNG icons. xUnit makes a new
 * instance for each test, so the constructor's setup and Dispose's teardown wrap every single
 * test. The tests read back the .lnk files, the uninstall data XML and the user config to check
 * targets, arguments, icons and what gets recorded. The Theory checks the exit codes of refused
 * command lines.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Common.Interfaces;
using Common.Managers;
using Common.Objects;
using Common.Windows.Interop.Managers;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// PelleDor.exe against a temp desktop and local app data folder and the Playstore API
    /// stand-in.
    /// </summary>
    public sealed class PelleDorTests : IDisposable
    {
        /// <summary>
        /// One of the two sources in sources.json; the other, bare, has no settings.
        /// </summary>
        private const string Source = "test-source";
        private readonly TempDir dir = new TempDir();
        /// <summary>
        /// Started in the constructor and killed in Dispose.
        /// </summary>
        private readonly ApiStandIn api;

        public PelleDorTests()
        {
            Directory.CreateDirectory(dir["desk"]);
            Directory.CreateDirectory(dir["lad"]);
            Directory.CreateDirectory(dir["api/icons"]);
            foreach (var icon in new[] { "app", "settings", "json", "backup", "puzzle", "racer" })
            {
                ApiStandIn.WritePng(dir[$"api/icons/{icon}.png"], Color.Green);
            }

            // test-source has an uninstall icon and two recommended apps, in the order Puzzle,
            // Racer. bare is an empty object.
            File.WriteAllText(dir["api/sources.json"], "{\"" + Source + "\": {\"UninstallIconUrl\": \"{base}/icons/settings.png\", \"RecommendedApps\": ["
                + "{\"AppId\": \"com.puzzle\", \"Title\": \"Puzzle\", \"IconUrl\": \"{base}/icons/puzzle.png\"},"
                + "{\"AppId\": \"com.racer\", \"Title\": \"Racer\", \"IconUrl\": \"{base}/icons/racer.png\"}]},"
                + "\"bare\": {}}");
            api = new ApiStandIn(dir["api/sources.json"]);
            // This icon, json.png, is the one expected when the source settings name no uninstall
            // icon.
            File.WriteAllText(dir["playstore.json"], $"{{\"IconUrl\": \"{api.Url}/icons/json.png\"}}");
            // Passed as the product list when a test needs ElranexGame to count as installed.
            File.WriteAllText(dir["products.txt"], "{6C3D4B1E-0000-4000-8000-000000000001} ElranexGame 2.5.0\n");
        }

        public void Dispose()
        {
            // The server goes first, before the folder it serves is deleted.
            api.Dispose();
            dir.Dispose();
        }

        /// <summary>
        /// The options every run shares. desktopPath overrides desk only for the missing-desktop
        /// case, and --parent names PelleDor.exe itself.
        /// </summary>
        private string Args(string shortcutArgs, string desktopPath = null) =>
            $"--install-path=\"{dir["install"]}\" --desktop-path=\"{desktopPath ?? dir["desk"]}\" --local-app-data-path=\"{dir["lad"]}\""
            + $" --parent=\"{PelleDorProcess.ExePath}\" --playstore-json-file-path=\"{dir["playstore.json"]}\" {shortcutArgs}";

        /// <summary>
        /// The app name has a space, so it is quoted.
        /// </summary>
        private string AppArgs => $"--create-app-shortcut --app-id=com.app --app-name=\"My App\" --app-icon-url={api.Url}/icons/app.png";

        /// <summary>
        /// Opens the existing shortcut desk/name.lnk; a shortcut's name is its file name on the
        /// desktop.
        /// </summary>
        private IShortcutLink Link(string name) => new ShortcutLinkCreator().GetExistingShortcutLink(dir[$"desk/{name}.lnk"]);

        /// <summary>
        /// Reads lad/UninstallData.xml again on each access, so it reflects the run just made.
        /// </summary>
        private UninstallData UninstallData => new UninstallDataManager(dir["lad/UninstallData.xml"]).Read();

        /// <summary>
        /// True when the file starts with 00 00 01 00, the header of an ICO file.
        /// </summary>
        private static bool IsIco(string path) => File.ReadAllBytes(path).Take(4).SequenceEqual(new byte[] { 0, 0, 1, 0 });

        [Fact]
        public void AppShortcutOfInstalledProductStartsCommunicatorAndIsRecorded()
        {
            // The product list makes ElranexGame installed, which is the case where the link
            // targets Communicator.exe.
            var (exitCode, _) = PelleDorProcess.Run(Args(AppArgs), dir["products.txt"]);

            Assert.Equal(0, exitCode);
            var link = Link("My App");
            Assert.Equal(Path.Combine(dir["install"], "Communicator.exe"), link.TargetPath);
            // No --source was given, so the argument carries an empty quoted source.
            Assert.Equal("--appId=com.app --source=\"\" --hide --from-shortcut", link.Arguments);
            // The icon is named .png but holds ICO data, as the next line checks.
            Assert.Equal(dir["lad/com.app/com.app.png"], link.IconLocation);
            Assert.True(IsIco(link.IconLocation));
            var shortcut = Assert.Single(UninstallData.Shortcuts);
            Assert.Equal(("com.app", dir["desk/My App.lnk"], UninstallShortcutType.Application),
                (shortcut.AppId, shortcut.FilePath, shortcut.Type));
        }

        [Fact]
        public void AppShortcutWithoutProductStartsTempCopyOfParentAndIsNotRecorded()
        {
            // No product list, so the child sees an empty MSI_PRODUCT_LIST and no installed
            // product.
            var (exitCode, _) = PelleDorProcess.Run(Args(AppArgs));

            Assert.Equal(0, exitCode);
            var link = Link("My App");
            try
            {
                // The arguments start with a space.
                Assert.Equal(" --tosa", link.Arguments);
                Assert.Equal("PelleDor.exe", Path.GetFileName(link.TargetPath));
                // The target lies outside the test's output folder, so it is a copy of
                // PelleDor.exe. The finally deletes that copy's folder.
                Assert.NotEqual(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'), Path.GetDirectoryName(link.TargetPath));
                Assert.True(File.Exists(link.TargetPath));
                Assert.Empty(UninstallData.Shortcuts);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(link.TargetPath), true);
            }
        }

        [Fact]
        public void PlaystoreShortcutTakesIconFromSourceSettingsAndMarksUserConfig()
        {
            // An existing user config should come back with CreatePlaystoreShortcutOnInstall set;
            // the bare test shows that a missing one is not created.
            File.WriteAllText(dir["lad/userconfig.json"], "{}");

            var (exitCode, _) = PelleDorProcess.Run(Args($"--create-playstore-shortcut --api-url={api.Url} --source={Source}"), dir["products.txt"]);

            Assert.Equal(0, exitCode);
            var link = Link("Play Store");
            Assert.Equal(Path.Combine(dir["install"], "playstore", "playstore.exe"), link.TargetPath);
            // The local icon name is the downloaded file name plus .png, so settings.png becomes
            // settings.png.png.
            Assert.Equal(dir["lad/settings.png.png"], link.IconLocation);
            // The fetched settings are saved in lad/sourcesettings.json, the file the next test
            // uses as a backup.
            Assert.Contains("/icons/settings.png", File.ReadAllText(dir["lad/sourcesettings.json"]));
            Assert.True(new CommonConfigurationManager(dir["lad/userconfig.json"]).LoadFromFile().CreatePlaystoreShortcutOnInstall);
            Assert.Equal(UninstallShortcutType.Playstore, Assert.Single(UninstallData.Shortcuts).Type);
        }

        [Fact]
        public void PlaystoreShortcutTakesIconFromBackupWhenApiIsDown()
        {
            // A saved settings file written before the run, naming backup.png.
            File.WriteAllText(dir["lad/sourcesettings.json"], $"{{\"UninstallIconUrl\": \"{api.Url}/icons/backup.png\"}}");

            // FreePort returns a port that nothing listens on, so every API request fails.
            var (exitCode, _) = PelleDorProcess.Run(Args($"--create-playstore-shortcut --api-url=http://127.0.0.1:{ApiStandIn.FreePort()} --source={Source}"), dir["products.txt"]);

            Assert.Equal(0, exitCode);
            Assert.Equal(dir["lad/backup.png.png"], Link("Play Store").IconLocation);
        }

        [Fact]
        public void PlaystoreShortcutTakesIconFromPlaystoreJsonWhenSettingsHaveNone()
        {
            // bare has no UninstallIconUrl, so the icon comes from playstore.json instead.
            var (exitCode, _) = PelleDorProcess.Run(Args($"--create-playstore-shortcut --api-url={api.Url} --source=bare"), dir["products.txt"]);

            Assert.Equal(0, exitCode);
            Assert.Equal(dir["lad/json.png.png"], Link("Play Store").IconLocation);
            Assert.False(File.Exists(dir["lad/userconfig.json"]));
        }

        [Fact]
        public void RecommendedShortcutsArePinnedAndRecorded()
        {
            var (exitCode, _) = PelleDorProcess.Run(Args($"--create-recommended-shortcuts --api-url={api.Url} --source={Source}"), dir["products.txt"]);

            Assert.Equal(0, exitCode);
            foreach (var (appId, title) in new[] { ("com.puzzle", "Puzzle"), ("com.racer", "Racer") })
            {
                var link = Link(title);
                // Recommended shortcuts carry the source and --pinned-shortcut, unlike the plain
                // app shortcut.
                Assert.Equal($"--appId={appId} --source=\"{Source}\" --hide --from-shortcut --pinned-shortcut", link.Arguments);
                Assert.True(IsIco(link.IconLocation));
            }

            // Recorded in the order of RecommendedApps in sources.json.
            Assert.Equal(new[] { "com.puzzle", "com.racer" }, UninstallData.Shortcuts.Select(s => s.AppId).ToArray());
        }

        [Fact]
        public void RecommendedShortcutDeletedByUserIsNotMadeAgain()
        {
            // Runs twice with the same arguments; in the second run Puzzle stays deleted while
            // Racer remains.
            var args = Args($"--create-recommended-shortcuts --api-url={api.Url} --source={Source}");
            PelleDorProcess.Run(args, dir["products.txt"]);
            File.Delete(dir["desk/Puzzle.lnk"]);

            PelleDorProcess.Run(args, dir["products.txt"]);

            Assert.False(File.Exists(dir["desk/Puzzle.lnk"]));
            Assert.True(File.Exists(dir["desk/Racer.lnk"]));
        }

        /// <summary>
        /// Exit codes: no arguments gives 254, the path options without a shortcut flag give 1, a
        /// missing desktop folder gives 2, and an app shortcut without an icon URL gives 2. In
        /// every case nothing appears on desk.
        /// </summary>
        [Theory]
        [InlineData("none", 254)]
        [InlineData("no shortcut flag", 1)]
        [InlineData("no desktop", 2)]
        [InlineData("app without icon url", 2)]
        public void RefusesWithExitCode(string refusal, int expectedExitCode)
        {
            // none is an empty command line, without even the path options.
            var args = refusal == "none" ? string.Empty
                : refusal == "no shortcut flag" ? Args(string.Empty)
                : refusal == "no desktop" ? Args(AppArgs, dir["missing"])
                : Args("--create-app-shortcut --app-id=com.app --app-name=App");

            Assert.Equal(expectedExitCode, PelleDorProcess.Run(args).ExitCode);
            Assert.Empty(Directory.GetFiles(dir["desk"]));
        }
    }
}
