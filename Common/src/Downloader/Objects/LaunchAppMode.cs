namespace Downloader.Objects
{
    /// <summary>
    /// AppLauncher, the default, runs the app alone; Playstore runs the store.
    /// </summary>
    public enum LaunchAppMode
    {
        AppLauncher,
        Playstore
    }
}
