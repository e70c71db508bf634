namespace Common.Interfaces
{
    /// <summary>
    /// The launching command enumeration.
    /// </summary>
    public enum LaunchingCommand
    {
        /// <summary>
        /// The Open home page
        /// </summary>
        OpenHomePage,

        /// <summary>
        /// The run app.
        /// </summary>
        RunApp,

        /// <summary>
        /// The open category.
        /// </summary>
        OpenCategory
    }

    /// <summary>
    /// The Launching args interface.
    /// </summary>
    public interface ILaunchingArgs
    {
        /// <summary>
        /// Gets or sets the local app data path.
        /// </summary>
        /// <value>The local application data path.</value>
        string LocalAppDataPath { get; set; }

        /// <summary>
        /// Gets or sets the HWID.
        /// </summary>
        /// <value>The hardware identifier.</value>
        string Hwid { get; set; }

        /// <summary>
        /// Gets or sets the install identifier.
        /// </summary>
        /// <value>The installation identifier.</value>
        string InstallId { get; set; }

        /// <summary>
        /// Gets or sets the playstore JSON.
        /// </summary>
        /// <value>The playstore JSON.</value>
        string PlaystoreJson { get; set; }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>The source.</value>
        string Source { get; set; } 

        /// <summary>
        /// Gets or sets the application identifier.
        /// </summary>
        /// <value>The application identifier.</value>
        string AppId { get; set; }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>
        LaunchingCommand Command { get; set; }

        /// <summary>
        /// Gets or sets the google analytics identifier.
        /// </summary>
        /// <value>The google analytics identifier.</value>
        string GoogleAnalyticsId { get; set; }
    }
}
