using System.ComponentModel;

namespace Downloader
{
    /// <summary>
    /// The download type enumeration.
    /// </summary>
    public enum DownloadType
    {
        /// <summary>
        /// The .NET type.
        /// </summary>
        [Description(".NET")]
        NetFramework,

        /// <summary>
        /// The MSI type.
        /// </summary>
        [Description("MSI")]
        MsiInstaller,

        /// <summary>
        /// The application JSON.
        /// </summary>
        [Description("Application JSON")]
        ApplicationJson,

        /// <summary>
        /// The application icon.
        /// </summary>
        [Description("Application Icon")]
        ApplicationIcon,

        /// <summary>
        /// The Playstore JSON.
        /// </summary>
        [Description("Playstore JSON")]
        PlaystoreJson,

        /// <summary>
        /// The Playstore icon.
        /// </summary>
        [Description("Playstore Icon")]
        PlaystoreIcon,

        /// <summary>
        /// The APK type.
        /// </summary>
        [Description("APK")]
        Apk
    }
}
