using System;
using System.Collections.Generic;
using System.Web.Caching;
using System.Collections;
using System.Data.SqlClient;

using System.Web;
using Telerik;
using Telerik.Framework.Configuration;

namespace Telerik.Caching
{
    /// <summary>
    /// Represents a caching provider which utilizes the ASP.NET Cache as its cache storage.
    /// </summary>
    public class MemoryCachingProvider : CachingProvider
    {
        private Cache _cache = null;

        /// <summary>
        /// Gets the value of the specified item from the Cache.
        /// </summary>
        /// <param name="key">The key that identifies the item to be get form the cache.</param>
        /// <returns>The cached item or null reference if the specified key does not return a cached item.</returns>
        public override object Get(string key)
        {
            return this.cache.Get(key);
        }

        /// <summary>
        /// Inserts an item in the cache with the specified key, duration and sliding expiration flag from the configuraiton of the running application.
        /// </summary>
        /// <param name="key">The cache key used to reference the item.</param>
        /// <param name="value">The item to be cached.</param>
        public override void Insert(string key, object value)
        {

            Insert(key, value, null, this.Duration, this.SlidingExpiration);
        }

        /// <summary>
        /// Inserts an item in the cache with the specified key.
        /// </summary>
        /// <param name="key">The cache key used to reference the item.</param>
        /// <param name="value">The item to be cached.</param>
        /// <param name="dependencies">The file or cache key dependencies for the item. When any dependency changes, the object becomes invalid and is removed from the cache. If there are no dependencies, this parameter contains null.</param>
        public override void Insert(string key, object value, CacheDependency dependencies)
        {

            this.Insert(key, value, dependencies, this.Duration, this.SlidingExpiration);
        }

        /// <summary>
        /// Inserts an item to the Cache using the specified settings on the specified CachingProvider. This method does not require that the passed in item is ICacheable.
        /// </summary>
        /// <param name="key">The cache key used to reference the item.</param>
        /// <param name="value">The item to be cached.</param>
        /// <param name="dependencies">The file or cache key dependencies for the item. When any dependency changes, the object becomes invalid and is removed from the cache. If there are no dependencies, this parameter contains null.</param>
        /// <param name="settings">The settings for cacheing the item in the provder. The cache settins represent how much time and if the cached item will be in cache.</param>
        public override void Insert(string key, object value, CacheDependency dependencies, ICacheSettings settings)
        {

            if (settings != null)
                this.Insert(key, value, dependencies, settings.Duration, settings.SlidingExpiration);
            else
                this.Insert(key, value, dependencies);
        }

        /// <summary>
        /// Inserts an item in the cache with the specified key and duration, sliding expiration flag.
        /// </summary>
        /// <param name="key">The cache key used to reference the item.</param>
        /// <param name="value">The item to be cached.</param>
        /// <param name="dependencies">The file or cache key dependencies for the item. When any dependency changes, the object becomes invalid and is removed from the cache. If there are no dependencies, this parameter contains null.</param>
        /// <param name="duration">The duration for which the item will be stored in the cache.</param>
        /// <param name="slidingExpiration">The flag which determines whether the sliding expiration is turned on or not for the cached item.</param>
        public override void Insert(string key, object value, CacheDependency dependencies, int duration, bool slidingExpiration)
        {
            DateTime absoluteExpire;
            TimeSpan relativeExpire;

            if (slidingExpiration)
            {
                absoluteExpire = System.Web.Caching.Cache.NoAbsoluteExpiration;
                relativeExpire = TimeSpan.FromSeconds(Convert.ToDouble(duration));
            }
            else
            {
                absoluteExpire = DateTime.Now.AddSeconds(Convert.ToDouble(duration));
                relativeExpire = System.Web.Caching.Cache.NoSlidingExpiration;
            }

            cache.Insert(key, value, dependencies, absoluteExpire, relativeExpire);
        }

        /// <summary>
        /// Inserts an item in the cache with the specified key and its absolute expiration time.
        /// </summary>
        /// <param name="key">The cache key used to reference the item.</param>
        /// <param name="value">The item to be cached.</param>
        /// <param name="dependencies">The file or cache key dependencies for the item. When any dependency changes, the object becomes invalid and is removed from the cache. If there are no dependencies, this parameter contains null.</param>
        /// <param name="absoluteExpiration">The time at which the inserted object expires and is removed from the cache. If you are using absolute expiration, the slidingExpiration parameter must be NoSlidingExpiration.</param>
        public void Insert(string key, object value, CacheDependency dependencies, DateTime absoluteExpiration)
        {

            cache.Insert(key, value, dependencies, absoluteExpiration, System.Web.Caching.Cache.NoSlidingExpiration);
        }

        /// <summary>
        /// Removes the specified item from the cache.
        /// </summary>
        /// <param name="key">The key that identifies the item to be removed from the cache.</param>
        /// <returns>The removed item, or null reference if the key was not found.</returns>
        public override object Remove(string key)
        {
            return this.cache.Remove(key);
        }

        /// <summary>
        /// Returns an enumerator of all the items stored in the cache.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            return this.cache.GetEnumerator();
        }

        /// <summary>
        /// Gets the cache of the Caching Provider.
        /// </summary>
        protected Cache cache
        {
            get
            {
                if (this._cache == null)
                {
                    _cache = System.Web.HttpRuntime.Cache;
                }
                return this._cache;
            }
        }
    }
}
