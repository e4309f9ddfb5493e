using System;
using System.Web;
using System.Web.Hosting;
using Telerik.Framework.Resources;

namespace Telerik.Web
{
    /// <summary>
    /// Utility methods for working with URLs.
    /// </summary>
    public static class UrlPath
    {
        /// <summary>
        /// Internally used as a parameter in <see cref="LinkBuilder.BuildUrl(string, string, UrlRewriting, RewriteRuleSet, System.Collections.IDictionary)"/>
        /// to indicate the usage of original extension mapping.
        /// </summary>
        public const string IsUsingOriginalExtensionMappingKey = "usesOriginalExtensionMapping";

        /// <summary>
        /// Determines whether the provided virutal path is relative.
        /// </summary>
        /// <param name="virtualPath">The virtual path.</param>
        /// <returns><c>true</c> if the virtual path is relative; otherwise <c>false</c>.</returns>
        public static bool IsRelativeUrl(string virtualPath)
        {
            if (IsAbsolute(virtualPath))
            {
                return false;
            }

            return !IsRooted(virtualPath);
        }

        /// <summary>
        /// Determines whether the given virtual path is <em>rooted</em>, i.e. 
        /// starts with either a <c>'\'</c> or a <c>'/'</c>.
        /// </summary>
        /// <param name="basepath">The virtual path.</param>
        /// <returns><c>true</c> if <paramref name="basepath"/> is rooted; <c>false</c> otherwise.</returns>
        public static bool IsRooted(string basepath)
        {
            return string.IsNullOrEmpty(basepath) || basepath[0] == '/' || basepath[0] == '\\';
        }

