namespace Downloader.Objects
{
    /// <summary>
    /// Values shared by every app of the install; they win over the app's own.
    /// </summary>
    public class CommonAppData
    {
        public string GoogleAnalyticsId { get; set; }
        public string Source { get; set; }
    }
}
