using System;
using System.Collections.Specialized;
using System.Text;

namespace Telerik.Web
{
	/// <summary>
	/// The query string of a URL, as name and value pairs in the order they come.
	/// </summary>
	public class HttpUrlQuery
	{
		private NameValueCollection values = new NameValueCollection();

		/// <summary>
		/// Parses a query string such as "a=1&amp;b=2", without the leading "?".
		/// </summary>
		public HttpUrlQuery(string queryString)
		{
			foreach (string pair in queryString.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int index = pair.IndexOf('=');
				if (index == -1)
				{
					this.values[pair] = null;
				}
				else
				{
					this.values[pair.Substring(0, index)] = pair.Substring(index + 1);
				}
			}
		}

		/// <summary>
		/// Merges the specified query into this one; its values replace those of the same name.
		/// </summary>
		public void Add(HttpUrlQuery query)
		{
			foreach (string name in query.values)
			{
				this.values[name] = query.values[name];
			}
		}

		/// <summary>
		/// Returns the query with its leading "?", or an empty string when it is empty.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (string name in this.values)
			{
				sb.Append(sb.Length == 0 ? '?' : '&').Append(name);
				string value = this.values[name];
				if (value != null)
				{
					sb.Append('=').Append(value);
				}
			}
			return sb.ToString();
		}
	}
}
