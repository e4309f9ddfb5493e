/*
 * Contract that returns an array of ASP.NET CacheDependency objects.
 */
using System.Web.Caching;

namespace Telerik.Caching
{
    public interface ICacheableObject
    {
        CacheDependency[] GetDependencies();
    }
}
