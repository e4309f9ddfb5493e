/*
 * Writes trace, info, debug and exception messages by raising a SimpleWebRequestEvent with a fixed
 * event code for each level. This happens only when the calling code holds unrestricted
 * SecurityPermission; otherwise the message is dropped without any error. Exception text comes
 * from LogHelper.FormatException.
 */
using System;
using System.Security;
using System.Security.Permissions;

namespace Telerik.Utilities
{
	public class Log
	{
		/// <summary>
		/// Gives the same result as the check that each logging method repeats inline before
		/// raising its event.
		/// </summary>
		public static bool CheckSecurityPermission()
		{
			return SecurityManager.IsGranted(new SecurityPermission(PermissionState.Unrestricted));
		}
		
		public static void Trace(object eventSource, string message)
		{
			if (SecurityManager.IsGranted(new SecurityPermission(PermissionState.Unrestricted)))
			{
				SimpleWebRequestEvent e = new SimpleWebRequestEvent(message, eventSource, (int)MajorCodes.Trace);
				e.Raise();
			}
		}

		public static void Info(object eventSource, string message)
		{
			if (SecurityManager.IsGranted(new SecurityPermission(PermissionState.Unrestricted)))
			{
				SimpleWebRequestEvent e = new SimpleWebRequestEvent(message, eventSource, (int)MajorCodes.Info);
				e.Raise();
			}
		}

		public static void Debug(object eventSource, string message)
		{
			if (SecurityManager.IsGranted(new SecurityPermission(PermissionState.Unrestricted)))
			{
				SimpleWebRequestEvent e = new SimpleWebRequestEvent(message, eventSource, (int)MajorCodes.Debug);
				e.Raise();
			}
		}

		public static void Exception(Exception exception)
		{
			if (SecurityManager.IsGranted(new SecurityPermission(PermissionState.Unrestricted)))
			{
				// This overload takes no separate source, so the exception itself is passed as the
				// event source.
				SimpleWebRequestEvent e =
					new SimpleWebRequestEvent(LogHelper.FormatException(exception), exception, (int)MajorCodes.Exception);

				e.Raise();
			}
		}

		public static void Exception(object eventSource, string message, Exception exception)
		{
			if (SecurityManager.IsGranted(new SecurityPermission(PermissionState.Unrestricted)))
			{
				// Uses the same event code as the other Exception overload, so both record under
				// one code.
				SimpleWebRequestEvent e =
					new SimpleWebRequestEvent(message + Environment.NewLine + LogHelper.FormatException(exception), eventSource, (int)MajorCodes.Exception);
				e.Raise();
			}
		}
	}
}
