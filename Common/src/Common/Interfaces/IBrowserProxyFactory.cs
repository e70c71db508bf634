using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// The Browser proxy factory interface.
    /// </summary>
    public interface IBrowserProxyFactory
    {
        /// <summary>
        /// Determines whether [is browser installed] [the specified browser brand].
        /// </summary>
        /// <param name="browserBrand">The browser brand.</param>
        /// <returns>True if specific browser is installed; otherwise false.</returns>
        bool IsBrowserInstalled(BrowserBrand browserBrand);

        /// <summary>
        /// Gets the default browser.
        /// </summary>
        /// <returns>The default browser instance.</returns>
        IBrowserProxy GetDefaultBrowser();

        /// <summary>
        /// Gets the browser.
        /// </summary>
        /// <param name="browserBrand">The browser brand.</param>
        /// <returns>The browser instance.</returns>
        IBrowserProxy GetBrowser(BrowserBrand browserBrand);
    }
}
