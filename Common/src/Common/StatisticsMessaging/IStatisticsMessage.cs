using System;

namespace Common.StatisticsMessaging
{
    /// <summary>
    /// The Statistics message interface.
    /// </summary>
    public interface IStatisticsMessage
    {
        /// <summary>
        /// Gets or sets the HWID.
        /// </summary>
        /// <value>The HWID.</value>
        string Hwid { get; set; }
        
        /// <summary>
        /// Gets or sets the install identifier.
        /// </summary>
        /// <value>The installation identifier.</value>
        string InstallId { get; set; }
        
        /// <summary>
        /// Gets or sets the mac address.
        /// </summary>
        /// <value>The mac address.</value>
        string MacAddress { get; set; }
        
        /// <summary>
        /// Gets or sets the ip address local.
        /// </summary>
        /// <value>The ip address local.</value>
        string IpAddressLocal { get; set; }
        
        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <value>The date.</value>
        DateTime Date { get; }
        
        /// <summary>
        /// Gets or sets the source URL.
        /// </summary>
        /// <value>The source URL.</value>
        string SourceUrl { get; set; }

        /// <summary>
        /// Gets or sets the virtualization.
        /// </summary>
        /// <value>The virtualization.</value>
        bool? Virtualization { get; set; }
        
        /// <summary>
        /// Gets or sets the platform.
        /// </summary>
        /// <value>The platform.</value>
        string Platform { get; set; }
        
        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        string Version { get; set; }
        
        /// <summary>
        /// Gets or sets the type of the emulator.
        /// </summary>
        /// <value>The type of the emulator.</value>
        string EmulatorType { get; set; }

        /// <summary>
        /// Gets or sets the google analytics identifier.
        /// </summary>
        /// <value>The google analytics identifier.</value>
        string GoogleAnalyticsId { get; set; }
    }
}
