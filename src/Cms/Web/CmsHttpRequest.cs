/*
 * Splits a raw request URL into a path and a query string, and derives from the path its
 * slash-separated segments, the file name, a last-dot extension, a two-dot "long" extension and
 * lowercased copies of each. The instance for a request is kept in HttpContext.Items under
 * CmsContext.CurrentRequestKey, and Current creates it on first use. Initialize can be called
 * again to rewrite the URL: path-derived fields are rebuilt only when the new path differs from
 * the current one, and the changed flags are measured against the values captured on the first
 * call. InsertPathSegment edits only the segments, which ToString reassembles with the query.
 */
namespace Telerik.Cms.Web {
	using System;
	using System.Web;
	using System.Text;
	using System.Web.Hosting;

	using Telerik.Web;

	public class CmsHttpRequest {
		/// <summary>
		/// Application virtual path split on '/' once per AppDomain by the static constructor, e.g.
		/// "/site/app" gives ["site","app"] and "/" gives an empty array.
		/// </summary>
		private static string[] appSegments;
		private string fileName;
		private string fileNameWithoutExtension;
		private string extension;
		private string longExtension;
		private string fileNameLower;
		private string fileNameWithoutExtensionLower;
		private string extensionLower;
		private string longExtensionLower;
		/// <summary>
		/// Captured on the first Initialize call only, when path is still null, so later rewrites
		/// can be compared against it.
		/// </summary>
		private string originalPath;
		private string path;
		private string pathLower;
		/// <summary>
		/// Also overwritten with the merged query when Initialize preserves the old query string.
		/// </summary>
		private string originalQuery;
		private string[] segments;
		private bool pathChanged;
		private bool queryStringChanged;
		private HttpUrlQuery query;
		private bool isResolved;
		private bool isAbsolute;

