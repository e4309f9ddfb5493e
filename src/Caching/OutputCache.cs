using System;
using System.Collections.Generic;

namespace Telerik.Caching
{
    /// <summary>
    /// Provides output cache for any type of content (text, HTML, images, generates documents, etc...)
    /// </summary>
    public class OutputCache
    {
        /// <summary>
        /// List of output caches. In order to register cache you have to do this from the creation code of the cache (this.cms.CachingProviders.Dictionary["displayCache"] = new MemoryCachingProvider();)
        /// Every compiled provider has to be added to the outputCache. This is necessary for the purges of the internal output caches.
        /// Example: cms.CachingProviders.Dicionary["Media"]=DiskCache.Instance
        /// </summary>
        private static IList<string> extensions = new List<string>();
        private static IDictionary<string, CachingManager> caches = new Dictionary<string, CachingManager>();
        

        /// <summary>
        /// Gets if the output cache is enabled (if any provider is registered).
        /// </summary>
        public static bool Enabled
        {
            get
            {
                return OutputCache.caches.Count > 0;
            }
        }

        /// <summary>
        /// This method registers cache so that later it can be quiqly purged
        /// </summary>
        /// <param name="manager">The manager on which we need to register a change event.</param>
        public static void RegisterCache(CachingManager manager)
        {
            lock (caches)
            {
                if (!OutputCache.caches.Keys.Contains(manager.UniqueID))
                {
                    OutputCache.caches.Add(manager.UniqueID, manager);
                }
            }
        }

        /// <summary>
        /// Registers the extension of all accessed cached items. This is necessary for the purge routine.
        /// </summary>
        /// <param name="extension">The extension.</param>
        public static void RegisterExtension(string extension)
        {
            lock (OutputCache.extensions)
            {
                if (!OutputCache.extensions.Contains(extension))
                {
                    OutputCache.extensions.Add(extension);
                }
            }
        }

        /// <summary>
        /// Validates the extension. If the extension does not appear in the cached extensions we do not have to anything, because there is not any cached item with that extension.
        /// This will speed up the cache invalidation.
        /// </summary>
        /// <param name="extension">The extension.</param>
        public static bool ValidateExtension(string extension)
        {
            lock (OutputCache.extensions)
            {
                return OutputCache.extensions.Contains(extension);
            }
        }

        /// <summary>
        /// Gets the cached item from the cahched urls (a url may have been cached by more than one provider but only one is valid).
        /// </summary>
        /// <param name="url">The url of the item.</param>
        /// <returns>The cached data for that url (HTML content, byte data, ...)</returns>
        public static CachedItem Get(string url)
        {
            lock (caches)
            {
                CachedItem item = null;
                // try retrieving the item for ever provider
                // this always returns the first item, even if not the last provider has that url
                foreach (CachingManager cache in caches.Values)
                {
                    item = cache.Get(url) as CachedItem;
                    if (item != null)
                        break;
                }
                return item;
            }
        }
    }
}
