/*
 * Obsolete title and status contract; its attribute points to Telerik.Web.IControlPanel and
 * ControlPanelBase instead.
 */
using System;
using Telerik.Web;
namespace Telerik	
{
	[Obsolete("Use Telerik.Web.IControlPanel instead. There is also base implementation for this interface Telerik.Web.ControlPanelBase")]
	public interface IControlPanel
	{
		string Title {get;}
		string Status {get;}
	}
}
