using System;

namespace Telerik.Utilities
{
	/// <summary>
	/// Known default log messages
	/// </summary>
	internal enum MajorCodes
	{
		/// <summary>
		/// Trace log message.
		/// </summary>
		Trace = 100100,

		/// <summary>
		/// Info log message.
		/// </summary>
		Info = 100101,

		/// <summary>
		/// Debug log message.
		/// </summary>
		Debug = 100102,

		/// <summary>
		/// Exception log message.
		/// </summary>
		Exception = 100103,

		/// <summary>
		/// Benchmark log message.
		/// </summary>
		Benchmark = 100104
	}
}
