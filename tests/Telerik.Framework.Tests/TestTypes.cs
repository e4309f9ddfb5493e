/*
 * Supporting types for the tests. A collection fixture does the application start once, before the
 * first test of the Application collection. The rest are minimal tools and services, a URL
 * rewriter service with its URL data, a language service that only resolves URLs, a caching
 * provider that raises events, and a content handler exposing its cached item. HostedApplication
 * runs calls inside a separate ASP.NET application domain built over a copy of the test binaries.
 * Most of its methods first set a fake current request and then call the library as a page would.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using Telerik.Caching;
using Telerik.Cms.Engine;
using Telerik.Cms.Web;
using Telerik.Framework.Configuration;
using Telerik.Framework.Search;
using Telerik.Framework.Utilities.HealthMonitoring;
using Telerik.Framework.Utilities.HealthMonitoring.Configuration;
using Telerik.Sitefinity.Configuration;
using Telerik.Web;
using Xunit;

namespace Telerik.Framework.Tests
{
    /// <summary>
    /// The tests share the library's process-wide state, so they run one after another
    /// behind what a web application does at its start.
    /// </summary>
    [CollectionDefinition("Application")]
    public class ApplicationCollection : ICollectionFixture<ApplicationStart>
    {
    }

    public class ApplicationStart
    {
        public ApplicationStart()
        {
            // Once HttpRuntime is used, Mono's System.Web replaces the configuration system and
            // App.config is no longer read: the sections a web application reads from web.config
            // are read here first.
            Assert.NotNull(ConfigHelper.Handler);
            Assert.NotNull(CountersSection.Current);
            Assert.NotNull(ConfigManager.Handler);
            ToolsManager.LoadTools(false);
        }
    }

    /// <summary>
    /// The tool tests look this tool up by its Name, lowercased.
    /// </summary>
    public class SampleTool : ITool
    {
        public string Name { get { return "SampleTool"; } }
        public string Title { get { return "Sample"; } }
        public string Description { get { return "A tool of the tests"; } }
        public Control CreateControlPanel(TemplateControl parent) { return null; }
    }

    /// <summary>
    /// Initialize sets the public flag the service host test checks; this service also implements
    /// IWebModule.
    /// </summary>
    public class SampleService : IService, IWebModule
    {
        public bool Initialized;
        public void Initialize() { this.Initialized = true; }
        public string Name { get { return "Sample"; } }
        public string Title { get { return "Sample"; } }
        public string Description { get { return "A service of the tests"; } }
        public Control CreateControlPanel(TemplateControl parent) { return null; }
        public IControlPanelCommand[] CreateToolBoxControls(TemplateControl parent) { return new IControlPanelCommand[0]; }
        public IList<IToolboxItem> Controls { get { return new List<IToolboxItem>(); } }
    }

    /// <summary>
    /// Initialization always throws, which lets the host test check that the failure is reported
    /// while the service stays registered.
    /// </summary>
    public class FailingService : IService
    {
        public void Initialize() { throw new InvalidOperationException("fails on purpose"); }
    }

    public class SampleUrlRewriterService : UrlRewriterService
    {
        /// <summary>
        /// The count is static and so kept per application domain; hosted applications keep their
        /// own count.
        /// </summary>
        public static int InstanceReads;
        /// <summary>
        /// Each read goes through UrlRewriterService.GetService and not through a field of this
        /// class.
        /// </summary>
        public static SampleUrlRewriterService Instance { get { InstanceReads++; return GetService<SampleUrlRewriterService>(); } }
        public override string ItemKey { get { return "item"; } }
        public override string ProviderKey { get { return "provider"; } }
        /// <summary>
        /// Cache is protected in the base class, so this method exposes it to map a URL to its
        /// data.
        /// </summary>
        public void Register(string url, IUrlRewriteData info) { this.Cache(url, info); }
    }

    public class UrlData : IUrlRewriteData
    {
        /// <summary>
        /// The rewriter maps Data back to a URL, so tests pass in the item they later look up.
        /// </summary>
        public UrlData(object data) { this.Data = data; }
        public string Key { get { return "key"; } }
        public object Data { get; private set; }
        public string QueryString { get { return string.Empty; } }
        public string ProviderName { get { return "provider"; } }
        public SiteMapNode BuildSiteMap(SiteMapProvider siteMapProvider) { return null; }
    }

    /// <summary>
    /// A language service that puts the language code in front of the path.
    /// </summary>
    public class LanguageService : IUrlService
    {
        /// <summary>
        /// An absolute URL on a .example host gets de/ after the host; any other URL gets de/ in
        /// front, so page.aspx?b=1 becomes de/page.aspx?b=1. The remaining members throw
        /// NotSupportedException.
        /// </summary>
        public string ResolveLanguageUrl(string url) { return url.Contains("://") ? url.Replace(".example/", ".example/de/") : "de/" + url; }
        public string ResolveLanguageUrl(string url, CultureInfo culture) { throw new NotSupportedException(); }
        public string UnresolveLanguageUrl(string path) { throw new NotSupportedException(); }
        public string UnresolveLanguageUrl(string path, out string languageCode) { throw new NotSupportedException(); }
        public bool TryResolveDynamicLinks(ref string text) { throw new NotSupportedException(); }
        public bool SetCurrentCulture(HttpContext context, bool rewritePath) { throw new NotSupportedException(); }
        public ICmsUrlContext GetUrlContext(Guid pageId) { throw new NotSupportedException(); }
        public void SubscribeExternalEvent(string eventKey, EventHandler<ExternalEventArgs> eventHandler) { throw new NotSupportedException(); }
        public void UnsubscribeExternalEvent(string eventKey, EventHandler<ExternalEventArgs> eventHandler) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The dependency callback is registered for this interface, and TestItem is the concrete type
    /// named in the reported events.
    /// </summary>
    public interface ITestItem
    {
    }

    public class TestItem : ITestItem
    {
    }

    /// <summary>
    /// A caching provider that reports the commands run on its items through Executed.
    /// </summary>
    public class EventfulCachingProvider : MemoryCachingProvider, IEventExecute
    {
        /// <summary>
        /// Executing accepts handlers and ignores them, so only Executed is ever raised.
        /// </summary>
        public event EventHandler<ExecutingEventArgs> Executing { add { } remove { } }
        public event EventHandler<ExecutedEventArgs> Executed;

        public void Report(string commandName, Guid itemId)
        {
            // The event carries the command, the item ID and TestItem as the item type, which is
            // an ITestItem.
            this.Executed(this, new ExecutedEventArgs(commandName, itemId, typeof(TestItem)));
        }
    }

    /// <summary>
    /// The content methods return nothing; the class is there to reach CreateCachedItem through
    /// Cache.
    /// </summary>
    public class RecordingHandler : CmsHttpHandlerBase
    {
        protected override object GetContentItem(HttpContext context) { return null; }
        protected override object GetContentData(HttpContext context, string extension, object item, out ResponseSettings responseSettings) { responseSettings = null; return null; }
        protected override void SetResponseSettings(HttpContext context, ResponseSettings settings) { }
        /// <summary>
        /// The cached item holds "data" with text/plain settings and the given delegate, which the
        /// web test expects to be called with those settings when the item is replayed.
        /// </summary>
        public CachedItem Cache(SetResponseDelegate setResponse) { return this.CreateCachedItem("data", new ResponseSettings("text/plain"), setResponse); }
    }

    public class SampleIndexClient
    {
    }

    /// <summary>
    /// A web application hosted in its own domain over a copy of the test assemblies; each call
    /// runs with a request for the given page of the application as the current one.
    /// </summary>
    public class HostedApplication : MarshalByRefObject
    {
        /// <summary>
        /// The folder is named after the virtual path inside the temp directory: /shop gives
        /// hosted-shop and / gives hosted-. Its bin folder receives a copy of every DLL beside the
        /// tests, and then an ASP.NET host starts there. Existing files are overwritten and
        /// web.config is rewritten on each call.
        /// </summary>
        public static HostedApplication Create(string virtualPath, out string folder, string webConfig = "<configuration />", string appCode = null)
        {
            folder = Path.Combine(Path.GetTempPath(), "hosted" + virtualPath.Replace('/', '-'));
            Directory.CreateDirectory(Path.Combine(folder, "bin"));
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                File.Copy(file, Path.Combine(folder, "bin", Path.GetFileName(file)), true);
            }
            File.WriteAllText(Path.Combine(folder, "web.config"), webConfig);
            if (appCode != null)
            {
                Directory.CreateDirectory(Path.Combine(folder, "App_Code"));
                File.WriteAllText(Path.Combine(folder, "App_Code", "Code.cs"), appCode);
            }
            // CreateApplicationHost loads this type from the bin copy in a new domain. Because the
            // class is a MarshalByRefObject, a proxy is returned and calls run inside that
            // application.
            return (HostedApplication)ApplicationHost.CreateApplicationHost(typeof(HostedApplication), virtualPath, folder);
        }

        public bool FindsUrlData(string url, string page)
        {
            // Instance is read inside the hosted domain, so registration and lookup both use that
            // domain's service.
            SampleUrlRewriterService service = SampleUrlRewriterService.Instance;
            service.Register(url, new UrlData(url));
            Request(page);
            // The lookup without a URL is expected to find the data from the current request's
            // path; the web tests also pass a page with a query and still expect a match.
            return service.GetUrlData() != null;
        }

        public bool TryRestart(string page)
        {
            Request(page);
            // The fake request must be current before the restart is attempted.
            return ApplicationHelper.TryRestartWebApplication();
        }

        public string CurrentRequestUrl(string page)
        {
            Request(page);
            return CmsHttpRequest.Current.ToString();
        }

        public string ResolveAbsoluteUrl(string page, string url, string protocol)
        {
            Request(page);
            return UrlPath.ResolveAbsoluteUrl(url, protocol);
        }

        public string[] LoadTools()
        {
            // The application compiles its App_Code on its first request.
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest("none.txt", string.Empty, TextWriter.Null));
            ToolsManager.LoadTools();
            // The keys are returned as a plain string array because the result is marshalled back
            // to the calling domain.
            return new List<string>(ToolsManager.Tools.Keys).ToArray();
        }

        public void CountSave()
        {
            // This runs in the hosted domain, so the counter sees the hosted application's
            // configuration.
            new Counter("Saves").Increment();
        }

        private static void Request(string page)
        {
            // The query is split off and the path is built under the application. On /shop,
            // Products/Item.aspx?id=1 gives /shop/Products/Item.aspx with query id=1; on /, the
            // trim gives /Products/Item.aspx.
            string[] parts = page.Split('?');
            string path = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/" + parts[0];
            // Setting HttpContext.Current makes this fake request the one the library reads.
            HttpContext.Current = new HttpContext(new PageRequest(path, parts[0], parts.Length > 1 ? parts[1] : string.Empty));
        }

        /// <summary>
        /// The path members return the path built by Request, and the raw URL adds ? and the query
        /// only when a query is present.
        /// </summary>
        private class PageRequest : SimpleWorkerRequest
        {
            private readonly string path;
            private readonly string query;
            public PageRequest(string path, string page, string query) : base(page, query, TextWriter.Null) { this.path = path; this.query = query; }
            public override string GetUriPath() { return this.path; }
            public override string GetFilePath() { return this.path; }
            public override string GetRawUrl() { return this.query.Length > 0 ? this.path + "?" + this.query : this.path; }
        }
    }
}
