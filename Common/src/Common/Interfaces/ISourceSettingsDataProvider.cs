using Playstore.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
    /// <summary>
    /// The Source settings data provider interface.
    /// </summary>
    public interface ISourceSettingsDataProvider
    {
        /// <summary>
        /// Gets the source settings.
        /// </summary>
        /// <param name="apiUrl">The API URL.</param>
        /// <param name="source">The source.</param>
        /// <returns>The source settings data.</returns>
        SourceSettingsData30 GetSourceSettings(string apiUrl, string source);
    }
}
