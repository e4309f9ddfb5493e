using System.Configuration;

namespace Telerik.Caching
{
    /// <summary>
    /// Defines settings used by the CachingProvider.
    /// </summary>
    public class CacheSettingsElement : ConfigurationElement, ICacheSettings
    {
        /// <summary>
        /// Gets the cache duration.
        /// </summary>
        /// <value>The cache duration.</value>
        [ConfigurationProperty("duration", DefaultValue = 0, IsRequired = false)]
        public int Duration
        {
            get { return (int)this["duration"]; }
            set { this["duration"] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the cache has a sliding expiration.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the cache has a sliding expiration; otherwise, <c>false</c>.
        /// </value>
        [ConfigurationProperty("slidingExpiration", DefaultValue = false, IsRequired = false)]
        public bool SlidingExpiration
        {
            get { return (bool)this["slidingExpiration"]; }
            set { this["slidingExpiration"] = value; }
        }
    }
}
