/*
 * Runs the programs the tests need. PelleDorProcess starts PelleDor.exe under mono with a chosen
 * MSI_PRODUCT_LIST and returns its exit code and standard output. ApiStandIn starts the python3
 * server script on a free local port and blocks until the port accepts connections. Its Dispose
 * kills the server, so every ApiStandIn has to be disposed to stop its process.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Common.Tests
{
    /// <summary>
    /// Runs PelleDor.exe, which the build puts beside Common.dll, as its users run it.
    /// </summary>
    public static class PelleDorProcess
    {
        /// <summary>
        /// Resolved from the test assembly's own folder.
        /// </summary>
        public static string ExePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelleDor.exe");

        /// <summary>
        /// productList names the installed products for the libmsi.so stand-in; null: none.
        /// </summary>
        public static (int ExitCode, string Output) Run(string args, string productList = null)
        {
            // The path is quoted for spaces; args go on unchanged.
            var startInfo = new ProcessStartInfo("mono", $"\"{ExePath}\" {args}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // Always set, and empty for null, so the child never inherits an MSI_PRODUCT_LIST from
            // the test process.
            startInfo.EnvironmentVariables["MSI_PRODUCT_LIST"] = productList ?? string.Empty;
            using (var process = Process.Start(startInfo))
            {
                // Reads all output before WaitForExit, so a full pipe cannot block the child while
                // the parent waits.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }
    }

    /// <summary>
    /// The Playstore API stand-in of stubs/playstore-api, on a free port, serving the data file and
    /// the files beside it.
    /// </summary>
    public sealed class ApiStandIn : IDisposable
    {
        private readonly Process process;

        public ApiStandIn(string dataFile)
        {
            Port = FreePort();
            // Climbs four folders from the output folder to reach stubs/playstore-api/server.py.
            var server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "playstore-api", "server.py");
            process = Process.Start(new ProcessStartInfo("python3", $"\"{server}\" {Port} \"{dataFile}\"") { UseShellExecute = false });
            // Tries to connect every 100 ms. Once 100 tries have failed, the filter no longer
            // matches and the SocketException escapes after about 10 seconds.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    // The first connection that succeeds is closed at once and ends the
                    // constructor.
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        return;
                    }
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public int Port { get; }

        public string Url => $"http://127.0.0.1:{Port}";

        /// <summary>
        /// Port 0 lets the system choose a free port; the listener is stopped so the caller can use
        /// the number. PelleDorTests also uses one as an address with no server behind it.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Writes a 16 by 16 PNG filled with a single colour.
        /// </summary>
        public static void WritePng(string path, Color color)
        {
            using (var bitmap = new Bitmap(16, 16))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(color);
                }

                bitmap.Save(path, ImageFormat.Png);
            }
        }

        public void Dispose()
        {
            // Waits for the process to exit after the kill, before releasing it.
            process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
