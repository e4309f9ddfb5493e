/*
 * Runs code under another Windows account by logging that account on with a user name, domain and
 * password, duplicating the resulting token and impersonating it on the current thread.
 * Impersonate must succeed before the code that needs the other account runs, and
 * UndoImpersonation is then called to return to the process identity. The context saved in the
 * impersonationContext field is what links the two calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Telerik.Utilities
{
	/// <summary>
	/// You can use this in ASP to ASP impersonation to access remote files through UNC 
	/// where the offending machine and a trusted machine don't have a trusted domain relationship.
	///</summary>
	public class Impersonation
	{
		/// <summary>
		/// Win32 logon type and provider values passed to LogonUserA; an interactive logon gives a
		/// primary token, which DuplicateToken then turns into a token that can be impersonated.
		/// </summary>
		private const int LOGON32_LOGON_INTERACTIVE = 2;
		private const int LOGON32_PROVIDER_DEFAULT = 0;
		/// <summary>
		/// Stays null until Impersonate reaches the identity switch, and UndoImpersonation does
		/// nothing while it is null.
		/// </summary>
		private WindowsImpersonationContext impersonationContext;

		/// <summary>
		/// The ANSI entry point, so the user name, domain and password are marshalled as ANSI
		/// strings; a nonzero return means the logon succeeded.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "LogonUserA")]
		private static extern int LogonUserA( string lpszUserName, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken );

		[DllImport("advapi32.dll", EntryPoint = "DuplicateToken", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern int DuplicateToken(IntPtr hToken, int impersonationLevel, ref IntPtr hNewToken );

		[DllImport("advapi32.dll", EntryPoint = "RevertToSelf", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern bool RevertToSelf();

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet=CharSet.Auto)]
		private static extern bool CloseHandle( IntPtr handle );
        
		public Impersonation()
		{
		}

		/// <summary>
		/// Does the actual impersonation.
		/// </summary>
		/// <param name="domain">The domain where the user resides.</param>
		/// <param name="userName">The user name for impersonation.</param>
		/// <param name="password">The password that corresponds to the userName.</param>
		public bool Impersonate( string domain, string userName, string password )        
		{                  
			WindowsIdentity newIdentity;

			// Both handles start at zero so that the cleanup below can tell which ones were
			// actually opened.
			IntPtr adminToken  = IntPtr.Zero;
			IntPtr dupeToken   = IntPtr.Zero;

			// revert to the application pool identity, saving the identity of the current requestor
			if( RevertToSelf() )
			{
				// do logon as an interactive user, fail if we weren't able to logon
				if( LogonUserA( userName, domain, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref adminToken ) != 0 )
				{
					// create a new identity based on the token for the logon
					if( DuplicateToken( adminToken, 2, ref dupeToken ) != 0 )
					{
						newIdentity = new WindowsIdentity(dupeToken);

						// switch the security context and check to see if it was successful
						impersonationContext = newIdentity.Impersonate();           
						newIdentity.Dispose();
						if(impersonationContext != null)
						{
							// Both native handles are closed once the thread runs under the new
							// identity, because UndoImpersonation needs only the saved context.
							CloseHandle(adminToken);
							CloseHandle(dupeToken);
							return true;
						}
					}
				}
			}
			
			// Something failed, cleanup, return failure
			if(adminToken != IntPtr.Zero)
				CloseHandle(adminToken);
			// A failed step leaves the handles after it at zero, so only opened handles get
			// closed; for example, if LogonUserA fails, both stay zero and nothing is closed.
			if(dupeToken != IntPtr.Zero)
				CloseHandle(dupeToken);
			return false;
		}

		/// <summary>
		/// Reverts the impersonation to the default security context of the 
		/// application pool.
		/// </summary>
		public void UndoImpersonation()        
		{    
			// reset the security context to the application pool identity and release it - nothing happens
			// if we failed to impersonate
			if (this.impersonationContext != null)
				this.impersonationContext.Dispose();
		}
	}
}
