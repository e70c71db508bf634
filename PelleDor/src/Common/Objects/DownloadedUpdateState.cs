namespace Common.Objects
{
    /// <summary>
    /// Outcome of the last downloaded update.
    /// </summary>
    public enum DownloadedUpdateState
    {
        NotLaunched, // Not launched
        NotEnoughFreeSpace, // Not enough free space
        Failed, // Failed to update
        Succeed // Successfully updated
    }
}
