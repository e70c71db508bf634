namespace Common.Objects
{
    /// <summary>
    /// The APK Platform enumeration.
    /// </summary>
    public enum ApkPlatform
    {
        /// <summary>
        /// The x86 platform.
        /// </summary>
        X32 = 0,

        /// <summary>
        /// The x86_64 platform.
        /// </summary>
        X64 = 1
    }
}
