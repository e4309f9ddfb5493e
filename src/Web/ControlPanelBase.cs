/*
 * Base composite control for a control panel, rendered as a div, with a settable title, a status
 * that subclasses set through sts, and an array of command panels.
 */
namespace Telerik.Web {
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public abstract class ControlPanelBase : CompositeControl, IControlPanel {
		protected string tlt;
		protected string sts;
		protected ICommandPanel[] commandPnls;

		public ControlPanelBase() {
		}

		public ControlPanelBase(string title) {
			this.tlt = title;
		}

		public virtual string Title {
			get {
				return this.tlt;
			}
			set {
				this.tlt = value;
			}
		}

		public virtual string Status {
			get {
				return this.sts;
			}
		}

		public virtual ICommandPanel[] CommandPanels {
			get {
				// Lazily substitutes an empty array, so this getter never returns null even if a
				// subclass leaves commandPnls unset.
				if(this.commandPnls == null) {
					this.commandPnls = new ICommandPanel[0];
				}
				return this.commandPnls;
			}
		}
		
		public virtual void Refresh() {
			base.RecreateChildControls();
		}

		protected override HtmlTextWriterTag TagKey {
			get {
				return HtmlTextWriterTag.Div;
			}
		}
	}
}
