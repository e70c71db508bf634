/*
 * Internal named queue with Start, Stop(timeout), a generic Dispatch and Send, and a typed send
 * for each message kind; Dispatch and each typed send return a bool, while Send returns nothing.
 */
namespace Common.StatisticsMessaging
{
    internal interface IStatisticsMessagingQueue
    {
        string Name { get; }
        void Start();
        void Stop(int timeout);

        bool Dispatch(IStatisticsMessage message);

        void Send(IStatisticsMessage message);
        bool SendAction(ActionMessage message);
        bool SendInstallApp(InstallAppMessage message);
        bool SendException(ExceptionMessage message);
        bool SendActivity(ActivityMessage message);
        bool SendSysInfo(SysInfoMessage message);
        bool SendClickInfo(ClickInfoMessage message);
    }
}
