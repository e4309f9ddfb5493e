/*
 * Tool contract with name, title, description and a control panel factory.
 */
using System.Web.UI;


namespace Telerik
{
	public interface ITool
	{
		string Name {get;}
		string Title {get;}
		string Description {get;}
		Control CreateControlPanel(TemplateControl parent);
	}
}
