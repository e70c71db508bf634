/*
 * Declares DownloadedUpdateInfo as a public class with no members.
 */
namespace Common.Objects
{
    public class DownloadedUpdateInfo
    {
    }
}
