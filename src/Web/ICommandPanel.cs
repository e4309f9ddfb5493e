using Telerik.Web;


namespace Telerik.Web
{
	/// <summary>
	/// Objects that implement this interface can be put on the right side toolbar
	/// </summary>
	public interface ICommandPanel
	{
		/// <summary>
		/// The name of the command panel
		/// </summary>
		string Name {get;}

		/// <summary>
		/// The title - will be shown as label
		/// </summary>
		string Title {get;}
        
        /// <summary>
        /// Returns the containing control panel this control belongs to. Do not
        /// cache this property
        /// </summary>
        IControlPanel ControlPanel {get;}

        /// <summary>
        /// This method is called when this command panel needs to be refreshed.
        /// Should refresh all the sub-controls.
        /// </summary>
        void Refresh();
	}

    public interface ICommandPanelEx : ICommandPanel
    {
        new IControlPanel ControlPanel
        {
            get;
            set;
        }

    }
}
