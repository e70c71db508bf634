/*
 * Per-app states kept in uninstall data; NotInstalled is 0 and is therefore the default.
 */
namespace Common.Objects
{
    public enum UninstallDataAppState
    {
        NotInstalled,
        Installed,
        Disabled
    }
}
