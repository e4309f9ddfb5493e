/*
 * Obsolete contract carrying a settable ControlPanelID string; its attribute points to
 * Telerik.Web.ICommandPanel instead.
 */
using System;
using Telerik.Web;

namespace Telerik
{
    [Obsolete("Use Telerik.Web.ICommandPanel instead. There is also base implementation for this interface Telerik.Web.CommandPanelBase")]
    public interface IControlPanelCommand
	{
		string ControlPanelID {get; set;}
	}
}
