/*
 * Decides once, in the static constructor, whether the CMS is hosted by trying to resolve a helper
 * type from an assembly-qualified name, and offers per-request lookups on the current HttpContext.
 * Crawler detection stores its answer in HttpContext.Items, so the user-agent check runs at most
 * once per request. CurrentUrl reads its per-request item only when hosting was detected.
 */
using System;
using System.Web;

using Telerik.Cms.Web;

namespace Telerik
{
    public static class CmsContext
    {
        private static bool isCmsHosted;

        static CmsContext()
        {
            // Type.GetType returns null when the named type cannot be found, which leaves
            // isCmsHosted false.
            if (GetCmsHelperType() != null)
            {
                isCmsHosted = true;
            }
        }

        public static bool IsCmsHosted
        {
            get
            {
                return isCmsHosted;
            }
        }

        public static bool IsRequestCrawler(HttpContext context)
        {
            if (context != null)
            {
                object value = context.Items["SF_Crawler"];
                // A value stored by an earlier call in the same request is unboxed as a bool and
                // returned.
                if (value != null)
                {
                    return (bool)value;
                }
                else
                {
                    // A missing request or user agent counts as not a crawler. Otherwise the agent
                    // must start with the prefix, compared without regard to case.
                    var isCrawler = context.Request != null && context.Request.UserAgent != null && context.Request.UserAgent.StartsWith("Sitefinity Crawler", StringComparison.OrdinalIgnoreCase);
                    context.Items["SF_Crawler"] = isCrawler;
                    return isCrawler;
                }
            }
            // A null context gives false, and nothing is stored.
            return false;
        }

        [Obsolete("Use IsRequestCrawler(HttpContext context) method")]
        public static bool IsCrawlerRequest 
        {
            get 
            { 
                return IsRequestCrawler(HttpContext.Current); 
            }
        }

        public static ICmsUrlContext CurrentUrl
        {
            get
            {
                if (isCmsHosted && HttpContext.Current != null)
                {
                    // Returns null if no item was stored under this key.
                    return (ICmsUrlContext)HttpContext.Current.Items["cmsurlcontext"];
                }

                return null;
            }
        }

        public static CmsHttpRequest CurrentRequest
        {
            get { return CmsHttpRequest.Current; }
        }

        private static Type GetCmsHelperType()
        {
            string typeName = "Telerik.Cms.Web.CmsHelper, Telerik.Cms";
            return Type.GetType(typeName);
        }

        public static string CurrentRequestKey = "CmsHttpRequest";
    }
}
