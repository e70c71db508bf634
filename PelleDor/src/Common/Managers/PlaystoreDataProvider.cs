/*
 * Serves Playstore display data, either read from a JSON file in the constructor or passed in
 * directly, and derives the emulator window title and local icon path from it. A null or empty
 * file path leaves the data null. GetPlaystoreData then returns null, and the title and icon
 * getters return empty strings.
 */
using System.IO;
using Common.Interfaces;
using Common.Objects;
using Newtonsoft.Json;

namespace Common.Managers
{
    public class PlaystoreDataProvider : IPlaystoreDataProvider
    {
        private readonly string localAppDataPath;
        private readonly PlayStoreData playstoreData;

        public PlaystoreDataProvider(string localAppDataPath, string localPlaystoreJsonPath)
        {
            this.localAppDataPath = localAppDataPath;
            // The file is read once, here, so a missing file or invalid JSON throws from the
            // constructor.
            playstoreData = ReadPlaystoreJsonFromFile(localPlaystoreJsonPath);
        }

        public PlaystoreDataProvider(string localAppDataPath, PlayStoreData playstoreData)
        {
            this.localAppDataPath = localAppDataPath;
            this.playstoreData = playstoreData;
        }

        public PlayStoreData GetPlaystoreData()
        {
            return playstoreData;
        }

        public string GetEmulatorWindowTitle()
        {
            return playstoreData?.Caption ?? string.Empty;
        }

        public string GeEmulatorWindowLocalIconPath()
        {
            if (string.IsNullOrEmpty(localAppDataPath) || string.IsNullOrEmpty(playstoreData?.IconUrl))
                return string.Empty;

            // Only the last segment of IconUrl is used. For example, a URL ending in /img/icon.png
            // gives icon.png under localAppDataPath.
            return Path.Combine(localAppDataPath, Path.GetFileName(playstoreData.IconUrl));
        }

        private PlayStoreData ReadPlaystoreJsonFromFile(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                return null;

            return JsonConvert.DeserializeObject<PlayStoreData>(File.ReadAllText(filename));
        }
    }
}
