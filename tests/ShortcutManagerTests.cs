/*
 * Tests ShortcutManager on real .lnk files in a temporary desktop folder, with an
 * UninstallDataManager whose XML file is read back to check what was recorded. UpdateShortcut
 * creates or rewrites a link by display name, GetArguments builds the command line, and
 * DeleteShortcut and DeleteShortcuts remove links, app folders and records. Each test gets fresh
 * folders because xUnit builds a new instance per test.
 */
using System;
using System.IO;
using System.Linq;
using Common.Interfaces;
using Common.Managers;
using Common.Objects;
using Common.Windows.Interop.Managers;
using Common.Windows.Utils;
using Xunit;

namespace Common.Tests
{
    public sealed class ShortcutManagerTests : IDisposable
    {
        private readonly TempDir dir = new TempDir();
        private readonly UninstallDataManager uninstallDataManager;
        private readonly ShortcutManager manager;

        public ShortcutManagerTests()
        {
            Directory.CreateDirectory(dir["desk"]);
            Directory.CreateDirectory(dir["lad"]);
            ApiStandIn.WritePng(dir["icon.png"], System.Drawing.Color.Red);
            uninstallDataManager = new UninstallDataManager(dir["lad/UninstallData.xml"]);
            // Both install and desktop paths lie in the temp folder; the install folder is never
            // created, since only the path is written into links.
            manager = new ShortcutManager(null, uninstallDataManager, new PlatformUtility(), dir["install"], dir["desk"],
                new ShortcutLinkCreatorFactory().GetShortcutLinkCreators());
        }

        public void Dispose()
        {
            dir.Dispose();
        }

        /// <summary>
        /// Opens the existing link for a display name; shortcuts are named "&lt;name&gt;.lnk" on
        /// the desktop.
        /// </summary>
        private IShortcutLink Link(string name) => new ShortcutLinkCreator().GetExistingShortcutLink(dir[$"desk/{name}.lnk"]);

        [Fact]
        public void UpdateRewritesAnExistingShortcut()
        {
            // The first call creates Game.lnk as an application shortcut.
            Assert.True(manager.UpdateShortcut("com.a", "Game", dir["icon.png"], "/store.json", "web", "UA-1"));

            // Same display name, so Game.lnk is rewritten as a Play Store shortcut; the asserts
            // below show only the second call's values remain.
            Assert.True(manager.UpdateShortcut("", "Game", dir["icon.png"], "/store.json", "web", "UA-1", shortcutType: ShortcutType.Playstore));

            var link = Link("Game");
            Assert.Equal(Path.Combine(dir["install"], "playstore", "playstore.exe"), link.TargetPath);
            Assert.Equal(Path.Combine(dir["install"], "playstore"), link.WorkingDirectory);
            // The JSON path and source are quoted and the analytics ID is not; the string begins
            // with a space.
            Assert.Equal(" --playstore-json=\"/store.json\" --source=\"web\" --google-analytics-id=UA-1", link.Arguments);
            Assert.Equal("Game", link.Description);
            Assert.Equal(dir["icon.png"], link.IconLocation);
            // Without updateUninstallData, neither call adds a record.
            Assert.Empty(uninstallDataManager.Read().Shortcuts);
        }

        [Fact]
        public void MissingIconStillGivesTheShortcut()
        {
            // The icon file does not exist and the three argument strings are empty; the link is
            // still made.
            Assert.True(manager.UpdateShortcut("com.a", "A", dir["missing.ico"], "", "", ""));

            // The missing path is stored as given.
            Assert.Equal(dir["missing.ico"], Link("A").IconLocation);
        }

        [Fact]
        public void UrlArgumentsKeepTheUrlInItsQuotes()
        {
            Assert.Equal("/c start \"\" \"http://x/?q=%22a%22\"", manager.GetArguments("", "http://x/?q=\"a\"", "", "", shortcutType: ShortcutType.Url));
        }

        [Fact]
        public void DeleteShortcutRemovesFileAppFolderAndRecord()
        {
            manager.UpdateShortcut("com.a", "A", dir["icon.png"], "", "", "", updateUninstallData: true);
            manager.UpdateShortcut("com.b", "B", dir["icon.png"], "", "", "", updateUninstallData: true);
            // The app folder for com.a; the test expects DeleteShortcut to remove it.
            Directory.CreateDirectory(dir["lad/com.a"]);

            manager.DeleteShortcut("com.a", shouldRemoveAppFolder: true);

            Assert.False(File.Exists(dir["desk/A.lnk"]));
            Assert.False(Directory.Exists(dir["lad/com.a"]));
            Assert.True(File.Exists(dir["desk/B.lnk"]));
            // Only B's record is left after deleting com.a.
            Assert.Equal(new[] { "com.b" }, uninstallDataManager.Read().Shortcuts.Select(s => s.AppId).ToArray());
        }

        [Fact]
        public void DeleteShortcutsRemovesOnlyThoseOfTheTypeAndState()
        {
            manager.UpdateShortcut("com.a", "A", dir["icon.png"], "", "", "", updateUninstallData: true);
            manager.UpdateShortcut("com.b", "B", dir["icon.png"], "", "", "", updateUninstallData: true);
            manager.UpdateShortcut("", "Play Store", dir["icon.png"], "", "", "", shortcutType: ShortcutType.Playstore, updateUninstallData: true);
            // Marks com.b as Disabled while keeping its path, so only A is still Installed.
            uninstallDataManager.AddOrUpdateAppId("com.b", dir["desk/B.lnk"], UninstallDataAppState.Disabled);
            Directory.CreateDirectory(dir["lad/com.a"]);

            // Only Application-type records in the Installed state match, so just A is deleted.
            manager.DeleteShortcuts(UninstallShortcutType.Application, UninstallDataAppState.Installed, shouldRemoveAppFolder: true);

            Assert.Equal(new[] { "B.lnk", "Play Store.lnk" }, Directory.GetFiles(dir["desk"]).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.False(Directory.Exists(dir["lad/com.a"]));
            // B (disabled) and Play Store (another type, empty AppId) keep their records in their
            // original order.
            Assert.Equal(new[] { "com.b", "" }, uninstallDataManager.Read().Shortcuts.Select(s => s.AppId).ToArray());
        }
    }
}
