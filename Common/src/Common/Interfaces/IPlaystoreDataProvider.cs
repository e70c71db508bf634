using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// The Playstore data provider interface.
    /// </summary>
    public interface IPlaystoreDataProvider
    {
        /// <summary>
        /// Gets the playstore data.
        /// </summary>
        /// <returns>The playstore data.</returns>
        PlayStoreData GetPlaystoreData();

        /// <summary>
        /// Gets the emulator window title.
        /// </summary>
        /// <returns>The emulator window title.</returns>
        string GetEmulatorWindowTitle();

        /// <summary>
        /// Gets local path to the emulator window icon.
        /// </summary>
        /// <returns>The emulator window icon path.</returns>
        string GeEmulatorWindowLocalIconPath();
    }
}
