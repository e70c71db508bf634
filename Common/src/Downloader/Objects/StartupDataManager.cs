using System.IO;

namespace Downloader.Objects
{
    public static class StartupDataManager
    {
        /// <summary>
        /// The game's own folder under the local application data folder, created when missing.
        /// </summary>
        public static string GetLocalAppDataWithGameNamePath(StartupData startupData)
        {
            return Directory.CreateDirectory(Path.Combine(startupData.LocalAppDataPath, startupData.GameName)).FullName;
        }
    }
}
