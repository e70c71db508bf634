/*
 * A plain settable holder of start-up values; StartupDataManager combines its LocalAppDataPath and
 * GameName to build the game's own folder.
 */
namespace Downloader.Objects
{
    /// <summary>
    /// Paths and modes that the downloader starts with.
    /// </summary>
    public class StartupData
    {
        public string InstallPath { get; set; }
        public string DesktopUserPath { get; set; }
        public string LocalAppDataPath { get; set; }
        public string PlaystoreJsonFilePath { get; set; }
        public string GameStoreUrl { get; set; }
        public string GameName { get; set; }
        public bool IsQuietMode { get; set; }
        public bool ShouldInstallPlaystore { get; set; }
        /// <summary>
        /// Left unset, this is AppLauncher, the enum's first value.
        /// </summary>
        public LaunchAppMode LaunchAppMode { get; set; }
        /// <summary>
        /// Null unless assigned.
        /// </summary>
        public CommonAppData CommonAppData { get; set; }
    }
}
