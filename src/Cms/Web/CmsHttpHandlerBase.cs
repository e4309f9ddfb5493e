using System;
using System.Web;
using System.Web.Caching;
using System.IO;

using Telerik.Caching;
using OutputCache = Telerik.Caching.OutputCache;

namespace Telerik.Cms.Web
{
    /// <summary>
    /// Base class for CMS HTTP handlers (ASHX)
    /// </summary>
    public abstract class CmsHttpHandlerBase : IHttpHandler 
    {
		#region Abstract Methods

		/// <summary>
        /// Gets the content item with which the operations will work onwards.
        /// </summary>
        /// <returns>The content idem passed to the handler. E.g via query string or from the url</returns>
        protected abstract object GetContentItem(HttpContext context);

        /// <summary>
		/// Gets the response stream source. This is the actual content for the item
		/// </summary>
		/// <param name="item">The item for which we need the stream source</param>
        /// <param name="responseSettings">The settings for the response</param>
		/// <returns>The response content for the specified item</returns>
        protected abstract object GetContentData(HttpContext context, string extension, object item, out ResponseSettings responseSettings);

        /// <summary>
        /// Sets the response headers
        /// </summary>
        /// <param name="context">Context for the current ASHX call</param>
        /// <param name="settings">The response settings for the current content</param>
        protected abstract void SetResponseSettings(HttpContext context, ResponseSettings settings);

		#endregion

		#region Virtual Methods

        /// <summary>
        /// Adds the content item (the data source) and the associated context in the cache
        /// </summary>
        /// <param name="context">The context of the current ASHX response</param>
        /// <param name="item">The item to be added (e.g. an instance of TextAssetWrapper, this is not the final content that will be shown)</param>
        /// <param name="cache">The cache in which the item must be added</param>
        protected virtual bool AddItemToCache(HttpContext context, CachedItem item, CachingManager cache, CacheDependency cacheDependency, ICacheSettings cacheSettings)
        {
            cache.Insert(context.Request.RawUrl.ToLower(), item, cacheDependency, cacheSettings);
            return true;
        }

        /// <summary>
        /// Creates a cached item given the content data and the response settings.
        /// </summary>
        /// <param name="data">The content item for which we need a cached element</param>
        /// <param name="responseSettings">The response settings</param>
        protected virtual CachedItem CreateCachedItem(object data, ResponseSettings responseSettings, SetResponseDelegate setResponseDelegate)
        {
            return new CachedItem(data, responseSettings, setResponseDelegate);
        }

        /// <summary>
        /// This method is used to determine how to retrieve a caching manager successfully
        /// </summary>
        protected virtual CachingManager GetCachingManager(ICacheableItem cacheableItem)
        {
            return cacheableItem.Cache;
        }

        /// <summary>
        /// Gets the cache settings.
        /// </summary>
        /// <param name="cacheableItem">The cacheable item.</param>
        protected virtual ICacheSettings GetCacheSettings(CachingManager cache, ICacheableItem cacheableItem)
        {
            return cacheableItem.CacheSettings;
        }
		#endregion
		#region IHttpHandler Members

        /// <summary>
        /// Gets whether the HttpHandler can be re-used.
        /// </summary>
        public bool IsReusable 
        {
            get {return true;}
        }

        /// <summary>
        /// Dumps the content of the requested item itu the output stream. And stores the response in cache if any caching settings apply
        /// </summary>
        /// <param name="context">The context of the current ASHX response</param>
        public virtual void ProcessRequest(HttpContext context)
        {
            // get the content item from the data source
            object item = GetContentItem(context);
            if (item == null)
            {
                throw new HttpException(404, "Item not found");
            }

            // get the data source
            string extension = CmsHttpRequest.Current.LongExtension;
            ResponseSettings settings = null;
            object data = GetContentData(context, extension, item, out settings);
            if (data == null)
            {
                throw new HttpException(404, "Item not found");
            }

            // Response obeys all checks if needed to dump data
            // increases performance by returning 304 not modified
            SetResponseSettings(context, settings);

            if (data != null)
            {
                #region dump the content in the stream
                if (context.Response.StatusCode != 304)
                {
                    if (data is CustomResponseDataWriter)
                    {
                        (data as CustomResponseDataWriter).Write(context.Response);
                    }
                    else if (data is byte[])
                    {
                        if ((data as byte[]).Length > 0)
                        {
                            context.Response.BinaryWrite(data as byte[]);
                        }
                    }
                    else if (data is string)
                    {
                        context.Response.Write(data as string);
                    }
                    else
                    {
                        throw new InvalidDataException("Invalid content data.");
                    }
                }
                #endregion

                #region add the content in cache
                ICacheableItem cacheableItem = item as ICacheableItem;
                if (cacheableItem != null && cacheableItem.RequireCaching)
                {
                    // get the cache (may be null, even if the item wants caching)
                    CachingManager cache = GetCachingManager(cacheableItem);

                    if (cache != null)
                    {
                        CachedItem cachedItem = CreateCachedItem(data, settings, SetResponseSettings);
                        
                        bool added = AddItemToCache(context, cachedItem, cache, cacheableItem.GetDependency(), this.GetCacheSettings(cache, cacheableItem));
                        if (added)
                        {
                            OutputCache.RegisterCache(cache);
                            OutputCache.RegisterExtension(extension);
                        }
                    }
                }
                #endregion
            }

            context.Response.End();
        }
		#endregion
	}

    /// <summary>
    /// Handles custom response write delegates.
    /// </summary>
    public class CustomResponseDataWriter
    {
        private ResponseWriteDelegate responseWriteDelegate;
        private object data;

        /// <summary>
        /// Creates a new instance of <see cref="CustomResponseDataWriter"></see> with the specified data and response writer.
        /// </summary>
        /// <param name="data">The content data to be stored.</param>
        /// <param name="responseWriteDelegate">The response write write.</param>
        public CustomResponseDataWriter(object data, ResponseWriteDelegate responseWriteDelegate)
        {
            this.data = data;
            this.responseWriteDelegate = responseWriteDelegate;
        }

        /// <summary>
        /// Writes the content using the content data and the delegate that was passed in the constructor.
        /// </summary>
        /// <param name="response">The response.</param>
        public void Write(HttpResponse response)
        {
            if (responseWriteDelegate != null)
                responseWriteDelegate(response, data);
        }
    }
}
