/*
 * Wraps an installed browser behind IBrowserProxy. OpenUrl starts the stored executable with the
 * URL as its only argument. The extension checks call the subclass's GetInstalledExtensions on
 * every call and test the IDs it returns, so each check reads the list again.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Common.Interfaces;
using Common.Objects;

namespace Common.BrowserProxy
{
    public abstract class BrowserProxyBase : IBrowserProxy
    {
        public BrowserProxyBase(BrowserBrand brand, string executablePath)
        {
            Brand = brand;
            ExecutablePath = executablePath;
        }

        public void OpenUrl(string url)
        {
            Process.Start(new ProcessStartInfo(ExecutablePath, url));
        }

        public abstract List<string> GetInstalledExtensions();

        public virtual bool IsExtensionInstalled(string extensionId) => GetInstalledExtensions().Contains(extensionId);

        /// <summary>
        /// True when at least one installed ID is in extensionIds; an empty installed list or an
        /// empty extensionIds gives false.
        /// </summary>
        public virtual bool IsAnyOfExtensionsInstalled(List<string> extensionIds) => GetInstalledExtensions().Any(id => extensionIds.Contains(id));


        protected readonly BrowserBrand Brand;
        protected readonly string ExecutablePath;

    }
}
