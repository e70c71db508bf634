/*
 * Fetches app icons over HTTP with WebClient in two ways. DownloadIcon saves the file to a path
 * and blocks until it is written. DownloadIconAsync downloads the bytes in the background, repacks
 * a PNG as an .ico through PngIconConverter, and passes a System.Drawing.Icon to a callback.
 * Neither method lets a download error escape; both report it through the class's log4net logger.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using Common.Interfaces;
using Common.Utils;
using log4net;

namespace Common.Managers
{
    public class DownloadIconManager : IDownloadIconManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns false, and logs, on any failure.
        /// </summary>
        public bool DownloadIcon(string iconUrl, string iconPath)
        {
            try
            {
                using (var client = new WebClient())
                {
                    // Network and file errors thrown here reach the catch below and become a false
                    // result.
                    client.DownloadFile(iconUrl, iconPath);
                }

                return true;
            }
            catch (Exception e)
            {
                log.Error($"Can't download the icon '{iconUrl}' to '{iconPath}'.", e);
                return false;
            }
        }

        /// <summary>
        /// The callback gets the icon, a PNG made into one, on a thread of the download; it is not
        /// called when the download or the icon fails.
        /// </summary>
        public void DownloadIconAsync(string iconUrl, Action<Icon> setIconCallback)
        {
            var client = new WebClient();
            client.DownloadDataCompleted += (sender, e) =>
            {
                // The client is disposed once its only download has completed, because the method
                // has already returned and keeps no other reference to it.
                client.Dispose();
                try
                {
                    if (e.Error != null)
                    {
                        // Rethrowing sends a failed download to the same catch that logs, so the
                        // callback is skipped.
                        throw e.Error;
                    }

                    using (var iconStream = new MemoryStream())
                    {
                        // When the bytes are no PNG, ConvertToIcon writes nothing and they are
                        // passed on unchanged, so a downloaded .ico reaches the Icon constructor
                        // as it is.
                        var data = PngIconConverter.ConvertToIcon(new MemoryStream(e.Result), iconStream)
                            ? iconStream.ToArray()
                            : e.Result;
                        // Bytes that are neither a PNG nor an icon make the Icon constructor
                        // throw; this is logged and the callback is not called.
                        setIconCallback(new Icon(new MemoryStream(data)));
                    }
                }
                catch (Exception ex)
                {
                    log.Error($"Can't download the icon '{iconUrl}'.", ex);
                }
            };
            // This returns at once and the handler above runs when the download ends; a malformed
            // URL makes the Uri constructor throw here, to the caller.
            client.DownloadDataAsync(new Uri(iconUrl));
        }
    }
}
