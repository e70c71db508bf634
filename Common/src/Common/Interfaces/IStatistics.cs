using System;
using Common.StatisticsMessaging;

namespace Common.Interfaces
{
    /// <summary>
    /// The statistics interface.
    /// </summary>
    public interface IStatistics
    {
        /// <summary>
        /// Gets the ip address.
        /// </summary>
        /// <value>The IP address.</value>
        string IpAddress { get; }
        
        /// <summary>
        /// Gets the mac address.
        /// </summary>
        /// <value>The mac address.</value>
        string MacAddress { get; }
        
        /// <summary>
        /// Gets or sets the source URL.
        /// </summary>
        /// <value>The source URL.</value>
        string SourceUrl { get; set;}
        
        /// <summary>
        /// Gets or sets the google analytics identifier.
        /// </summary>
        /// <value>The google analytics identifier.</value>
        string GoogleAnalyticsId { get; set;}
        
        /// <summary>
        /// Gets the HWID.
        /// </summary>
        /// <value>The hardware identifier.</value>
        string Hwid { get; }
        
        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        string Version { get; }

        /// <summary>
        /// Gets the platform.
        /// </summary>
        /// <value>The platform.</value>
        string Platform { get; }
        
        /// <summary>
        /// Gets the install identifier.
        /// </summary>
        /// <value>The installation identifier.</value>
        string InstallId { get; }

        /// <summary>
        /// Gets or sets the extension identifier.
        /// </summary>
        /// <value>The extension identifier.</value>
        string ExtensionId { get; set; }
        
        /// <summary>
        /// Gets the type of the emulator.
        /// </summary>
        /// <value>The type of the emulator.</value>
        string EmulatorType { get; }
        
        /// <summary>
        /// Gets the statistics URL.
        /// </summary>
        /// <value>The statistics URL.</value>
        string StatisticsUrl { get; }

        /// <summary>
        /// Gets or sets the apk package name.
        /// </summary>
        /// <value>The apk package name.</value>
        string ApkPackageName { get; set; }

        /// <summary>
        /// Gets the is virtualization enabled.
        /// </summary>
        /// <value>The is virtualization enabled.</value>
        bool? IsVirtualizationEnabled { get; }

        /// <summary>
        /// Installs the application.
        /// </summary>
        /// <param name="gameTitle">The game title.</param>
        void InstallApp(string gameTitle);

        /// <summary>
        /// Actions the log.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="apkPackageName">The apk package name.</param>
        void ActionLog(Status status, string apkPackageName = null);

        /// <summary>
        /// Sends the exception.
        /// </summary>
        /// <param name="exp">The exception.</param>
        void SendException(Exception exp);
        
        /// <summary>
        /// Sends the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="fileType">Type of the file.</param>
        void SendFile(string filePath, UploadFileType fileType);
        
        /// <summary>
        /// Sends the system information.
        /// </summary>
        /// <param name="sysInfo">The system information.</param>
        void SendSysInfo(ISystemInfo sysInfo);
        
        /// <summary>
        /// Sends the activity.
        /// </summary>
        /// <param name="apkPackageName">The apk package name.</param>
        /// <param name="gameTitle">The game title.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="stopDate">The stop date.</param>
        /// <param name="type">The type.</param>
        void SendActivity(string apkPackageName, string gameTitle, DateTime startDate, DateTime stopDate, string type);

        /// <summary>
        /// Starts the track activity.
        /// </summary>
        /// <param name="activityName">Name of the activity.</param>
        void StartTrackActivity(string activityName);

        /// <summary>
        /// Stops the track activity.
        /// </summary>
        /// <param name="activityName">Name of the activity.</param>
        void StopTrackActivity(string activityName);

        /// <summary>
        /// Gets the activity time.
        /// </summary>
        /// <param name="activityName">Name of the activity.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="stopDate">The stop date.</param>
        void GetActivityTime(string activityName, out DateTime startDate, out DateTime stopDate);

        /// <summary>
        /// Sends the click information.
        /// </summary>
        /// <param name="clickType">Type of the click.</param>
        /// <param name="clickTarget">The click target.</param>
        void SendClickInfo(ClickType clickType, string clickTarget);
        
        /// <summary>
        /// Stops the specified delay ms.
        /// </summary>
        /// <param name="delayMs">The delay ms.</param>
        void Stop(int delayMs = 8000);
    }
}
