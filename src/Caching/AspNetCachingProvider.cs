using System;
using System.Collections;
using System.Configuration.Provider;
using System.Web;
using System.Web.Caching;

namespace Telerik.Caching
{
    /// <summary>
    /// Provides a caching functionality for storing objects in the ASP.NET cache.
    /// </summary>
    public class AspNetCachingProvider : CachingProvider
    {
        /// <summary>
        /// Returns the value associated with the specified key
        /// from the ASP.NET cache, or null if that
        /// item is not in the cache.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        public override object Get(string key)
        {
            return HttpRuntime.Cache.Get(key);
        }

        /// <summary>
        /// Adds the specified value to the ASP.NET cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        public override void Insert(string key, object value)
        {
            this.Insert(key, value, null);
        }

        /// <summary>
        /// Adds the specified value to the ASP.NET cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        public override void Insert(string key, object value, CacheDependency dependencies)
        {
            this.Insert(key, value, dependencies, this.Duration, this.SlidingExpiration);
        }

        /// <summary>
        /// Adds the specified value to the ASP.NET cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        /// <param name="duration">The caching duration.</param>
        /// <param name="slidingExpiration">Determines whether sliding expiration is enabled.</param>
        public override void Insert(string key, object value, CacheDependency dependencies, int duration, bool slidingExpiration)
        {
            if (slidingExpiration)
                HttpRuntime.Cache.Insert(key, value, dependencies, Cache.NoAbsoluteExpiration, TimeSpan.FromSeconds(duration));
            else
                HttpRuntime.Cache.Insert(key, value, dependencies, DateTime.UtcNow.AddSeconds(duration), Cache.NoSlidingExpiration);
        }

        /// <summary>
        /// Adds the specified value to the ASP.NET cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        /// <param name="info">The cache settings.</param>
        public override void Insert(string key, object value, CacheDependency dependencies, ICacheSettings info)
        {
            if (info == null)
                this.Insert(key, value, dependencies);
            else
                this.Insert(key, value, dependencies, info.Duration, info.SlidingExpiration);
        }

        /// <summary>
        /// Removes the specified object from the ASP.NET cache.
        /// </summary>
        /// <param name="key">Unique cache identifier for removing.</param>
        /// <returns>The removed object.</returns>
        public override object Remove(string key)
        {
            return HttpRuntime.Cache.Remove(key);
        }

        /// <summary>
        /// Gets an enumerator for the object store.
        /// </summary>
        /// <returns>An enumerator for the object store.</returns>
        public override IEnumerator GetEnumerator()
        {
            return HttpRuntime.Cache.GetEnumerator();
        }
    }
}
