/*
 * ServiceStack POST or PUT request that carries an ad campaign together with a list of source
 * settings ids.
 */
using System.Collections.Generic;
using Playstore.ServiceModel.Types.Ads;
using ServiceStack;

namespace Playstore.ServiceModel.Admin.Ads
{
	[Route("/admin/ad-campaign", "POST,PUT")]
	public class ManageAdCampaign : IReturn<AdCampaign>
	{
		public virtual AdCampaign AdCampaign { get; set; }
		/// <summary>
		/// The list starts empty, so a new instance never holds null.
		/// </summary>
		public ManageAdCampaign()
		{
			this.SourceSettingsIds = new List<int>();
		}
		public virtual List<int> SourceSettingsIds { get; set; }
	}
}
