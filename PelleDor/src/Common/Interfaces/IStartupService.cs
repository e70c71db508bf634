/*
 * Reads whether launching at OS startup is configured, and turns it on or off.
 */
namespace Common.Interfaces
{
    public interface IStartupService
    {
        bool GetIsLaunchOnOSStartupConfigured();

        void SetLaunchOnOSStartup(bool launch);
    }
}
