using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Web.Caching;
using Telerik.Framework.Configuration;

namespace Telerik.Caching
{
    /// <summary>
    /// Provides caching functionality for the whole system.
    /// </summary>
    public class CachingManager : ManagerBase<CachingProvider>
    {
        /// <summary>
        /// Key for cache objects that cannot be cached.
        /// </summary>
        public static readonly string NoCache = "*NO*CACHE*";

        private string uniqueID;

        /// <summary>
        /// Default ctor.
        /// </summary>
        public CachingManager()
        {
        }

        /// <summary>
        /// Initializes an instance of <c>CachingManager</c> with a <c>CachingProvider</c> that has the specified name.
        /// </summary>
        /// <param name="providerName">The provider's name.</param>
        public CachingManager(string providerName) : base(providerName) { }

        /// <summary>
        /// Generates the unique identifier of the cache.
        /// </summary>
        public virtual string UniqueID
        {
            get
            {
                if (uniqueID == null)
                {
                    uniqueID = "sf_" + ModuleName + "_" + Provider.Name;
                }

                return uniqueID;
            }
        }

        /// <summary>
        /// Generates the unique identifier for a cached item.
        /// Appends the cache's ID to the item key.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <returns>The newly generated key.</returns>
        protected virtual string GenerateKey(string key)
        {
            return UniqueID + "_" + key;
        }

        #region CachingProvider Proxy members

        /// <summary>
        /// Returns the value associated with the specified key
        /// from the underlying datastore, or null if that
        /// item is not in the cache.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        public object Get(string key)
        {
            return this.Provider.Get(this.GenerateKey(key));
        }

        /// <summary>
        /// Adds the specified value to the cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        public void Insert(string key, object value)
        {
            this.Provider.Insert(this.GenerateKey(key), value);
        }

        /// <summary>
        /// Adds the specified value to the cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        public void Insert(string key, object value, CacheDependency dependencies)
        {
            this.Provider.Insert(this.GenerateKey(key), value, dependencies);
        }

        /// <summary>
        /// Adds the specified value to the cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        /// <param name="duration">The caching duration.</param>
        /// <param name="slidingExpiration">Determines whether sliding expiration is enabled.</param>
        public void Insert(string key, object value, CacheDependency dependencies, int duration, bool slidingExpiration)
        {
            this.Provider.Insert(this.GenerateKey(key), value, dependencies, duration, slidingExpiration);
        }

        /// <summary>
        /// Adds the specified value to the cache, overwriting the old value if
        /// it already exists.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <param name="value">The value to add or replace.</param>
        /// <param name="dependencies">File or cache key dependencies for this insertion.</param>
        /// <param name="settings">The cache settings.</param>
        public void Insert(string key, object value, CacheDependency dependencies, ICacheSettings settings)
        {
            this.Provider.Insert(this.GenerateKey(key), value, dependencies, settings);
        }

        /// <summary>
        /// Removes the specified object from the Cache.
        /// </summary>
        /// <param name="key">Unique cache identifier for removing.</param>
        /// <returns>The removed object.</returns>
        public object Remove(string key)
        {
            return this.Provider.Remove(this.GenerateKey(key));
        }

        /// <summary>
        /// Gets an enumerator for the object store.
        /// </summary>
        /// <returns>An enumerator for the object store.</returns>
        public IEnumerator GetEnumerator()
        {
            return this.Provider.GetEnumerator();
        }

        /// <summary>
        /// Gets a value indicating the duration of the cache's items.
        /// </summary>
        /// <value>The duration value.</value>
        public int Duration { get { return this.Provider.Duration; } }

        /// <summary>
        /// Gets a value indicating whether a items will have a sliding expiration.
        /// </summary>
        /// <value>true, if items will have a sliding exipration; false, otherwise.</value>
        public bool SlidingExpiration { get { return this.Provider.SlidingExpiration; } }

        /// <summary>
        /// Creates an instance of <c>CacheSettings</c> which holds parameters for insert into cache.
        /// </summary>
        /// <returns>A configured CacheSettings instance.</returns>
        public ICacheSettings CreateCacheSettings()
        {
            return CreateCacheSettings(Duration, SlidingExpiration);
        }

        /// <summary>
        /// Creates an instance of <c>CacheSettings</c> which holds parameters for insert into cache.
        /// </summary>
        /// <param name="duration">The duration of the cache entry.</param>
        /// <param name="slidingExpiration">Specifies whether the cache entry has sliding expiration.</param>
        /// <returns>A configured CacheSettings instance.</returns>
        public ICacheSettings CreateCacheSettings(int duration, bool slidingExpiration)
        {
            return this.Provider.CreateCacheSettings(duration, slidingExpiration);
        }
        #endregion

        #region Manager abstracts
        /// <summary>
        /// Gets the collection of providers which manager have to initialize and 
        /// user in order to manage the system.
        /// </summary>
        protected override ProviderSettingsCollection ProvidersSettings
        {
            get { return ConfigHelper.Handler.Caching.Providers; }
        }

        /// <summary>
        /// Gets the name of the default provider that has to be used for all
        /// operations of the module.
        /// </summary>
        public override string DefaultProvider
        {
            get { return ConfigHelper.Handler.Caching.DefaultProvider; }
        }

        /// <summary>
        /// Gets the module that is managed by the manager.
        /// </summary>
        public override string ModuleName
        {
            get { return "Caching"; }
        }
        #endregion

        /// <summary>
        /// Gets a <c>IDictionary&lt;CachingProvider&gt;</c> list of the
        /// underlying caching providers the current manager uses.
        /// </summary>
        /// <returns>A <c>IDictionary&lt;CachingProvider&gt;</c> list of the providers the current manager uses.</returns>
        public static IDictionary<string, CachingProvider> Providers
        {
            get { return (CachingManager.providers == null) ? new CachingManager().GetProviders() : CachingManager.providers; }
        }
    }
}
