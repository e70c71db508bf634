/*
 * Two-valued choice, X32 or X64, used as the result type of IPlatformUtility.GetApkPlatform.
 */
namespace Common.Objects
{
    public enum ApkPlatform
    {
        X32,
        X64
    }
}
