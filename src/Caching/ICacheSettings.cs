/*
 * Exposes a duration as an int and a sliding-expiration flag.
 */
namespace Telerik.Caching
{
    public interface ICacheSettings
    {
        int Duration { get; }

        bool SlidingExpiration { get; }
    }
}
