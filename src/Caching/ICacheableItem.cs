/*
 * Contract reporting whether caching is needed, plus its cache settings, dependency and manager.
 */
using System.Web.Caching;

namespace Telerik.Caching
{
    public interface ICacheableItem
    {
        bool RequireCaching { get; }
        ICacheSettings CacheSettings { get; }

        CacheDependency GetDependency();

        CachingManager Cache { get; }
    }
}
