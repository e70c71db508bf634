using Playstore.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
    /// <summary>
    /// The source settings provider interface.
    /// </summary>
    public interface ISourceSettingsProvider
    {
        /// <summary>
        /// Gets the source settings.
        /// </summary>
        /// <returns>The source settings data</returns>
        SourceSettingsData30 GetSourceSettings();
    }
}
