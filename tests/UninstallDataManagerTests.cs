/*
 * Tests UninstallDataManager's XML record of taskbar URL, exe names and shortcuts, and the helpers
 * that edit it. Read and Write go to disk; AddFileIfNotExist and SetShortcutUrl change only the
 * UninstallData object passed in, so those tests give a path that is never touched. A missing or
 * truncated file reads as an empty record rather than throwing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Managers;
using Common.Objects;
using Xunit;

namespace Common.Tests
{
    public class UninstallDataManagerTests
    {
        [Fact]
        public void WrittenDataReadsBack()
        {
            using (var dir = new TempDir())
            {
                // No file exists yet, so Read gives an empty record to fill.
                var manager = new UninstallDataManager(dir["UninstallData.xml"]);
                var data = manager.Read();
                data.TaskbarUrl = "http://example.com/";
                data.ExeNames.Add("Game.exe");
                data.Shortcuts.Add(new Shortcut { AppId = "com.a", FilePath = "/desk/A.lnk", Type = UninstallShortcutType.Communicator, State = UninstallDataAppState.Disabled });

                // Write reports success with true.
                Assert.True(manager.Write(data));
                // A second manager on the same path shows the data came from the file, not from
                // memory.
                var read = new UninstallDataManager(dir["UninstallData.xml"]).Read();

                Assert.Equal("http://example.com/", read.TaskbarUrl);
                Assert.Equal(new[] { "Game.exe" }, read.ExeNames);
                var shortcut = Assert.Single(read.Shortcuts);
                Assert.Equal(("com.a", "/desk/A.lnk", UninstallShortcutType.Application, UninstallDataAppState.Disabled),
                    (shortcut.AppId, shortcut.FilePath, shortcut.Type, shortcut.State));
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<UninstallData><Shortcuts>")]
        public void MissingOrMalformedFileReadsAsEmptyRecord(string content)
        {
            using (var dir = new TempDir())
            {
                if (content != null)
                {
                    File.WriteAllText(dir["UninstallData.xml"], content);
                }

                var data = new UninstallDataManager(dir["UninstallData.xml"]).Read();

                // TaskbarUrl comes back as an empty string, not null.
                Assert.Equal(string.Empty, data.TaskbarUrl);
                Assert.Empty(data.ExeNames);
                Assert.Empty(data.Shortcuts);
            }
        }

        [Fact]
        public void ShorterDataOverwritesLongerFileWhole()
        {
            using (var dir = new TempDir())
            {
                var manager = new UninstallDataManager(dir["UninstallData.xml"]);
                var data = manager.Read();
                // Fifty names make the first file longer than the second.
                data.ExeNames.AddRange(Enumerable.Range(0, 50).Select(i => $"Game{i}.exe"));
                manager.Write(data);

                // Writing an empty record after a longer one must replace the whole file; leftover
                // bytes from the longer file would make it unreadable or keep old names.
                manager.Write(new UninstallData());

                Assert.Empty(manager.Read().ExeNames);
            }
        }

        [Fact]
        public void AddFileSkipsSamePathAndTypesByAppId()
        {
            // These calls only edit the object passed in, so the file path is never opened.
            var manager = new UninstallDataManager("unused");
            var data = new UninstallData();

            // With no app ID the record is typed Playstore.
            manager.AddFileIfNotExist(data, "/desk/Play Store.lnk");
            // Same path apart from case, so nothing is added even though an app ID is given.
            manager.AddFileIfNotExist(data, "/DESK/play store.lnk", "com.a");
            // A new path with an app ID is added as an Application record.
            manager.AddFileIfNotExist(data, "/desk/A.lnk", "com.a");

            Assert.Equal(new[] { UninstallShortcutType.Playstore, UninstallShortcutType.Application },
                data.Shortcuts.Select(s => s.Type).ToArray());
        }

        [Fact]
        public void SetShortcutUrlOnlyFillsAnEmptyUrlUnlessOverwriting()
        {
            var manager = new UninstallDataManager("unused");
            var data = new UninstallData();

            // IfNotExist sets the URL only while TaskbarUrl is empty: "first" is kept and "second"
            // ignored.
            manager.SetShortcutUrl(data, "first", UninstallDataManager.SetRule.IfNotExist);
            manager.SetShortcutUrl(data, "second", UninstallDataManager.SetRule.IfNotExist);
            Assert.Equal("first", data.TaskbarUrl);

            manager.SetShortcutUrl(data, "third", UninstallDataManager.SetRule.Overwrite);
            Assert.Equal("third", data.TaskbarUrl);
        }

        [Fact]
        public void AddOrUpdateAppIdUpdatesPathAndStateButKeepsType()
        {
            using (var dir = new TempDir())
            {
                var manager = new UninstallDataManager(dir["UninstallData.xml"]);
                var data = manager.Read();
                data.Shortcuts.Add(new Shortcut { AppId = "com.a", FilePath = "/old.lnk", Type = UninstallShortcutType.Playstore });
                manager.Write(data);

                // App IDs match ignoring case, so "COM.A" updates the com.a record's path and
                // state but leaves its Playstore type.
                manager.AddOrUpdateAppId("COM.A", "/new.lnk", UninstallDataAppState.Disabled);
                // An unknown ID is appended with type Application and state Installed when no
                // state is passed.
                manager.AddOrUpdateAppId("com.b", "/b.lnk");

                var shortcuts = manager.Read().Shortcuts;
                Assert.Equal(2, shortcuts.Count);
                Assert.Equal(("/new.lnk", UninstallDataAppState.Disabled, UninstallShortcutType.Playstore),
                    (shortcuts[0].FilePath, shortcuts[0].State, shortcuts[0].Type));
                Assert.Equal(("com.b", UninstallShortcutType.Application, UninstallDataAppState.Installed),
                    (shortcuts[1].AppId, shortcuts[1].Type, shortcuts[1].State));
            }
        }

        [Fact]
        public void ChangeAppsStateChangesAppShortcutsOnly()
        {
            using (var dir = new TempDir())
            {
                var manager = new UninstallDataManager(dir["UninstallData.xml"]);
                var data = manager.Read();
                data.Shortcuts.Add(new Shortcut { AppId = "com.a", Type = UninstallShortcutType.Communicator, State = UninstallDataAppState.Installed });
                data.Shortcuts.Add(new Shortcut { AppId = "com.b", Type = UninstallShortcutType.Playstore, State = UninstallDataAppState.Installed });
                manager.Write(data);

                // Both IDs get Disabled, but only the Communicator record changes; the Playstore
                // record keeps Installed.
                manager.ChangeAppsState(new Dictionary<string, UninstallDataAppState>
                {
                    ["com.a"] = UninstallDataAppState.Disabled,
                    ["com.b"] = UninstallDataAppState.Disabled
                });

                Assert.Equal(new[] { UninstallDataAppState.Disabled, UninstallDataAppState.Installed },
                    manager.Read().Shortcuts.Select(s => s.State).ToArray());
            }
        }
    }
}
