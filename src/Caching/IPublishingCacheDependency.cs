/*
 * Contract for a dependency that hands back its IPublishingProvider.
 */
namespace Telerik.Caching
{
    public interface IPublishingCacheDependency
    {
        IPublishingProvider GetProvider();
    }
}
