using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Common.Interfaces;
using log4net;

namespace Common.Utils
{
    /// <summary>
    /// Runs a helper program that lies beside this library and reads what it prints.
    /// </summary>
    public abstract class UtilLauncherBase : IUtilLauncher
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string utilName;
        private readonly int timeoutMs;

        protected UtilLauncherBase(string utilName, int timeoutMs)
        {
            this.utilName = utilName;
            this.timeoutMs = timeoutMs;
        }

        protected virtual Encoding OutputEncoding => Encoding.Default;

        public abstract string GetOutputString();

        /// <summary>
        /// Returns the standard output of the helper, or an empty string when it does not end
        /// within the timeout.
        /// </summary>
        protected string RunUtil(string args)
        {
            var utilPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), utilName);
            log.Info($"Run '{utilPath}' with args '{args}'.");

            var startInfo = new ProcessStartInfo(utilPath, args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = OutputEncoding
            };

            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(timeoutMs))
                {
                    log.Warn($"'{utilName}' didn't exit in {timeoutMs} ms.");
                    return string.Empty;
                }

                log.Info($"'{utilName}' exited with code {process.ExitCode}.");
                return output.Result;
            }
        }
    }
}
