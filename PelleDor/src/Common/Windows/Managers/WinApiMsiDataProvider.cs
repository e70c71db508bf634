using Downloader.Helpers;

namespace Common.Windows.Managers
{
    /// <summary>
    /// Asks Windows Installer about a product, found by its name.
    /// </summary>
    public class WinApiMsiDataProvider
    {
        private readonly string productName;

        public WinApiMsiDataProvider(string productName)
        {
            this.productName = productName;
        }

        public bool IsProductInstalled => MsiInterop.GetProductCode(productName).Length > 0;
    }
}
