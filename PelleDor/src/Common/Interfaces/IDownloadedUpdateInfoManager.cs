/*
 * Adds to the JSON load and save contract for DownloadedUpdateInfo a lookup of a downloaded MSI by
 * source URL, version and size, plus reset and update of the stored state.
 */
using Common.Objects;

namespace Common.Interfaces
{
    public interface IDownloadedUpdateInfoManager : IJsonDataManager<DownloadedUpdateInfo>
    {
        bool TryGetDownloadedMsiFilePath(string msiSourceUrl, string msiVersion, long msiSize,
            out string downloadedMsiFilePath);

        void ResetUpdateInfo();

        /// <summary>
        /// Both parameters are nullable and default to null, so a call can supply either one alone.
        /// </summary>
        void SetUpdateInfo(DownloadedUpdateState? updateState = null, bool? isLogsUploaded = null);
    }
}
