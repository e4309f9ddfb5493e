/*
 * Defines a health-monitoring event that records one timed call: who made it (user name, IP
 * address, user agent), the method signature, and its start, end and elapsed time. The constructor
 * fixes all of these values, and read-only properties expose them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Management;

namespace Telerik.Utilities
{
	public class CodeBenchmarkEvent : SimpleWebRequestEvent
	{
		string _userName;
		string _ipAddress;
		string _userAgent;
		string _methodSignature;
		DateTime _start;
		DateTime _end;
		TimeSpan _elapsed;

		public string UserName
		{
			get
			{
				return _userName;
			}
		}

		public string IpAddress
		{
			get
			{
				return _ipAddress;
			}
		}

		public string UserAgent
		{
			get
			{
				return _userAgent;
			}
		}

		public string MethodSignature
		{
			get
			{
				return _methodSignature;
			}
		}

		public DateTime Start
		{
			get
			{
				return _start;
			}
		}

		public DateTime End
		{
			get
			{
				return _end;
			}
		}

		public TimeSpan Elapsed
		{
			get
			{
				return _elapsed;
			}
		}


		/// <summary>
		/// The method signature also serves as the event message. Elapsed is stored as given rather
		/// than computed from start and end, so the caller keeps the three values consistent.
		/// Custom WebBaseEvent codes must lie above WebEventCodes.WebExtendedBase.
		/// </summary>
		public CodeBenchmarkEvent(
			object source,
			string userName,
			string ipAddress,
			string userAgent,
			DateTime start,
			DateTime end,
			TimeSpan elapsed,
			string methodSignature	): base(methodSignature, source, (int)MajorCodes.Benchmark)
		{
			_userName = userName;
			_ipAddress = ipAddress;
			_userAgent = userAgent;
			_start = start;
			_end = end;
			_elapsed = elapsed;
			_methodSignature = methodSignature;
		}
	}
}
