namespace Telerik.Caching
{
    /// <summary>
    /// Represents cache setting for caching item in a specific caching provider.
    /// </summary>
    public class CacheSettings : ICacheSettings
    {
        private int duration;
        private bool slidingExpiration;

        /// <summary>
        /// Initializes instance of <see cref="CacheSettings"/> with a duration and sliding expiration flag.
        /// </summary>
        /// <param name="duration">The duration in seconds for which the item will live in cache unless it is invalidated by a dependency.</param>
        /// <param name="slidingExpiration">Determines whether the item will be removed from the cache if it is not accessed for the specified duration.</param>
        public CacheSettings(int duration, bool slidingExpiration)
        {
            this.duration = duration;
            this.slidingExpiration = slidingExpiration;
        }

        /// <summary>
        /// Gets the duration.
        /// </summary>
        public int Duration
        {
            get
            {
                return this.duration;
            }
        }

        /// <summary>
        /// If set to true, gets the indication that once per duration the caching item `s duration will be resetet.
        /// </summary>
        public bool SlidingExpiration
        {
            get
            {
                return this.slidingExpiration;
            }
        }
    }
}
