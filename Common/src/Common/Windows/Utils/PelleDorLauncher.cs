/*
 * Builds a command line for the external PelleDor.exe tool and runs it through the shared launcher
 * base, returning what the tool writes as a string. The caller fills a PelleDorLaunchArgs and
 * passes it to the constructor. Each GetOutputString call turns those settings into quoted
 * --name="value" options and hands them to RunUtil. The three nested shortcut classes are optional
 * groups: each one that is set adds its own flag and values to the command line.
 */
using Common.Utils;
using System;
using System.Reflection;
using System.Text;

namespace Common.Windows.Utils
{
    public class PelleDorLauncher : UtilLauncherBase
    {
        public class PelleDorLaunchArgs
        {
            public string InstallPath { get; set; }
            public string DesktopPath { get; set; }
            public string LocalAppDataPath { get; set; }
            public string PlaystoreJsonFilePath { get; set; }
            public string GoogleAnalyticsId { get; set; }
            public AppShortcutArgs AppShortcutArgs { get; set; }
            public PlaystoreShortcutArgs PlaystoreShortcutArgs { get; set; }
            public RecommendedShortcutsArgs RecommendedShortcutsArgs { get; set; }

            public string GetArgsString()
            {
                // InstallPath, DesktopPath and LocalAppDataPath must not be null, because TrimEnd
                // is called on them. A trailing separator is trimmed because a backslash just
                // before the closing quote would escape that quote when Windows parses the command
                // line, so C:\App\ is passed as --install-path="C:\App". The analytics option is
                // left out when its value is null or empty.
                string argsString = $" --install-path=\"{InstallPath.TrimEnd(System.IO.Path.DirectorySeparatorChar)}\"" +
                    $" --desktop-path=\"{DesktopPath.TrimEnd(System.IO.Path.DirectorySeparatorChar)}\"" +
                    $" --local-app-data-path=\"{LocalAppDataPath.TrimEnd(System.IO.Path.DirectorySeparatorChar)}\"" +
                    $" --parent=\"{Assembly.GetExecutingAssembly().Location}\"" +
                    $" --playstore-json-file-path=\"{PlaystoreJsonFilePath}\"" +
                    $"{(!string.IsNullOrEmpty(GoogleAnalyticsId) ? $" --google-analytics-id=\"{EscapeQuotes(GoogleAnalyticsId)}\"" : string.Empty)}";

                if (this.AppShortcutArgs != null)
                {
                    argsString += $" --create-app-shortcut" +
                        $" --app-id=\"{EscapeQuotes(this.AppShortcutArgs.AppId)}\"" +
                        $" --app-name=\"{EscapeQuotes(this.AppShortcutArgs.AppName)}\"" +
                        $" --app-icon-url=\"{EscapeQuotes(this.AppShortcutArgs.AppIconUrl)}\"";
                }

                // Both shortcut kinds share one --api-url and one --source. When both are set, the
                // Playstore values take precedence through ??, and each kind still adds its own
                // create flag.
                if (this.PlaystoreShortcutArgs != null || this.RecommendedShortcutsArgs != null)
                {
                    string apiUrl = this.PlaystoreShortcutArgs?.ApiUrl ?? this.RecommendedShortcutsArgs.ApiUrl;
                    string source = this.PlaystoreShortcutArgs?.Source ?? this.RecommendedShortcutsArgs.Source;

                    argsString += (this.PlaystoreShortcutArgs != null ? " --create-playstore-shortcut" : string.Empty) +
                        (this.RecommendedShortcutsArgs != null ? " --create-recommended-shortcuts" : string.Empty) +
                        $" --api-url=\"{EscapeQuotes(apiUrl)}\"" +
                        $" --source=\"{EscapeQuotes(source)}\"";
                }

                return argsString;
            }

            /// <summary>
            /// Puts a backslash before each double quote so the value stays inside its quoted
            /// argument; for example, a"b becomes a\"b. A null value stays null and becomes empty
            /// text inside the interpolated string.
            /// </summary>
            private static string EscapeQuotes(string value)
            {
                return value?.Replace("\"", "\\\"");
            }
        }

        /// <summary>
        /// Holds the caller's object, not a copy, so changes made after construction appear in the
        /// next GetOutputString call.
        /// </summary>
        private readonly PelleDorLaunchArgs launchArgs;

        protected override Encoding OutputEncoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// launchArgs is not checked here, so a null value fails only when GetOutputString runs.
        /// </summary>
        public PelleDorLauncher(PelleDorLaunchArgs launchArgs) : base("PelleDor.exe", 5000)
        {
            this.launchArgs = launchArgs;
        }

        /// <summary>
        /// The argument string is rebuilt on every call.
        /// </summary>
        public override string GetOutputString()
        {
            return this.RunUtil(this.launchArgs.GetArgsString());
        }

        public class AppShortcutArgs
        {
            public string AppId { get; set; }
            public string AppName { get; set; }
            public string AppIconUrl { get; set; }
        }

        public class PlaystoreShortcutArgs
        {
            public string ApiUrl { get; set; }
            public string Source { get; set; }
        }

        public class RecommendedShortcutsArgs
        {
            public string ApiUrl { get; set; }
            public string Source { get; set; }
        }
    }
}
