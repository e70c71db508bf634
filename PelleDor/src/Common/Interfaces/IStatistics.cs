/*
 * Holds the statistics context (addresses, ids, version, platform, source and virtualization flag)
 * and sends actions, app installs, exceptions, files, system info, activity spans and clicks.
 */
using Common.StatisticsMessaging;
using Common.Utils.Objects;
using System;
using Mono.Options;

namespace Common.Interfaces
{
    public interface IStatistics
    {
        string IpAddress { get; }
        string MacAddress { get; }

        string SourceUrl { get; set; }
        string GoogleAnalyticsId { get; set; }

        string Hwid { get; }
        string Version { get; }
        string Platform { get; }
        string InstallId { get; }

        string ExtensionId { get; set; }
        string EmulatorType { get; }

        string StatisticsUrl { get; }

        string ApkPackageName { get; set; }

        bool? IsVirtualizationEnabled { get; }

        void InstallApp(string gameTitle);
        /// <summary>
        /// apkPackageName defaults to null, so a status can be logged without a package name.
        /// </summary>
        void ActionLog(Status status, string apkPackageName = null);

        void SendException(Exception exp);
        void SendFile(string filePath, UploadFileType fileType);

        void SendSysInfo(ISystemInfo sysInfo);

        void SendActivity(string apkPackageName, string gameTitle, DateTime startDate,
            DateTime stopDate, string type);

        void StartTrackActivity(string activityName);

        void StopTrackActivity(string activityName);

        /// <summary>
        /// Returns two DateTimes as out parameters, matching the startDate and stopDate that
        /// SendActivity takes.
        /// </summary>
        void GetActivityTime(string activityName, out DateTime startDate, out DateTime stopDate);

        void SendClickInfo(ClickType clickType, string clickTarget);

        /// <summary>
        /// The delay is in milliseconds and defaults to 8000, which is eight seconds.
        /// </summary>
        void Stop(int delayMs = 8000);
    }
}
