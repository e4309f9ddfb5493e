/*
 * Base composite control for a command panel, holding the control panel passed to the constructor
 * and an optional name; subclasses supply the title through titleImpl, and Refresh rebuilds the
 * child controls.
 */
namespace Telerik.Web {
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public abstract class CommandPanelBase : CompositeControl, ICommandPanel {
		private string name;
		protected string titleImpl;
		private IControlPanel controlPanel;

		public CommandPanelBase(IControlPanel controlPanel) {
			this.controlPanel = controlPanel;
		}

		public CommandPanelBase(IControlPanel controlPanel, string name)
			: this(controlPanel) {
			this.name = name;
		}

		public virtual string Name {
			get {
				return this.name;
			}
		}

		public virtual string Title {
			get {
				return this.titleImpl;
			}
		}

		public virtual IControlPanel ControlPanel {
			get {
				return this.controlPanel;
			}
		}
		/// <summary>
		/// Recreating child controls drops the current ones so they are rebuilt on the next
		/// child-control pass.
		/// </summary>
		public virtual void Refresh() {
			base.RecreateChildControls();
		}
	}
}
