/*
 * ServiceStack request DTOs for admin ad browser extension routes. One is an empty POST that
 * imports extensions and returns a list; the other is a POST or PUT that carries a single
 * extension.
 */
using System.Collections.Generic;
using Playstore.ServiceModel.Types.Ads;
using ServiceStack;

namespace Playstore.ServiceModel.Admin.Ads
{
	[Route("/admin/ad-browser-extensions/import", "POST")]
	public class ImportAdBrowserExtensions : IReturn<List<AdBrowserExtension>>
	{

	}

	[Route("/admin/ad-browser-extension", "POST,PUT")]
	public class ManageAdBrowserExtension : IReturn<AdBrowserExtension>
	{
	    public virtual AdBrowserExtension AdBrowserExtension { get; set; }
    }
}
