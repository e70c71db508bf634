/*
 * Fetches a JSON document that describes an available update and turns it into UpdateData, with a
 * tolerant parser for its version string. GetMsiUrl reports any download or parse failure to the
 * log and through the shared SilentMessageBox, then returns null. A bad or missing version only
 * yields VersionZero.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using Downloader.Objects;
using log4net;
using Newtonsoft.Json.Linq;

namespace Downloader.Helpers
{
    public class MsiHelper
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
            .DeclaringType);

        /// <summary>
        /// Version 0.0, returned for any unparsable version, so callers compare against it instead
        /// of checking for null.
        /// </summary>
        public static readonly Version VersionZero = new Version();

        public static UpdateData GetMsiUrl(string url, bool isSilentMode)
        {
            log.Info("Getting MSI download url from: " + url);

            var updateData = new UpdateData();

            try
            {
                // A random query value makes each request URL differ, so a cache cannot answer
                // with an earlier response.
                using (var ms = new MemoryStream(new WebClient().DownloadData(url + "?q=" + new Random().Next())))
                using (var sr = new StreamReader(ms))
                {
                    var json = JObject.Parse(sr.ReadToEnd());
                    // Absent keys give null fields rather than an error.
                    updateData.DownloadUrl = (string)json["downloadUrl"];
                    updateData.DownloadUrlx86 = (string)json["downloadUrlx86"];
                    updateData.DownloadUrlX64AndroidX64 = (string)json["downloadUrlX64AndroidX64"];
                    updateData.Version = ParseVersion((string)json["version"]);
                }
            }
            catch (Exception e)
            {
                log.Error($"Can't get json on address: '{url}'.", e);
                SilentMessageBox.Instance.ShowError(log,
                    $"Can't get json on address: {url}{Environment.NewLine}Reason:{Environment.NewLine}{e.Message}");
                return null;
            }

            return updateData;
        }

        public static Version ParseVersion(string input)
        {
            try
            {
                return new Version(input);
            }
            catch (Exception)
            {
                log.Warn($"Can't parse '{input}'. Wrong version in json.");
                return VersionZero;
            }
        }
    }
}
