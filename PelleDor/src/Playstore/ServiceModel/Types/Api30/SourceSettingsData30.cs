using System.Collections.Generic;

namespace Playstore.ServiceModel.Types.Api30
{
    /// <summary>
    /// Settings of a source as the API 3.0 returns them.
    /// </summary>
    public class SourceSettingsData30
    {
        public string UninstallIconUrl { get; set; }
        public List<RecommendedApp30> RecommendedApps { get; set; }
    }
}
