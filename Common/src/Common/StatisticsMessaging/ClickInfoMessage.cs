/*
 * Declares ClickInfoMessage as a public class that holds no members.
 */
namespace Common.StatisticsMessaging
{
    public class ClickInfoMessage
    {
    }
}
