/*
 * Holds the settable values of a launch (paths, identifiers, the Playstore JSON, source, app id
 * and analytics id) plus a LaunchingCommand that picks one of three actions.
 */
using Common.Extensions;
using Mono.Options;

namespace Common.Interfaces
{
    public interface ILaunchingArgs
    {
        string LocalAppDataPath { get; set; }
        string Hwid { get; set; }
        string InstallId { get; set; }
        string PlaystoreJson { get; set; }
        string Source { get; set; }
        string AppId { get; set; }
        LaunchingCommand Command { get; set; }
        string GoogleAnalyticsId { get; set; }
    }

    /// <summary>
    /// No member has an explicit value, so OpenHomePage is 0 and is the value of a Command that was
    /// never set.
    /// </summary>
    public enum LaunchingCommand
    {
        OpenHomePage,
        RunApp,
        OpenCategory
    }
}
