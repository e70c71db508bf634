using System;

namespace Downloader.Objects
{
    /// <summary>
    /// Where the newest MSI is downloaded from, and its version.
    /// </summary>
    public class UpdateData
    {
        public string DownloadUrl { get; set; }
        public string DownloadUrlx86 { get; set; }
        public string DownloadUrlX64AndroidX64 { get; set; }
        public Version Version { get; set; }
    }
}
