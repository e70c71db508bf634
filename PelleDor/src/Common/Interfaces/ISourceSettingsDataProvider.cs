/*
 * Fetches the source settings for a source from an API URL, and both values are passed with each
 * call.
 */
using Common.Objects;
using Playstore.Interfaces;
using Playstore.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
    public interface ISourceSettingsDataProvider
    {
        SourceSettingsData30 GetSourceSettings(string apiUrl, string source);
    }
}
