using System.Collections.Generic;

namespace Common.Interfaces
{
    /// <summary>
    /// The Browser proxy interface.
    /// </summary>
    public interface IBrowserProxy
    {
        /// <summary>
        /// Opens the URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        void OpenUrl(string url);

        /// <summary>
        /// Gets the installed extensions.
        /// </summary>
        /// <returns>List of installed extensions.</returns>
        List<string> GetInstalledExtensions();

        /// <summary>
        /// Determines whether [is extension installed] [the specified extension identifier].
        /// </summary>
        /// <param name="extensionId">The extension identifier.</param>
        /// <returns>True if extension is installed; otherwise false.</returns>
        bool IsExtensionInstalled(string extensionId);

        /// <summary>
        /// Determines whether [is atleast one of the specified extensions is installed].
        /// </summary>
        /// <param name="extensionIds">The extension ids.</param>
        /// <returns>True if any of the extension is installed; otherwise false.</returns>
        bool IsAnyOfExtensionsInstalled(List<string> extensionIds);
    }
}
