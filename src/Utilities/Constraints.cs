/*
 * Expresses runtime checks as IConstraint objects: Eval reports whether a condition holds and
 * Message explains a failure. And combines several constraints, and Constraints.Enforce throws a
 * ConsistencyException with the message when Eval returns false.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

#endregion

namespace Telerik.Utilities
{
	public class And : IConstraint
	{
		private IConstraint[] constraints;
		private string message = String.Empty;
		public And (params IConstraint[] constraints)
		{
			this.constraints = constraints;
		}
		public string Message
		{
			get
			{
				return message;
			}
		}
		public bool Eval()
		{
			bool result = true;
			message = String.Empty;
			// Every constraint is evaluated even after one fails, so the message collects one
			// newline-prefixed line per failure.
			foreach(IConstraint constraint in constraints)
			{
				if (! constraint.Eval() ) 
				{
					message = message + "\n" + constraint.Message;
					result = false;
				}
			}
			return result;
		}
	}

	public class Constraints
	{
		public static void Enforce(IConstraint constraint)
		{
			if (!constraint.Eval()) throw new ConsistencyException(constraint.Message);
		}
	}
}
