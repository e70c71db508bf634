/*
 * Builds the source-settings request URL from the API base, the source and an optional hardware
 * id. It then downloads the response as UTF-8 text with WebClient and deserializes it with
 * Json.NET.
 */
using System;
using System.Net;
using System.Text;
using Common.Interfaces;
using Newtonsoft.Json;
using Playstore.ServiceModel.Types.Api30;

namespace Common.Managers
{
    /// <summary>
    /// Fetches the settings of a source from the API over HTTP; every failure throws.
    /// </summary>
    public class SourceSettingsDataProvider : ISourceSettingsDataProvider
    {
        private readonly string hwid;

        public SourceSettingsDataProvider(string hwid)
        {
            this.hwid = hwid;
        }

        public SourceSettingsData30 GetSourceSettings(string apiUrl, string source)
        {
            // A trailing slash is trimmed and the source is escaped, so the base 'base/' with the
            // source 'a b' gives 'base/source-settings?source=a%20b'.
            var url = $"{apiUrl.TrimEnd('/')}/source-settings?source={Uri.EscapeDataString(source)}";
            // A null or empty hwid leaves the parameter out.
            if (!string.IsNullOrEmpty(hwid))
            {
                url += $"&hwid={Uri.EscapeDataString(hwid)}";
            }

            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return JsonConvert.DeserializeObject<SourceSettingsData30>(client.DownloadString(url));
            }
        }
    }
}
