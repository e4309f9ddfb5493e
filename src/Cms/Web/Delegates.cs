using System;
using System.Web;

namespace Telerik.Cms.Web
{
    public delegate void ResponseWriteDelegate(HttpResponse response, object data);
    public delegate string ResolveUrl(string url, bool resolveAsAbsoluteUrl);
    /// <summary>
    /// Represents the delegate that returns an url associated with a given content item.
    /// </summary>
    public delegate string GetItemUrl(string providerName, Guid id, bool resolveAsAbsoluteUrl);
}
