using System;
using System.Drawing;

namespace Common.Interfaces
{
    /// <summary>
    /// The Download icon manager interface.
    /// </summary>
    public interface IDownloadIconManager
    {
        /// <summary>
        /// Downloads the icon.
        /// </summary>
        /// <param name="iconUrl">The icon URL.</param>
        /// <param name="iconPath">The icon path.</param>
        /// <returns>True if icon was successfully downloaded; otherwise false.</returns>
        bool DownloadIcon(string iconUrl, string iconPath);

        /// <summary>
        /// Downloads the icon asynchronously.
        /// </summary>
        /// <param name="iconUrl">The icon URL.</param>
        /// <param name="setIconCallback">The set icon callback.</param>
        void DownloadIconAsync(string iconUrl, Action<Icon> setIconCallback);
    }
}
