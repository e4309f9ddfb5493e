using System;
using System.Net;
using System.Text;
using Telerik.Framework.Search;
using Telerik.Utilities;
using Telerik.Framework.Resources;

namespace Telerik.Framework.Utilities
{
    public class HtmlPageEncodingHelper
    {
        /// <summary>
        /// Converts the data of an Html page to the specified encoding,
        /// using the charset declared in the page when there is one.
        /// </summary>
        /// <param name="client">The web client that downloaded the page.</param>
        /// <param name="buffer">The page data.</param>
        /// <param name="encoding">The target encoding.</param>
        /// <param name="resolvedUrl">The url of the page.</param>
        /// <returns>The page data in the target encoding.</returns>
        public static byte[] GetEncodedDataForHtmlPage(WebClient client, byte[] buffer, Encoding encoding, string resolvedUrl)
        {
            // Search for html specific text and extract charset from it
            Encoding charset = null;
            try
            {
                string htmlPage = Encoding.UTF8.GetString(buffer);
                if (htmlPage != null)
                {
                    string lowerPage = htmlPage.ToLower();
                    int index = lowerPage.IndexOf("charset=");
                    if (index != -1)
                    {
                        int headStart = lowerPage.IndexOf("<head>");
                        charset = Encoding.GetEncoding(ExtractCharset(htmlPage.Substring(headStart, lowerPage.IndexOf("</head>") - headStart)));
                    }
                }
            }
            catch (Exception ex)
            {
                if (Telerik.Utilities.Log.CheckSecurityPermission())
                {
                    Telerik.Utilities.Log.Exception(
                        new IndexExcepton(
                     string.Format("Charset not found {0}", resolvedUrl), ex 
                     ));
                }
            }

            client.Encoding = charset != null ? charset : client.Encoding;
            if (client.Encoding != encoding)
            {
                return System.Text.Encoding.Convert(client.Encoding, encoding, buffer);
            }
            else
            {
                return buffer;
            }
        }

        /// <summary>
        /// Extracts the charset.
        /// </summary>
        /// <param name="data">The data which will be searched in.</param>
        /// <returns>The charset value.</returns>
        private static string ExtractCharset(string data)
        {
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(data, @"charset=[""']?([^""'\s;>]*)",
                System.Text.RegularExpressions.RegexOptions.Compiled);

            return match.Groups[1].Value;
        }
    }
}
