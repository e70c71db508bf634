/*
 * Declares browser control: open a URL, list the installed extensions, and test whether one id or
 * any of several ids is installed.
 */
using System.Collections.Generic;

namespace Common.Interfaces
{
    public interface IBrowserProxy
    {
        void OpenUrl(string url);
        List<string> GetInstalledExtensions();
        bool IsExtensionInstalled(string extensionId);
        bool IsAnyOfExtensionsInstalled(List<string> extensionIds);
    }
}
