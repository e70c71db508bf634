/*
 * A settable holder for one app's name, package, APK and icon addresses, analytics id and
 * referrer, plus an optional web shortcut, which may be null.
 */
namespace Downloader.Objects
{
    /// <summary>
    /// The app that the downloader installs.
    /// </summary>
    public class ApplicationData
    {
        public string AppName { get; set; }
        public string ApkPackageName { get; set; }
        public string ApkUrl { get; set; }
        public string IconUrl { get; set; }
        public string GoogleAnalyticsId { get; set; }
        public string ReferrerUrl { get; set; }
        public UrlShortcutData UrlShortcut { get; set; }
    }
}
