/*
 * Checks how CommonConfigurationManager loads and saves the user config. A missing file gives
 * defaults with all checked flags false. A saved flag comes back through a new manager even when
 * the folder had to be created. A malformed file throws unless the manager is built with false as
 * its third argument.
 */
using System;
using System.IO;
using Common.Managers;
using Xunit;

namespace Common.Tests
{
    public class JsonDataManagerTests
    {
        [Fact]
        public void MissingFileGivesDefaults()
        {
            var configuration = new CommonConfigurationManager("/no/such/userconfig.json").LoadFromFile();

            Assert.False(configuration.OptimizationInfoShown || configuration.ShowAdOnGameStart
                || configuration.DisableQuickLaunch || configuration.DisableLaunchFromWeb
                || configuration.CreatePlaystoreShortcutOnInstall);
        }

        [Fact]
        public void SavedFlagLoadsBack()
        {
            using (var dir = new TempDir())
            {
                // The new folder does not exist yet, so SaveToFile has to create it.
                var path = Path.Combine(dir.Path, "new folder", CommonConfigurationManager.ConfigFilename);
                var manager = new CommonConfigurationManager(path);
                var configuration = manager.LoadFromFile();
                configuration.CreatePlaystoreShortcutOnInstall = true;

                Assert.True(manager.SaveToFile(configuration));

                // A fresh manager reads the flag from the file, not from the first manager's
                // state.
                Assert.True(new CommonConfigurationManager(path).LoadFromFile().CreatePlaystoreShortcutOnInstall);
            }
        }

        [Fact]
        public void MalformedFileThrowsOnlyWhenAskedTo()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir["userconfig.json"], "{ not json");

                // xUnit's Assert.Throws wants exactly Exception, not a subclass, so a change to
                // the thrown type breaks this test.
                Assert.Throws<Exception>(() => new CommonConfigurationManager(dir["userconfig.json"]).LoadFromFile());
                // With false as the third argument, the same bad file yields defaults.
                Assert.False(new CommonConfigurationManager(dir["userconfig.json"], null, false).LoadFromFile().DisableQuickLaunch);
            }
        }
    }
}
