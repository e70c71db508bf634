/*
 * Returns source settings without arguments; ShortcutCreator passes the source and the API URL to
 * the provider's constructor instead.
 */
using Playstore.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
    public interface ISourceSettingsProvider
    {
        SourceSettingsData30 GetSourceSettings();
    }
}
