namespace Downloader.Helpers
{
    /// <summary>
    /// Windows Installer result codes.
    /// </summary>
    public enum MsiError
    {
        Success = 0
    }
}
