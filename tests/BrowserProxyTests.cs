/*
 * Tests the browser proxies and PlaystoreDataProvider, each inside its own TempDir. The first test
 * swaps in a shell script for the browser, then checks that the URL, query string included,
 * reaches it unchanged. The second builds Chrome extension folders under a fake user profile and
 * checks the extension queries before and after. The third reads a playstore.json and checks the
 * data, window title and local icon path derived from it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Common.BrowserProxy;
using Common.Managers;
using Common.Objects;
using Playstore.Interfaces;
using Xunit;

namespace Common.Tests
{
    public class BrowserProxyTests
    {
        /// <summary>
        /// Product settings of a test, with only the user profile folder.
        /// </summary>
        private class ProductSettings : IProductSettings
        {
            public string UserProfilePath { get; set; }
            public string AppGuid => null;
            public string Platform => null;
            public string PlayStoreFilename => null;
            public string ProductName => null;
            public string ProductVersion => null;
            public string InstallPath => null;
            public string LocalAppDataPath => null;
            public string DesktopPath => null;
            public string TaskbarPath => null;
            public string UninstallDataFilePath => null;
            public string CommunicatorPath => null;
            public string PlaystorePath => null;
            public string PlaystoreJsonFilePath => null;
            public string PlaystoreJsonUrl => null;
        }

        [Fact]
        public void OpenUrlStartsTheBrowserWithTheUrl()
        {
            using (var dir = new TempDir())
            {
                // The quoted "$1" keeps the whole URL as one word. echo appends the newline that
                // the assertion below expects.
                File.WriteAllText(dir["browser"], $"#!/bin/sh\necho \"$1\" > \"{dir["opened.txt"]}\"\n");
                // A file written by File.WriteAllText is not executable. WaitForExit makes sure
                // the mode is set before OpenUrl starts the script.
                System.Diagnostics.Process.Start("chmod", $"+x \"{dir["browser"]}\"").WaitForExit();

                // The & in the query checks that the URL is passed as one argument and not split.
                new MozillaFirefoxBrowserProxy(BrowserBrand.Firefox, dir["browser"]).OpenUrl("https://example.com/?a=1&b=2");

                // The browser runs on its own, so this polls up to 100 times at 100 ms, about 10
                // seconds, for the output file.
                for (var tries = 0; tries < 100 && !File.Exists(dir["opened.txt"]); tries++)
                {
                    Thread.Sleep(100);
                }

                // The shell creates the file as it opens the redirect, before echo writes, so this
                // gives the write time to finish.
                Thread.Sleep(100);
                Assert.Equal("https://example.com/?a=1&b=2\n", File.ReadAllText(dir["opened.txt"]));
            }
        }

        [Fact]
        public void ChromeExtensionsAreTheFoldersOfTheDefaultProfile()
        {
            using (var dir = new TempDir())
            {
                var chrome = new GoogleChromeBrowserProxy(BrowserBrand.Chrome, "chrome", new ProductSettings { UserProfilePath = dir.Path });
                // With no Extensions folder yet, the result is an empty list rather than an error.
                Assert.Empty(chrome.GetInstalledExtensions());

                // Under the profile folder, each subfolder of AppData/Local/Google/Chrome/User
                // Data/Default/Extensions counts as one installed extension id. CreateDirectory
                // builds the whole chain.
                Directory.CreateDirectory(dir["AppData/Local/Google/Chrome/User Data/Default/Extensions/abc"]);
                Directory.CreateDirectory(dir["AppData/Local/Google/Chrome/User Data/Default/Extensions/def"]);

                // Sorted because the order of the folder listing is not fixed.
                Assert.Equal(new[] { "abc", "def" }, chrome.GetInstalledExtensions().OrderBy(id => id).ToArray());
                Assert.True(chrome.IsExtensionInstalled("def"));
                // One match out of the list is enough. An empty list gives false, because no id is
                // there to match.
                Assert.True(chrome.IsAnyOfExtensionsInstalled(new List<string> { "xyz", "abc" }));
                Assert.False(chrome.IsAnyOfExtensionsInstalled(new List<string>()));
            }
        }

        [Fact]
        public void PlaystoreDataIsReadFromThePlaystoreJson()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir["playstore.json"], "{\"Caption\": \"Store\", \"IconUrl\": \"http://x/icons/store.png\", \"SourceUrl\": \"web\"}");

                var provider = new PlaystoreDataProvider("/lad", dir["playstore.json"]);

                Assert.Equal("web", provider.GetPlaystoreData().SourceUrl);
                Assert.Equal("Store", provider.GetEmulatorWindowTitle());
                Assert.Equal("/lad/store.png", provider.GeEmulatorWindowLocalIconPath());
                // The cast picks the constructor that takes PlayStoreData. With null data, the
                // icon path is an empty string instead of an exception.
                Assert.Equal(string.Empty, new PlaystoreDataProvider("/lad", (PlayStoreData)null).GeEmulatorWindowLocalIconPath());
            }
        }
    }
}
