using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Web.Caching;

namespace Telerik.Caching
{
    /// <summary>
    /// Base class for all caching providers.
    /// </summary>
    public abstract class CachingProvider : ProviderBase
    {
        private int duration;
        private bool slidingExpiration;

        /// <summary>
        /// Gets a value indicating the duration of the cache's items.
        /// </summary>
        /// <value>The duration value.</value>
        public virtual int Duration { get { return duration; } }

        /// <summary>
        /// Gets a value indicating whether a items will have a sliding expiration.
        /// </summary>
        /// <value>true, if items will have a sliding exipration; false, otherwise.</value>
        public virtual bool SlidingExpiration { get { return slidingExpiration; } }

        /// <summary>
        /// Returns the value associated with the specified key
        /// from the underlying datastore, or null if that
        /// item is not in the cache.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        public abstract object Get(string key);

        /// <summary>
        /// Adds the specified value to the cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        public abstract void Insert(string key, object value);

        /// <summary>
        /// Adds the specified value to the cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        public abstract void Insert(string key, object value, CacheDependency dependencies);

        /// <summary>
        /// Adds the specified value to the cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        /// <param name="duration">The caching duration.</param>
        /// <param name="slidingExpiration">Determines whether sliding expiration is enabled.</param>
        public abstract void Insert(string key, object value, CacheDependency dependencies, int duration, System.Boolean slidingExpiration);

        /// <summary>
        /// Adds the specified value to the cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        /// <param name="settings">The cache settings.</param>
        public abstract void Insert(string key, object value, CacheDependency dependencies, ICacheSettings settings);

        /// <summary>
        /// Removes the specified object from the Cache.
        /// </summary>
        /// <param name="key">Unique cache identifier for removing.</param>
        /// <returns>The removed object.</returns>
        public abstract object Remove(string key);

        /// <summary>
        /// Gets an enumerator for the object store.
        /// </summary>
        /// <returns>An enumerator for the object store.</returns>
        public abstract IEnumerator GetEnumerator();

        /// <summary>
        /// Creates an instance of <c>CacheSettings</c> which holds parameters for insert into cache.
        /// </summary>
        /// <param name="duration">The duration of the cache entry.</param>
        /// <param name="slidingExpiration">Specifies whether the cache entry has sliding expiration.</param>
        /// <returns>A configured CacheSettings instance.</returns>
        public virtual ICacheSettings CreateCacheSettings(int duration, bool slidingExpiration)
        {
            return new CacheSettings(duration, slidingExpiration);
        }

        /// <summary>
        /// Initializes the settings of the caching provider.
        /// </summary>
        /// <param name="name">Name of the provider.</param>
        /// <param name="config">Collection of settings.</param>
        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);

            var durationStr = config["duration"];
            if (durationStr == null)
                duration = 120;
            else if (!Int32.TryParse(durationStr, out duration))
                throw new ProviderException("Value must be an integer: duration");

            var sliding = config["slidingExpiration"];
            if (sliding == null)
                slidingExpiration = false;
            else if (!Boolean.TryParse(sliding, out slidingExpiration))
                throw new ProviderException("Value must be a bool: slidingExpiration");
        }
    }
}
