/*
 * Tests the thin wrappers over .NET networking, file watching and PNG-to-icon conversion against
 * real files and a local ApiStandIn server. ApiStandIn is given a JSON path that is never written;
 * the files it serves are written into the same temporary folder. Each wrapper is made through its
 * factory, the same way the program gets them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Net;
using System.Threading;
using Common.Managers;
using Xunit;

namespace Common.Tests
{
    public class WrapperTests
    {
        [Fact]
        public void HttpResponseOfAnErrorStatusIsReturnedNotThrown()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir["a.txt"], "content");
                using (var server = new ApiStandIn(dir["none.json"]))
                {
                    var factory = new HttpWebRequestFactory();
                    // A served file gives a success status and its body.
                    using (var response = factory.WebRequestCreate($"{server.Url}/a.txt").GetResponse())
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        Assert.True(response.IsSuccessStatusCode);
                        Assert.Equal("content", reader.ReadToEnd());
                    }

                    // A 404 comes back as a response with StatusCode NotFound instead of an
                    // exception, so it must be disposed like any other.
                    using (var response = factory.WebRequestCreate($"{server.Url}/missing.txt").GetResponse())
                    {
                        Assert.Equal((HttpStatusCode.NotFound, false), (response.StatusCode, response.IsSuccessStatusCode));
                    }
                }
            }
        }

        [Fact]
        public void WebClientDownloadsDataAndFiles()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir["a.txt"], "content");
                using (var server = new ApiStandIn(dir["none.json"]))
                using (var client = new WebClientFactory().CreateWebClient())
                {
                    // DownloadData returns the raw bytes, here ASCII text.
                    Assert.Equal("content", System.Text.Encoding.ASCII.GetString(client.DownloadData($"{server.Url}/a.txt")));
                    client.DownloadFile($"{server.Url}/a.txt", dir["b.txt"]);
                    Assert.Equal("content", File.ReadAllText(dir["b.txt"]));
                }
            }
        }

        [Fact]
        public void WatcherOfAFileWatchesItsFolderForThatFile()
        {
            using (var dir = new TempDir())
            {
                File.WriteAllText(dir["watched.txt"], "1");
                // Given a file path, the watcher watches that file's folder, filtered to its name.
                using (var watcher = new FileSystemWatcherFactory().CreateFileSystemWatcher(dir["watched.txt"]))
                using (var changed = new ManualResetEventSlim())
                {
                    Assert.Equal((dir.Path, "watched.txt"), (watcher.WrappedObject.Path, watcher.Filter));
                    watcher.Changed += (s, e) => changed.Set();
                    // Events are raised only after this is set, so it must come before the write.
                    watcher.EnableRaisingEvents = true;

                    File.WriteAllText(dir["watched.txt"], "2");

                    // Waits up to ten seconds for the Changed event.
                    Assert.True(changed.Wait(10000));
                }
            }
        }

        [Fact]
        public void PngBecomesAnIconAndOtherDataIsRefused()
        {
            using (var dir = new TempDir())
            {
                ApiStandIn.WritePng(dir["a.png"], Color.Red);
                var converter = new PngIconConverterWrap();
                using (var input = File.OpenRead(dir["a.png"]))
                using (var output = File.Create(dir["a.ico"]))
                {
                    // ConvertToIcon returns true on success; the streams are closed before the
                    // icon file is read back.
                    Assert.True(converter.ConvertToIcon(input, output));
                }

                var png = File.ReadAllBytes(dir["a.png"]);
                var ico = File.ReadAllBytes(dir["a.ico"]);
                // ICONDIR of one icon, then its entry: 16x16, 32 bits, the PNG's size and offset 22.
                Assert.Equal(new byte[] { 0, 0, 1, 0, 1, 0, 16, 16, 0, 0, 1, 0, 32, 0 }, ico.Take(14).ToArray());
                // The entry's size field equals the PNG length and its data offset is 22, just
                // past the 6-byte header and one 16-byte entry.
                Assert.Equal((png.Length, 22), (BitConverter.ToInt32(ico, 14), BitConverter.ToInt32(ico, 18)));
                // The PNG bytes are copied unchanged after the header.
                Assert.Equal(png, ico.Skip(22).ToArray());

                // A buffer that is not a PNG is refused with false rather than an exception.
                Assert.False(converter.ConvertToIcon(new MemoryStream(new byte[100]), new MemoryStream()));
            }
        }
    }
}
