/*
 * Two ways to fetch content: through a web request or directly.
 */
namespace Telerik.Framework.Search
{
    public enum RetrievalMethod
    {
        WebRequest,
        Direct
    }
}