		static CmsHttpRequest() {
			appSegments = HostingEnvironment.ApplicationVirtualPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// An empty URL makes Initialize fall back to HttpContext.Current.Request.RawUrl, so this
		/// needs a live HTTP request.
		/// </summary>
		public CmsHttpRequest() : this(String.Empty) {
		}

		public CmsHttpRequest(string rawUrl) {
			this.Initialize(rawUrl);
		}

		public string FileName {
			get {
				return this.fileName;
			}
		}

		public string FileNameWithoutExtension {
			get {
				return this.fileNameWithoutExtension;
			}
		}

		public string Extension {
			get {
				return this.extension;
			}
		}

		public string LongExtension {
			get {
				return this.longExtension;
			}
		}

		public string FileNameLower {
			get {
				return this.fileNameLower;
			}
		}

		public string FileNameWithoutExtensionLower {
			get {
				return this.fileNameWithoutExtensionLower;
			}
		}

		public string ExtensionLower {
			get {
				return this.extensionLower;
			}
		}

		public string LongExtensionLower {
			get {
				return this.longExtensionLower;
			}
		}

		public string OriginalRawUrl {
			get {
				// The '?' separator is added back only when there is a query, so a bare path
				// round-trips unchanged.
				if(this.originalQuery.Length > 0) {
					return this.originalPath + "?" + this.originalQuery;
				}
				return this.originalPath;
			}
		}

		public string OriginalPath {
			get {
				return this.originalPath;
			}
			set {
				this.originalPath = value;
			}
		}

		public string OriginalQueryString {
			get {
				return this.originalQuery;
			}
		}

		public string Path {
			get {
				return this.path;
			}
		}

		public string PathLower {
			get {
				return this.pathLower;
			}
		}

		public string[] PathSegments {
			get {
				return this.segments;
			}
		}

		public HttpUrlQuery QueryStirng {
			get {
				return this.query;
			}
		}

		public bool IsPathChanged {
			get {
				return this.pathChanged;
			}
		}

		public bool IsQueryStringChanged {
			get {
				return this.queryStringChanged;
			}
		}

		public bool IsResolved {
			get {
				return this.isResolved;
			}
		}

		public static CmsHttpRequest Current {
			get {
				CmsHttpRequest request;
				// Lazily creates and caches one instance per request in HttpContext.Items; the
				// setter lets callers swap in a subclass instance.
				object currentRequest = HttpContext.Current.Items[CmsContext.CurrentRequestKey];
				if(currentRequest == null) {
					request = new CmsHttpRequest();
					HttpContext.Current.Items[CmsContext.CurrentRequestKey] = request;
				}
				else {
					request = (CmsHttpRequest)currentRequest;
				}
				return request;
			}
			set {
				HttpContext.Current.Items[CmsContext.CurrentRequestKey] = value;
			}
		}

		public void Initialize(string rawUrl) {
			this.Initialize(rawUrl, false);
		}

		public void Initialize(string rawUrl, bool preserveOldQueryString) {
			if(String.IsNullOrEmpty(rawUrl)) {
				rawUrl = HttpContext.Current.Request.RawUrl;
			}
			// Splits at the first '?', e.g. "/app/a.b.aspx?x=1" gives path "/app/a.b.aspx" and
			// query "x=1".
			int index = rawUrl.IndexOf('?');
			string path, queryString;
			if(index == -1) {
				path = rawUrl;
				queryString = String.Empty;
			}
			else {
				path = rawUrl.Substring(0, index);
				queryString = rawUrl.Substring(index + 1);
			}

			bool initializePath = true;
            bool initializeQuery = true;
            if (this.path == null) {
                this.originalPath = path;
                this.originalQuery = queryString;
            }
            else {
                // The path is compared to the current path, but the query to the original one,
                // both ignoring case; an equal path keeps all path-derived fields as they were.
                initializePath = !this.path.Equals(path, StringComparison.OrdinalIgnoreCase);
                this.queryStringChanged = !this.originalQuery.Equals(queryString, StringComparison.OrdinalIgnoreCase);
            }

            if (initializePath) {
                // False on the first call; later it is true only if the new path differs from the
                // original, so rewriting back to the original clears it.
                this.pathChanged = this.path != null && !path.Equals(this.originalPath, StringComparison.OrdinalIgnoreCase);
                this.path = path;
                this.isAbsolute = this.path.IndexOf(':') != -1;
                if (!this.isAbsolute) {
                    this.isResolved = this.path.StartsWith(HostingEnvironment.ApplicationVirtualPath, StringComparison.OrdinalIgnoreCase);
                    this.ValidatePath(ref this.path, this.isResolved);
                }
                this.pathLower = this.path.ToLower();
                // A path of "/" yields no segments, so the file name becomes "/" and segments
                // becomes one empty entry, which ToString renders as "/".
                this.segments = this.path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

                if (this.segments.Length == 0) {
                    this.fileName = this.path;
                    this.segments = new string[] { String.Empty };
                }
                else {
                    this.fileName = this.segments[this.segments.Length - 1];
                }

                // For "a.b.aspx" the last dot at 3 gives extension ".aspx"; searching back from 2
                // finds the dot at 1, so the long extension is ".b.aspx". For ".aspx" the dot is
                // at 0, no second search runs, and both extensions are ".aspx".
                index = this.fileName.LastIndexOf('.');
                if (index != -1) {
                    this.extension = this.fileName.Substring(index);
                    if (index-- > 0) {
                        index = this.fileName.LastIndexOf('.', index);
                    }
                    if (index != -1) {
                        this.longExtension = this.fileName.Substring(index);
                    }
                    else {
                        this.longExtension = this.extension;
                    }
                }
                else {
                    this.extension = String.Empty;
                    this.longExtension = String.Empty;
                }
                if (this.longExtension.Length > 0) {
                    // The long extension is stripped, so "a.b.aspx" gives "a" and ".aspx" gives an
                    // empty string.
                    this.fileNameWithoutExtension = this.fileName.Substring(0, this.fileName.Length - this.longExtension.Length);
                }
                else {
                    this.fileNameWithoutExtension = this.fileName;
                }

                this.fileNameLower = this.fileName.ToLower();
                this.fileNameWithoutExtensionLower = this.fileNameWithoutExtension.ToLower();
                this.extensionLower = this.extension.ToLower();
                this.longExtensionLower = this.longExtension.ToLower();
			}

			if(initializeQuery) {
				// When preserving, a non-empty new query is added into the existing one and
				// becomes the original query; an empty one leaves the existing query untouched.
				// Otherwise the query is replaced outright.
				if(this.query != null && preserveOldQueryString == true) {
					if(!String.IsNullOrEmpty(queryString)) {
						HttpUrlQuery newQuery = new HttpUrlQuery(queryString);
						this.query.Add(newQuery);
						this.originalQuery = this.query.ToString();
					}
				}
				else {
					this.query = new HttpUrlQuery(queryString);
				}
			}
		}

		/// <summary>
		/// Hook for subclasses to rewrite the path by reference before it is lowercased and split;
		/// it runs only for non-absolute paths and does nothing here.
		/// </summary>
		protected virtual void ValidatePath(ref string path, bool isResolved) {
		}

		/// <summary>
		/// Changes only the segments, not Path or the file-name fields, so the insertion shows up
		/// through PathSegments and ToString alone; index may equal the segment count to append.
		/// </summary>
		public void InsertPathSegment(int index, string name) {
			if(this.originalPath == null) {
				this.Initialize(null);
			}
			if(index < 0 || index > this.segments.Length) {
				throw new IndexOutOfRangeException();
			}

			string[] newSegments = new string[this.segments.Length + 1];
			Array.Copy(this.segments, newSegments, this.segments.Length);
			if(index < this.segments.Length) {
				// Shifts the tail right by one within the new array; e.g. ["app","page.aspx"] with
				// index 1 and "en" becomes ["app","en","page.aspx"].
				Array.Copy(newSegments, index, newSegments, index + 1, this.segments.Length - index);
			}
			newSegments[index] = name;
			this.segments = newSegments;
		}

		public override string ToString() {
			// Absolute URLs ignore the segments, so inserted segments are not reflected here.
			if(this.isAbsolute) {
				return this.path + this.query.ToString();
			}

			StringBuilder sb = new StringBuilder();
			for(int i = 0; i < this.segments.Length; i++) {
				string s = this.segments[i];
				// A leading "~" segment gets no slash before it, keeping app-relative URLs in the
				// "~/..." form; every other segment is prefixed with '/'.
				if((i == 0 && s != "~") || i > 0) {
					sb.Append('/');
				}
				sb.Append(s);
			}
			sb.Append(this.query.ToString());
			return sb.ToString();
		}

		public static string[] ApplicationSegments {
			get {
				return appSegments;
			}
		}
	}
}
