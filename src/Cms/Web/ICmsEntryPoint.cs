/*
 * Contract exposing one read-only flag, AllowCacheSubstitution, for an entry point.
 */
namespace Telerik.Cms.Web
{
	public interface ICmsEntryPoint
	{
		bool AllowCacheSubstitution {get;}
	}
}
