/*
 * Exception thrown by Constraints.Enforce when a constraint fails, carrying that constraint's
 * message.
 */
#region Using Directives

using System;

#endregion

namespace Telerik.Utilities
{
	public class ConsistencyException : ApplicationException
	{
		public ConsistencyException(string message)
			: base(message)
		{
		}
				
	}
}
