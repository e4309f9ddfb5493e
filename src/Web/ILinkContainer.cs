/*
 * Contract for settable content text, an application name and a flag for relative links in it.
 */
using System.Web.UI.WebControls;
using Telerik.Framework.Configuration;

using Telerik.Framework.Utilities.HtmlParsing;

namespace Telerik.Web
{
	public interface ILinkContainer
	{
		bool ContainsRelativeLinks {get;}
		

		string ApplicationName
		{
			get;
		}
		string Content
		{
			get;
			set;
		}

	}
}
