/*
 * ServiceStack request DTOs for the admin ad unit routes. The GET requests return the unit types,
 * one trigger by Id, the triggers for a UnitId, or every trigger type. The POST or PUT requests
 * carry a single trigger or unit.
 */
using System.Collections.Generic;
using Playstore.ServiceModel.Types.Ads;
using ServiceStack;

namespace Playstore.ServiceModel.Admin.Ads
{
    [Route("/admin/ad-unit-types", "GET")]
    public class GetAdUnitTypes : IReturn<List<AdUnitTypes>>
    { }

    [Route("/admin/ad-unit-trigger", "GET")]
    public class GetAdUnitTrigger : IReturn<AdUnitTrigger>
    {
        public virtual int Id { get; set; }
    }

    [Route("/admin/ad-unit-triggers", "GET")]
    public class GetAdUnitTriggers : IReturn<List<AdUnitTrigger>>
    {
        public virtual int UnitId { get; set; }
    }

    /// <summary>
    /// Returns AdUnitTriggerType items, not the AdUnitTrigger records that GetAdUnitTriggers lists.
    /// </summary>
    [Route("/admin/ad-unit-trigger-list", "GET")]
	public class GetAllAdUnitTriggers : IReturn<List<AdUnitTriggerType>>{}

	[Route("/admin/ad-unit-trigger", "POST,PUT")]
	public class ManageAdUnitTrigger : IReturn<AdUnitTrigger>
	{
		public virtual AdUnitTrigger AdUnitTrigger { get; set; }
	}

	[Route("/admin/ad-unit", "POST,PUT")]
	public class ManageAdUnit : IReturn<AdUnit>
	{
		public virtual AdUnit AdUnit { get; set; }
	}
}
