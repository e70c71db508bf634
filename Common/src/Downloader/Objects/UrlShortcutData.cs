namespace Downloader.Objects
{
    /// <summary>
    /// A desktop shortcut that opens a web page.
    /// </summary>
    public class UrlShortcutData
    {
        public string Caption { get; set; }
        public string Url { get; set; }
        public string IconUrl { get; set; }
    }
}
