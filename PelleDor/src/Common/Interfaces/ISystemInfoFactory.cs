/*
 * Produces an ISystemInfo instance from a single call that takes no arguments.
 */
namespace Common.Interfaces
{
    public interface ISystemInfoFactory
    {
        ISystemInfo GetSystemInfo();
    }
}
