using System.Collections.Generic;
using Playstore.ServiceModel.Types.Api30;

namespace Common.Interfaces
{
    /// <summary>
    /// The Ad campaign data provider interface.
    /// </summary>
    public interface IAdCampaignDataProvider
    {
        /// <summary>
        /// Gets the ad campaigns.
        /// </summary>
        /// <returns>List of ad campaign.</returns>
        List<AdCampaign31> GetAdCampaigns();

        /// <summary>
        /// Gets the ad browser extensions.
        /// </summary>
        /// <returns>List of ad browser extension.</returns>
        List<AdBrowserExtension30> GetAdBrowserExtensions();

        /// <summary>
        /// Replaces the target url placeholders.
        /// </summary>
        /// <param name="targetUrl">The target url.</param>
        /// <param name="appId">The application id.</param>
        /// <returns>Target url with replaced placeholders.</returns>
        string ReplaceTargetUrlPlaceholders(string targetUrl, string appId);
    }
}
