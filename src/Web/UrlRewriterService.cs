using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Web;
using System.Web.Hosting;
using Telerik.Framework.Resources;
using ISingletonService = Telerik.Framework.ISingletonService;

namespace Telerik.Web
{
    /// <summary>
    /// Provides API for initialization of <see cref="IUrlRewriterService"/>.
    /// </summary>
    public abstract class UrlRewriterService : IUrlRewriterService, ISingletonService
    {
        #region Fields

        private static object syncStatic = new object();

        private static ConcurrentDictionary<Type, IUrlRewriterService> services = new ConcurrentDictionary<Type, IUrlRewriterService>();

        /// <summary>
        /// Synchronization object for the instance caches.
        /// </summary>
        protected readonly object syncRoot = new object();

        private Dictionary<string, IUrlRewriteData> cache;
        private Dictionary<object, string> reverse;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UrlRewriterService"/> class.
        /// </summary>
        protected UrlRewriterService()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets key of the URLs provider used.
        /// </summary>
        public abstract string ItemKey
        {
            get;
        }

        /// <summary>
        /// Gets key of the item's provider used.
        /// </summary>
        public abstract string ProviderKey
        {
            get;
        }

        /// <summary>
        /// Gets the paths.
        /// </summary>
        /// <value>The paths.</value>
        public ICollection<string> Paths
        {
            get
            {
                return reverse.Values;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the <see cref="UrlRewriterService"/>.
        /// </summary>
        public virtual void Initialize()
        {
            lock (syncRoot)
            {
                cache = new Dictionary<string, IUrlRewriteData>();
                reverse = new Dictionary<object, string>();
            }
        }

        #endregion

        /// <summary>
        /// Registers the specified <paramref name="url"/> with the provided <see cref="IUrlRewriteData"/> data.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="info">The URL rewrite data.</param>
        protected virtual void Cache(string url, IUrlRewriteData info)
        {
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            if (info.Data == null)
            {
                throw new ArgumentException("IUrlRewriteData.Data cannot be null!");
            }

            lock (syncRoot)
            {
                cache[url.ToLower()] = info;
                reverse[info.Data] = url;
            }
        }


        #region IUrlRewriterService Members

        /// <summary>
        /// Gets the URL data to be used for generation and HTTP module initial processing.
        /// </summary>
        /// <returns>An <see cref="IUrlRewriteData"/> object representing the current request data.</returns>
        public virtual IUrlRewriteData GetUrlData()
        {
            if (HostingEnvironment.IsHosted)
            {
                string appVPath = HostingEnvironment.ApplicationVirtualPath.TrimEnd('/');
                string vPath = HttpContext.Current.Request.RawUrl.Split('?')[0].Substring(appVPath.Length);
                return GetUrlData(vPath);
            }

            return null;
        }

        /// <summary>
        /// Gets the URL data to be used for generation and HTTP module initial processing.
        /// </summary>
        /// <param name="path">The URL path part for which URL data should be returned.</param>
        /// <returns>An <see cref="IUrlRewriteData"/> object representing the current request data.</returns>
        public virtual IUrlRewriteData GetUrlData(string path)
        {
            IUrlRewriteData info = null;

            if (!string.IsNullOrEmpty(path))
            {
                lock (syncRoot)
                {
                    cache.TryGetValue(path.ToLower(), out info);
                }
            }

            return info;
        }

        /// <summary>
        /// Removes the URL date from the registered ones.
        /// </summary>
        /// <param name="info">URL data to remove.</param>
        public virtual void RemoveUrlData(IUrlRewriteData info)
        {
            object data = info.Data;

            lock (syncRoot)
            {
                if (reverse.ContainsKey(data))
                {
                    string key = reverse[data].ToLower();
                    if (cache.ContainsKey(key))
                    {
                        reverse.Remove(data);
                        cache.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the item's URL data corresponding to the specified item instance.
        /// </summary>
        /// <param name="item">The item to evaluate URL for.</param>
        /// <returns>String with the specified item's URL.</returns>
        public virtual string GetItemUrl(object item)
        {
            string path = string.Empty;

            if (item != null)
            {
                lock (syncRoot)
                {
                    reverse.TryGetValue(item, out path);
                }
            }

            return path ?? string.Empty;
        }

        /// <summary>
        /// Gets the item URL.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="useCache">if set to <c>true</c> [use cache].</param>
        /// <returns></returns>
        public virtual string GetItemUrl(object item, bool useCache)
        {
            return GetItemUrl(item);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Gets the <see cref="IUrlRewriterService"/> instance of the given type, creating it if needed.
        /// </summary>
        /// <param name="type">The type of the service to return.</param>
        /// <returns>The instance of the type.</returns>
        public static IUrlRewriterService GetService(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (!typeof(IUrlRewriterService).IsAssignableFrom(type))
            {
                throw new InvalidCastException(Messages.NotIUrlRewriterService);
            }

            IUrlRewriterService service;
            if (!services.TryGetValue(type, out service))
            {
                lock (syncStatic)
                {
                    if (!services.TryGetValue(type, out service))
                    {
                        service = (IUrlRewriterService)Activator.CreateInstance(type);
                        service.Initialize();
                        services.TryAdd(type, service);
                    }
                }
            }
            return service;
        }

        /// <summary>
        /// Gets the <see cref="IUrlRewriterService"/> instance, creating it if needed. 
        /// </summary>
        /// <typeparam name="TSvc">The type of the services to return.</typeparam>
        /// <returns>The instance of the type.</returns>
        public static TSvc GetService<TSvc>()
            where TSvc : IUrlRewriterService, new()
        {
            IUrlRewriterService service;
            if (!services.TryGetValue(typeof(TSvc), out service))
            {
                lock (syncStatic)
                {
                    if (!services.TryGetValue(typeof(TSvc), out service))
                    {
                        service = new TSvc();
                        service.Initialize();
                        services.TryAdd(typeof(TSvc), service);
                    }
                }
            }
            return (TSvc)service;
        }

		#endregion
    }
}
