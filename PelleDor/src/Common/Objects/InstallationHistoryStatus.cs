/*
 * Two-state status in which None is 0 and is the default, and Installed is the only other value.
 */
namespace Common.Objects
{
    public enum InstallationHistoryStatus
    {
        None,
        Installed
    }
}
