using System;

namespace Telerik.Utilities
{
	public static class LogHelper
	{
		/// <summary>
		/// Gives the text of an exception with its inner exceptions and stack.
		/// </summary>
		public static string FormatException(Exception exception)
		{
			return exception.ToString();
		}
	}
}
