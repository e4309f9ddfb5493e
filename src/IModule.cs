/*
 * Base module contract with read-only name, title and description strings; IWebModule extends it.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Framework.Configuration;

using Telerik.Web;

namespace Telerik
{
	public interface IModule
	{
		string Name {get;}
		string Title {get;}
		string Description {get;}
	}

}
