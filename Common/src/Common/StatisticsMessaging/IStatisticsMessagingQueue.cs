namespace Common.StatisticsMessaging
{
    /// <summary>
    /// The Statistics messaging queue interface.
    /// </summary>
    internal interface IStatisticsMessagingQueue
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the specified timeout.
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        void Stop(int timeout);

        /// <summary>
        /// Dispatches the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True if message was dispatched successully; otherwise false.</returns>
        bool Dispatch(IStatisticsMessage message);

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        void Send(IStatisticsMessage message);

        /// <summary>
        /// Sends the action.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True if action was sent successully; otherwise false.</returns>
        bool SendAction(ActionMessage message);

        /// <summary>
        /// Sends the install application.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True if app installation was sent successully; otherwise false.</returns>
        bool SendInstallApp(InstallAppMessage message);

        /// <summary>
        /// Sends the exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True if exception was sent successully; otherwise false.</returns>
        bool SendException(ExceptionMessage message);

        /// <summary>
        /// Sends the activity.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True if activity was sent successully; otherwise false.</returns>
        bool SendActivity(ActivityMessage message);

        /// <summary>
        /// Sends the system info.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True if system information was sent successully; otherwise false.</returns>
        bool SendSysInfo(SysInfoMessage message);

        /// <summary>
        /// Sends the click information.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>True if click information was sent successully; otherwise false.</returns>
        bool SendClickInfo(ClickInfoMessage message);
    }
}
