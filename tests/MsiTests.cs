/*
 * Tests MsiHelper.GetMsiUrl against the HTTP server that ApiStandIn starts, and MsiInterop's
 * product lookups against a product list file named by MSI_PRODUCT_LIST. The update tests serve
 * JSON files from a TempDir. They check the parsed URLs and version, the fallback version when the
 * version cannot be read, and null for an HTML answer or a missing file. The product test writes
 * three products and checks that names match whole and case-sensitively.
 */
using System;
using System.IO;
using Downloader.Helpers;
using Xunit;

namespace Common.Tests
{
    public class MsiTests
    {
        [Fact]
        public void UpdateDataIsReadFromTheUpdateJson()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir["update.json"], "{\"downloadUrl\": \"http://x/a.msi\", \"downloadUrlx86\": \"http://x/b.msi\", \"downloadUrlX64AndroidX64\": \"http://x/c.msi\", \"version\": \"3.1.4\"}");
                File.WriteAllText(dir["old.json"], "{\"downloadUrl\": \"http://x/a.msi\", \"version\": \"latest\"}");
                // none.json is never written; only the other files in the same folder are
                // requested.
                using (var server = new ApiStandIn(dir["none.json"]))
                {
                    var updateData = MsiHelper.GetMsiUrl($"{server.Url}/update.json", true);

                    Assert.Equal(("http://x/a.msi", "http://x/b.msi", "http://x/c.msi", new Version(3, 1, 4)),
                        (updateData.DownloadUrl, updateData.DownloadUrlx86, updateData.DownloadUrlX64AndroidX64, updateData.Version));
                    // latest is not a version number, so the result falls back to
                    // MsiHelper.VersionZero.
                    Assert.Equal(MsiHelper.VersionZero, MsiHelper.GetMsiUrl($"{server.Url}/old.json", true).Version);
                }
            }
        }

        [Fact]
        public void BadAnswerGivesNullWithoutAMessageInQuietMode()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir["update.json"], "<html>");
                // Quiet mode keeps a failure from opening a dialog. The finally resets it because
                // SilentMessageBox.Instance is shared by all tests.
                SilentMessageBox.Instance.IsQuietMode = true;
                try
                {
                    using (var server = new ApiStandIn(dir["none.json"]))
                    {
                        Assert.Null(MsiHelper.GetMsiUrl($"{server.Url}/update.json", true));
                        // A file the server does not have also gives null.
                        Assert.Null(MsiHelper.GetMsiUrl($"{server.Url}/missing.json", true));
                    }
                }
                finally
                {
                    SilentMessageBox.Instance.IsQuietMode = false;
                }
            }
        }

        [Fact]
        public void InstalledProductsAreFoundByExactName()
        {
            using (var dir = new TempDir())
            {
                // Each line is a product code, a name and a version. ElranexGame appears twice,
                // and Other Game is one name with a space.
                File.WriteAllText(dir["products.txt"], "{00000000-0000-0000-0000-000000000001} Other Game 9.9\n"
                    + "{00000000-0000-0000-0000-000000000002} ElranexGame 2.5.0\n"
                    + "{00000000-0000-0000-0000-000000000003} ElranexGame 1.0\n");
                // Set on the test process itself; the finally clears it so later tests do not see
                // the list.
                Environment.SetEnvironmentVariable("MSI_PRODUCT_LIST", dir["products.txt"]);
                try
                {
                    // Both matching codes come back in file order.
                    Assert.Equal(new[] { "{00000000-0000-0000-0000-000000000002}", "{00000000-0000-0000-0000-000000000003}" },
                        MsiInterop.GetProductCode("ElranexGame"));
                    // 2.5.0 is both the first match and the higher version, so this test does not
                    // say which rule picks it.
                    Assert.Equal("2.5.0", MsiInterop.GetProductVersion("ElranexGame"));
                    // Lowercase finds nothing, so the name match is case-sensitive.
                    Assert.Empty(MsiInterop.GetProductCode("elranexgame"));
                    // Other does not match the product Other Game, so a partial name gives an
                    // empty version.
                    Assert.Equal(string.Empty, MsiInterop.GetProductVersion("Other"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("MSI_PRODUCT_LIST", null);
                }
            }
        }
    }
}
