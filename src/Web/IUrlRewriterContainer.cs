/*
 * Contract for anything that can supply an IUrlRewriterService instance.
 */
using Telerik.Web;

namespace Telerik.Web
{
	public interface IUrlRewriterContainer
	{
		IUrlRewriterService GetUrlRewriterService();
	}
}
