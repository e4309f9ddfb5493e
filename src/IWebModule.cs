/*
 * Extends IModule with UI: builds a control panel under a TemplateControl parent and lists toolbox
 * items, while the obsolete toolbox method is marked to return an empty array.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;

using Telerik.Web;

namespace Telerik
{
	public interface IWebModule : IModule
	{
		Control CreateControlPanel(TemplateControl parent);

        [Obsolete("The method should return empty array")]
        IControlPanelCommand[] CreateToolBoxControls(TemplateControl parent);

        IList<IToolboxItem> Controls { get; }
    }
}
