using Telerik.Web;

namespace Telerik.Web
{
	public interface IControlPanel
	{
		string Title {get;}
		string Status {get;}

        /// <summary>
        /// Gets the command panels.
        /// </summary>
        /// <value>The command panels.</value>
        ICommandPanel[] CommandPanels { get; }

        /// <summary>
        /// This method is called when this control panel needs to be refreshed.
        /// Should refresh all the command panels implementations.
        /// </summary>
        void Refresh();
    }
}
