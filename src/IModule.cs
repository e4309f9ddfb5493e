using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Configuration;
using Telerik.Framework.Configuration;
using Telerik.Framework.Data;
using Telerik.Framework.DynamicData;
using Telerik.Framework.Localization;
using Telerik.UI;

using Telerik.Web;
using Telerik.Web.Management;

namespace Telerik
{
	public interface IModule
	{
		string Name {get;}
		string Title {get;}
		string Description {get;}
	}

}
