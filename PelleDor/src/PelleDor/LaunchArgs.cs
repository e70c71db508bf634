/*
 * Holds the parsed command-line options. Every string defaults to empty rather than null, so an
 * option that is not given reads as "".
 */
namespace PelleDor
{
    internal class LaunchArgs
    {
        public string ApiUrl { get; set; } = string.Empty;
        public string AppId { get; set; } = string.Empty;
        public string AppIconUrl { get; set; } = string.Empty;
        public string AppName { get; set; } = string.Empty;
        public string DesktopPath { get; set; } = string.Empty;
        public string GoogleAnalyticsId { get; set; } = string.Empty;
        public string InstallPath { get; set; } = string.Empty;
        public string LocalAppDataPath { get; set; } = string.Empty;
        public string Parent { get; set; } = string.Empty;
        public string PlaystoreJsonFilePath { get; set; } = string.Empty;
        public string Source { get; set; } = string.Empty;

        /// <summary>
        /// Each flag stays false unless its switch appears; no option sets one back to false.
        /// </summary>
        public bool ShouldCreateAppShortcut { get; set; }
        public bool ShouldCreatePlaystoreShortcut { get; set; }
        public bool ShouldCreateRecommendedShortcuts { get; set; }
    }
}
