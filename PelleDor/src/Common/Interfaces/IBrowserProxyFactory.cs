/*
 * Reports whether a browser brand is installed and returns a proxy either for that brand or for
 * the default browser.
 */
using Common.Objects;

namespace Common.Interfaces
{
    public interface IBrowserProxyFactory
    {
        bool IsBrowserInstalled(BrowserBrand browserBrand);

        IBrowserProxy GetDefaultBrowser();
        IBrowserProxy GetBrowser(BrowserBrand browserBrand);
    }
}
