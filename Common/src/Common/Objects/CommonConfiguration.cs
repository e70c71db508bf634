namespace Common.Objects
{
    /// <summary>
    /// User settings shared by the products, stored in userconfig.json.
    /// </summary>
    public class CommonConfiguration
    {
        public bool OptimizationInfoShown { get; set; }
        public bool ShowAdOnGameStart { get; set; }
        public bool DisableQuickLaunch { get; set; }
        public bool DisableLaunchFromWeb { get; set; }
        public bool CreatePlaystoreShortcutOnInstall { get; set; }
    }
}
