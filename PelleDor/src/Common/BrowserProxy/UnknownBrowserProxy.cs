/*
 * Fallback proxy that opens URLs through the base class and reports no extensions, returning a new
 * empty list each call.
 */
using System.Collections.Generic;
using Common.Objects;

namespace Common.BrowserProxy
{
    public class UnknownBrowserProxy : BrowserProxyBase
    {
        public UnknownBrowserProxy(BrowserBrand brand, string executablePath) : base(brand, executablePath)
        {
        }

        public override List<string> GetInstalledExtensions()
        {
            return new List<string>();
        }
    }
}
