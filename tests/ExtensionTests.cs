/*
 * Pins down the string, list, size, version, enum, stream and temp path extension methods with
 * small fixed inputs. The expected values are the rules that any change to these methods has to
 * keep.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Extensions;
using Common.Objects;
using Downloader;
using Xunit;

namespace Common.Tests
{
    public class ExtensionTests
    {
        [Fact]
        public void StringRules()
        {
            // Null and empty strings are skipped and the first non-empty one wins. If none is
            // non-empty, the result is string.Empty and not null.
            Assert.Equal("b", StringExtensions.Coalesce(null, "", "b", "c"));
            Assert.Equal(string.Empty, StringExtensions.Coalesce(null, ""));
            // Template detection ignores case: {APPID} here and {AppId} below both count.
            Assert.True("http://x/?id={APPID}".IsUrlContainAppIdTemplate());
            // The slash is turned into a space, so a/b becomes a b.
            Assert.Equal("a b", "a/b".NormalizePath());
            Assert.True(new List<string> { "http://a", "http://b/{AppId}" }.ContainsUrlWithAppIdTemplate());
        }

        [Fact]
        public void ListRules()
        {
            // A null list counts as empty and passes; a non-empty list needs a match.
            Assert.True(((List<int>)null).EmptyOrContains(i => i == 1));
            Assert.False(new List<int> { 2 }.EmptyOrContains(i => i == 1));
            Assert.True(new List<int>().IsEmpty());
        }

        [Fact]
        public void ReadableSizesAndVersions()
        {
            // The sign is dropped and the steps are 1024: 1536/1024 = 1.5 KB, 1048576 = 1 MB, and
            // 2415919104 / 1073741824 = 2.25 GB.
            Assert.Equal(new[] { "512 BYTES", "1.5 KB", "1 MB", "2.25 GB" },
                new[] { -512L, 1536L, 1048576L, 2415919104L }.Select(b => b.BytesToReadableSizeString()).ToArray());
            // Version(1, 2) has no build or revision, so ToString would give 1.2; ToStringSafe
            // fills in zeros.
            Assert.Equal("1.2.0.0", new System.Version(1, 2).ToStringSafe());
        }

        [Fact]
        public void DescriptionsAndObbFileNames()
        {
            Assert.Equal("Application JSON", DownloadType.ApplicationJson.GetDescription());
            Assert.Equal("Other", BrowserBrand.Other.GetDescription());
            // The name is built as ObbType.VersionCode.package.obb, and GetObbFileType reads the
            // leading main back out of it.
            var filename = new AdditionalFile { ObbType = "main", VersionCode = 12 }.GetFilename("a.b");
            Assert.Equal(("main.12.a.b.obb", "main"), (filename, filename.GetObbFileType()));
        }

        [Fact]
        public void StreamReadToEndReadsAllFromTheStartAndKeepsThePosition()
        {
            // 4097 bytes, just past 4096; the byte cast makes the values run 0 to 255 and start
            // again.
            var data = Enumerable.Range(0, 4097).Select(i => (byte)i).ToArray();
            // Starting at position 100 shows that ReadToEnd reads from the start and then puts the
            // position back.
            var stream = new MemoryStream(data) { Position = 100 };

            Assert.Equal(data, stream.ReadToEnd());
            Assert.Equal(100, stream.Position);

            var copy = new MemoryStream();
            // Called as a static method because copy.CopyTo would bind to Stream's own instance
            // method, which C# prefers over an extension method.
            StreamExtensions.CopyTo(new MemoryStream(data), copy);
            Assert.Equal(data, copy.ToArray());
        }

        [Fact]
        public void TempDirectoryIsNewEachTime()
        {
            // Each call gives a new folder that already exists. Directory.Delete without recursion
            // works only because both folders are empty.
            var first = PathExtensions.GetTempDirectoryPath();
            var second = PathExtensions.GetTempDirectoryPath();

            Assert.NotEqual(first, second);
            Assert.True(Directory.Exists(first) && Directory.Exists(second));
            Directory.Delete(first);
            Directory.Delete(second);
        }
    }
}
