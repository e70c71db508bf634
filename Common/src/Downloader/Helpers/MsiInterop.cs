/*
 * Wraps Windows Installer functions from msi.dll to find installed products by display name and
 * read their version. GetProductCode walks the installed-product list by index and collects each
 * code whose ProductName matches. GetProductVersion takes the first of those codes and asks for
 * its VersionString.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Collections.Generic;

namespace Downloader.Helpers
{
    [SecurityPermission(SecurityAction.Demand, UnmanagedCode=true)]
    public sealed class MsiInterop
    {
        public MsiInterop() {}

        [DllImport("msi",   CharSet=CharSet.Auto)]
        public static extern MsiError MsiGetProductInfo(
            string product, string property, StringBuilder value, ref uint valueSize);
        [DllImport("msi",   CharSet=CharSet.Unicode)]
        static extern int MsiGetProductInfoEx(
            string product, string userSid, int context, string property,
            [Out] StringBuilder valueBuf, ref int len);

        public const int MsiNullInteger = unchecked((int)0x80000000);
        public const uint MessageTypeMask = 0xFF000000;

        [DllImport("msi")]
        static extern int MsiEnumProducts(int iProductIndex, StringBuilder lpProductBuf);

        [DllImport("msi")]
        static extern int MsiEnumRelatedProducts(string productCode, int reserved, int iProductIndex,
                                                StringBuilder lpProductBuf);

        public static string[] GetProductCode(string name)
        {
            var codes = new List<string>();
            var prodBuf = new StringBuilder(1024*4);
            var prod = 0;
            // Enumeration stops at the first index that does not return Success, which ends the
            // loop once the list is exhausted; prodBuf is reused and holds the current product
            // code on each pass.
            while (MsiInterop.MsiEnumProducts(prod++, prodBuf) == (int) MsiError.Success)
            {
                // ProductName is read into a 512-character buffer; the name match is exact and
                // case-sensitive, and every match is kept, so several codes can come back.
                var size = (uint) 512;
                var sb = new StringBuilder((int) size);
                MsiGetProductInfo(prodBuf.ToString(), "ProductName", sb, ref size);
                if (sb.ToString() == name)
                    codes.Add(prodBuf.ToString());
            }
            return codes.ToArray();
        }

        public static string GetProductVersion(string name)
        {
            var version = string.Empty;
            var sb = new StringBuilder(1024*2);
            var size = (uint) (1024*2);
            // With no matching product, or a failed query, the empty string is returned rather
            // than null.
            var codes = GetProductCode(name);
            if (codes.Length>0)
            {
                var res = MsiGetProductInfo(codes[0], "VersionString", sb, ref size);
                if (res == MsiError.Success)
                    version = sb.ToString();
            }
            return version;
        }

    }
}
