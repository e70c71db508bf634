/*
 * Declares SysInfoMessage as a public class that holds no members.
 */
namespace Common.StatisticsMessaging
{
    public class SysInfoMessage
    {
    }
}
