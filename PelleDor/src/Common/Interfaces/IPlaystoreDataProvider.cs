/*
 * Supplies Playstore data, plus the title of the emulator window and the local path of its icon.
 */
using Common.Objects;

namespace Common.Interfaces
{
    public interface IPlaystoreDataProvider
    {
        PlayStoreData GetPlaystoreData();

        string GetEmulatorWindowTitle();
        string GeEmulatorWindowLocalIconPath();
    }
}
