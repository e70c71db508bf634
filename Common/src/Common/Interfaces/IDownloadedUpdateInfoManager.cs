using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// The Downloaded update info manager interface.
    /// </summary>
    public interface IDownloadedUpdateInfoManager : IJsonDataManager<DownloadedUpdateInfo>
    {
        /// <summary>
        /// Tries the get downloaded MSI file path.
        /// </summary>
        /// <param name="msiSourceUrl">The MSI source url.</param>
        /// <param name="msiVersion">The MSI version.</param>
        /// <param name="msiSize">Size of the MSI.</param>
        /// <param name="downloadedMsiFilePath">The downloaded MSI file path.</param>
        /// <returns>True if successfully obtained downloaded msi file path; otherwise false.</returns>
        bool TryGetDownloadedMsiFilePath(string msiSourceUrl, string msiVersion, long msiSize, out string downloadedMsiFilePath);

        /// <summary>
        /// Resets the update information.
        /// </summary>
        void ResetUpdateInfo();

        /// <summary>
        /// Sets DownloadedUpdateInfo parameters
        /// </summary>
        /// <param name="updateState">The update state.</param>
        /// <param name="isLogsUploaded">True if log file was uploaded; otherwise false.</param>
        void SetUpdateInfo(DownloadedUpdateState? updateState = null, bool? isLogsUploaded = null);
    }
}
