/*
 * Fields shared by statistics messages: identity, addresses, source, platform, version, emulator
 * type, analytics id and virtualization flag; Date is read-only and every other member can be set.
 */
using System;

namespace Common.StatisticsMessaging
{
    public interface IStatisticsMessage
    {
        string Hwid { get; set; }
        string InstallId { get; set; }
        string MacAddress { get; set; }
        string IpAddressLocal { get; set; }

        DateTime Date { get; }
        string SourceUrl { get; set; }

        bool? Virtualization { get; set; }
        string Platform { get; set; }
        string Version { get; set; }
        string EmulatorType { get; set; }
        string GoogleAnalyticsId { get; set; }
    }
}
