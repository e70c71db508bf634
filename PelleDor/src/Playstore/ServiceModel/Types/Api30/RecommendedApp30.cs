namespace Playstore.ServiceModel.Types.Api30
{
    /// <summary>
    /// An app whose shortcut a source puts on the desktop.
    /// </summary>
    public class RecommendedApp30
    {
        public string AppId { get; set; }
        public string Title { get; set; }
        public string IconUrl { get; set; }
    }
}
