namespace Telerik.Utilities
{
	/// <summary>
	/// Defines a log constraint
	/// </summary>
	public interface IConstraint
	{
		/// <summary>
		/// Evaluates whether the constraint applies
		/// </summary>
		/// <returns>True if constraint should trigger messages to be logged</returns>
		bool Eval();

		/// <summary>
		/// Gets the message to display describing the constraint
		/// </summary>
		string Message
		{
			get;
		}
	}
}
