/*
 * Declares a provider that returns lists of ad campaigns and ad browser extensions, and rewrites a
 * target URL string given an app id.
 */
using System.Collections.Generic;
using Playstore.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
    public interface IAdCampaignDataProvider
    {
        List<AdCampaign31> GetAdCampaigns();
        List<AdBrowserExtension30> GetAdBrowserExtensions();
        string ReplaceTargetUrlPlaceholders(string targetUrl, string appId);
    }
}