        /// <summary>
        /// Determines whether the given virtual path is absolute - covers root-relative virtual path,
        /// fully qualified HTTP or FTP URLs, and UNC paths.
        /// Example: <br/>
        /// <list type="numbered">
        /// <item>http://site.example/demo/Folder/Default.aspx (true)</item>
        /// <item>/demo/Folder/Default.aspx (false)</item>
        /// <item>Site\Folders\Default.aspx (false)</item>
        /// <item>C:\Folders\Default.aspx (false)</item>
        /// </list>
        /// </summary>
        /// <param name="basepath">The virtual path.</param>
        /// <returns><c>true</c> if <paramref name="basepath"/> is absolute; <c>false</c> otherwise.</returns>
        public static bool IsAbsolute(string basepath)
        {
            if (string.IsNullOrEmpty(basepath))
            {
                return false;
            }

            int index = basepath.IndexOf('?');
            if (index != -1)
            {
                basepath = basepath.Substring(0, index);
            }

            if (basepath.IndexOf("://", StringComparison.Ordinal) == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends the <c>"/"</c> character to the provided <paramref name="path"/> 
        /// if it is not present.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The path with <c>"/"</c> appended if necessary.</returns>
        public static string AppendSlashToPathIfNeeded(string path)
        {
            return VirtualPathUtility.AppendTrailingSlash(path);
        }

        /// <summary>
        /// Creates the absolute URL from the given <see cref="Uri"/> and relative path.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="relativePath">The relative path.</param>
        /// <returns></returns>
        public static string CreateAbsoluteUrl(Uri uri, string relativePath)
        {
            return CreateAbsoluteUrl(uri, uri.Host, relativePath);
        }

        /// <summary>
        /// Creates the absolute URL from the given <see cref="Uri"/> and relative path.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="relativePath">The relative path.</param>
        /// <returns></returns>
        public static string CreateAbsoluteUrl(Uri uri, string domain, string relativePath)
        {
            return uri.Scheme + "://" + domain + (uri.IsDefaultPort ? "" : ":" + uri.Port.ToString()) + ResolveUrl(relativePath);
        }

        /// <summary>
        /// Resolves the URL with language.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        public static string ResolveUrlWithLanguage(string url)
        {
            return ResolveUrlWithLanguage(url, false);
        }

        /// <summary>
        /// Resolves the URL with language.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="absolute">if set to <c>true</c> [absolute].</param>
        /// <returns></returns>
        public static string ResolveUrlWithLanguage(string url, bool absolute)
        {
            IUrlService langSvc = UrlServices.GetService(UrlServices.LanguageServiceKey);

            if (langSvc != null)
            {
                url = langSvc.ResolveLanguageUrl(url);
            }

            //Resolve the URL as absolute or relative
            if (absolute)
                return ResolveAbsoluteUrl(url);

            return ResolveUrl(url);
        }

        /// <summary>
        /// Resolves a server-relative URL into an absolute virtual path (not including the 
        /// host and port).
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns>An absolute virtual path.</returns>
        public static string ResolveUrl(string url)
        {
            return ResolveUrl(url, false);
        }

        /// <summary>
        /// Resolves a server-relative URL into an absolute virtual path.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="absolute">if set to <c>true</c> [absolute].</param>
        /// <returns>
        /// An absolute virtual path, optionally including the host and port if <paramref name="absolute"/>
        /// is <c>true</c>.
        /// </returns>
        public static string ResolveUrl(string url, bool absolute)
        {
            return ResolveUrl(url, absolute, null, null, -1);
        }

        /// <summary>
        /// Resolves the URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="absolute">if set to <c>true</c> [absolute].</param>
        /// <param name="scheme">The scheme.</param>
        /// <param name="host">The host.</param>
        /// <param name="port">The port.</param>
        /// <returns></returns>
        private static string ResolveUrl(string url, bool absolute, string scheme, string host, int port)
        {
            if (string.IsNullOrEmpty(url))
                return url;

            string queryString = string.Empty;
            int indx = url.IndexOf("?");
            if (indx != -1)
            {
                // whe have query string to handle it later.
                queryString = url.Substring(indx);
                url = url.Substring(0, indx);
            }

            string resolvedUrl;
            if (url.IndexOf(':') != -1)
            {
                // This means the passed url is absolute.
                // Do not alter it.
                return url + queryString;
            }
            else if (url.StartsWith("~/"))
            {
                resolvedUrl = VirtualPathUtility.AppendTrailingSlash(HostingEnvironment.ApplicationVirtualPath) + url.Substring(2) + queryString;
            }
            else if (VirtualPathUtility.IsAbsolute(url))
            {
                resolvedUrl = VirtualPathUtility.Combine(VirtualPathUtility.AppendTrailingSlash(HostingEnvironment.ApplicationVirtualPath), url) + queryString;
            }
            else if (HttpContext.Current != null)
            {
                string currentUrl = HttpContext.Current.Request.RawUrl;
                indx = currentUrl.IndexOf("?");
                if (indx != -1)
                {
                    currentUrl = currentUrl.Substring(0, indx);
                }

                resolvedUrl = VirtualPathUtility.Combine(currentUrl, url) + queryString;
            }
            else
            {
                resolvedUrl = url + queryString;
            }

            if (absolute)
            {
                Uri uri = null;
                if (HttpContext.Current != null)
                {
                    uri = HttpContext.Current.Request.Url;
                }

                if (string.IsNullOrEmpty(host))
                {
                    if (uri == null)
                        return resolvedUrl;

                    host = uri.Host;
                }

                if (string.IsNullOrEmpty(scheme))
                    scheme = (uri != null) ? uri.Scheme : "http";

                string portStr = string.Empty;
                if (port < 0)
                {
                    if (uri != null && scheme.Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
                    {
                        port = uri.Port;
                        if ((scheme.Equals("http", StringComparison.OrdinalIgnoreCase) && port != 80)
                            || (scheme.Equals("https", StringComparison.OrdinalIgnoreCase) && port != 443))
                        {
                            portStr = ":" + port;
                        }
                    }
                }
                else
                {
                    portStr = ":" + port;
                }
                resolvedUrl = scheme + "://" + host + portStr + resolvedUrl;
            }

            return resolvedUrl;
        }
        /// <summary>
        /// Resolves a server-relative URL into an absolute URL.
        /// </summary>
        /// <param name="relativePath">The server-relative URL (virtual path).</param>
        /// <returns>An absolute URL.</returns>
        public static string ResolveAbsoluteUrl(string relativePath)
        {
            return ResolveUrl(relativePath, true);
        }

        /// <summary>
        /// Resolves the absolute URL.
        /// </summary>
        /// <param name="relativePath">The relative path.</param>
        /// <param name="protocol">The protocol.</param>
        /// <returns></returns>
        public static string ResolveAbsoluteUrl(string relativePath, string protocol)
        {
            return ResolveAbsoluteUrl(relativePath, protocol, -1, null);
        }

        /// <summary>
        /// Resolves the absolute URL.
        /// </summary>
        /// <param name="relativePath">The server-relative virtual path.</param>
        /// <param name="protocol">The protocol.</param>
        /// <param name="port">The port to use.</param>
        /// <returns>An absolute URL.</returns>
        public static string ResolveAbsoluteUrl(string relativePath, string protocol, int port)
        {
            return ResolveAbsoluteUrl(relativePath, protocol, port, null);
        }

        /// <summary>
        /// Resolves a server-relative URL into an absolute URL.
        /// </summary>
        /// <param name="relativePath">The server-relative virtual path.</param>
        /// <param name="protocol">The protocol.</param>
        /// <param name="port">The port to use.</param>
        /// <param name="domain">The domain.</param>
        /// <returns>An absolute URL.</returns>
        public static string ResolveAbsoluteUrl(string relativePath, string protocol, int port, string domain)
        {
            return ResolveUrl(relativePath, true, protocol, domain, port);
        }

        /// <summary>
        /// Gets the directory from given <paramref name="path"/>.
        /// </summary>
        /// <param name="path">The virtual path.</param>
        /// <returns>An absolute directory from provided <paramref name="path"/>.</returns>
        public static string GetDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            if (path[0] != '/' && path[0] != '~')
            {
                throw new ArgumentException(Messages.PathMustBeRooted);
            }

            if (path.Length == 1)
            {
                return path;
            }

            int index = path.LastIndexOf('/');

            if (index < 0)
            {
                throw new ArgumentException(Messages.PathMustBeRooted);
            }

            return path.Substring(0, index + 1);
        }

    }
}
