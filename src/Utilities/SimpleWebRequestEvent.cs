using System;
using System.Web.Management;

namespace Telerik.Utilities
{
	/// <summary>
	/// A web event that carries a log message under one of the log event codes.
	/// </summary>
	public class SimpleWebRequestEvent : WebBaseEvent
	{
		public SimpleWebRequestEvent(string message, object eventSource, int eventCode)
			: base(message, eventSource, eventCode)
		{
		}

		/// <summary>
		/// Raises the event; where the runtime has no health monitoring the event
		/// code and message are written to the trace instead.
		/// </summary>
		public override void Raise()
		{
			try
			{
				base.Raise();
			}
			catch (NotImplementedException)
			{
				System.Diagnostics.Trace.WriteLine(this.Message, this.EventCode.ToString());
			}
		}
	}
}
