using System;
using System.Globalization;
using System.Web;

using Telerik.Cms.Engine;
using Telerik.Cms.Web;

namespace Telerik.Web
{
    public interface IUrlService
    {
        string ResolveLanguageUrl(string url);

        string ResolveLanguageUrl(string url, CultureInfo culture);

        string UnresolveLanguageUrl(string path);

        string UnresolveLanguageUrl(string path, out string languageCode);

        bool TryResolveDynamicLinks(ref string text);

        bool SetCurrentCulture(HttpContext context, bool rewritePath);

        /// <summary>
        /// Gets the URL context, that is the context related to the current page.
        /// </summary>
        /// <param name="pageId">The page id.</param>
        /// <returns></returns>
        ICmsUrlContext GetUrlContext(Guid pageId);

        void SubscribeExternalEvent(string eventKey, EventHandler<ExternalEventArgs> eventHandler);

        void UnsubscribeExternalEvent(string eventKey, EventHandler<ExternalEventArgs> eventHandler);
    }
}
