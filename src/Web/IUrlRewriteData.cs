/*
 * Data for one rewritten URL: key, payload, query string and provider name, plus a site map node
 * builder.
 */
using System.Web;


namespace Telerik.Web
{
	public interface IUrlRewriteData
	{
		string Key {get;}
		object Data {get;}
        string QueryString { get; }
        string ProviderName { get; }
        SiteMapNode BuildSiteMap(SiteMapProvider siteMapProvider);
    }
}
