/*
 * Lists Chrome extension IDs by reading the subfolder names of the Extensions directory of the
 * Default Chrome profile, found under the user profile path from IProductSettings. Permission and
 * missing-directory errors are logged as warnings and turned into an empty list. Other exception
 * types are not caught and reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Objects;
using log4net;
using Playstore.Interfaces;

namespace Common.BrowserProxy
{
    public class GoogleChromeBrowserProxy : BrowserProxyBase
    {
        public GoogleChromeBrowserProxy(BrowserBrand brand, string executablePath, IProductSettings productSettings)
            : base(brand, executablePath)
        {
            this.productSettings = productSettings;
        }

        public override List<string> GetInstalledExtensions()
        {
            try
            {
                var directories = Directory.GetDirectories(Path.Combine(productSettings.UserProfilePath, ChromeExtensionsRelativePath));
                // Each subfolder name is taken as one extension ID; Path.GetFileName keeps only
                // the last path segment of each directory.
                return directories.Select(Path.GetFileName).ToList();
            }
            catch (UnauthorizedAccessException uae)
            {
                log.Warn("[Chrome Browser Proxy] GetInstalledExtensions: The caller doesn't have the required permission.", uae);
            }
            catch (DirectoryNotFoundException dnfe)
            {
                log.Warn("[Chrome Browser Proxy] GetInstalledExtensions: Extensions directory is not found.", dnfe);
            }

            return new List<string>();
        }


        /// <summary>
        /// Combined with productSettings.UserProfilePath; only the Default profile is ever read.
        /// </summary>
        private const string ChromeExtensionsRelativePath =
            @"AppData\Local\Google\Chrome\User Data\Default\Extensions";

        private readonly IProductSettings productSettings;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
