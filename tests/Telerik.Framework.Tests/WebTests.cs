/*
 * Checks URL helpers and the URL rewriter service in the test domain. Through HostedApplication,
 * it also checks them inside a running application, both at the root and under /shop. It runs the
 * built example program as a separate mono process and inspects its output, checks that a cached
 * item replays its response delegate, and checks query string merging.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Telerik.Caching;
using Telerik.Web;
using Xunit;

namespace Telerik.Framework.Tests
{
    [Collection("Application")]
    public class WebTests
    {
        [Fact]
        public void UrlPathClassifiesUrls()
        {
            // Only the part before the query decides: a scheme inside the query string does not
            // make a URL absolute.
            Assert.True(UrlPath.IsAbsolute("http://site.example/a?next=ftp://x"));
            Assert.False(UrlPath.IsAbsolute("/a?next=http://x"));
            Assert.True(UrlPath.IsRooted("/a"));
            // A backslash counts as a root, just as a slash does.
            Assert.True(UrlPath.IsRooted("\\a"));
            Assert.False(UrlPath.IsRooted("a/b"));
            Assert.True(UrlPath.IsRelativeUrl("a/b"));
            Assert.False(UrlPath.IsRelativeUrl("http://site.example/a"));
            // A relative URL is one that is neither absolute nor rooted.
            Assert.False(UrlPath.IsRelativeUrl("/a"));
        }

        [Fact]
        public void UrlPathResolvesUrls()
        {
            Assert.Equal("http://site.example/a?b=1", UrlPath.ResolveUrl("http://site.example/a?b=1"));
            // Outside a web application a relative path is appended as it stands.
            Assert.Equal("http://site.example:8080page.aspx?b", UrlPath.CreateAbsoluteUrl(new Uri("http://site.example:8080/x"), "page.aspx?b"));
            // The Uri supplies the scheme and, unless a host is given, the host and port. The path
            // is then appended with no slash added.
            Assert.Equal("http://other.examplepage.aspx", UrlPath.CreateAbsoluteUrl(new Uri("http://site.example/x"), "other.example", "page.aspx"));
            Assert.Equal("https://site.examplepage.aspx", UrlPath.CreateAbsoluteUrl(new Uri("https://site.example/x"), "page.aspx"));
        }

        [Fact]
        public void GetDirectoryNeedsARootedPath()
        {
            Assert.Equal("/a/b/", UrlPath.GetDirectory("/a/b/page.aspx"));
            Assert.Equal("~/", UrlPath.GetDirectory("~/page.aspx"));
            // A lone ~ comes back unchanged. A path that is neither rooted nor ~-based throws
            // ArgumentException, and an empty one throws ArgumentNullException.
            Assert.Equal("~", UrlPath.GetDirectory("~"));
            Assert.Throws<ArgumentException>(() => UrlPath.GetDirectory("a/page.aspx"));
            Assert.Throws<ArgumentNullException>(() => UrlPath.GetDirectory(""));
        }

        [Fact]
        public void ResolveUrlWithLanguageGoesThroughTheLanguageService()
        {
            // The test LanguageService is registered under the language key, so the resolution
            // below goes through it.
            UrlServices.RegisterService(UrlServices.LanguageServiceKey, new LanguageService());
            Assert.Equal("de/page.aspx?b=1", UrlPath.ResolveUrlWithLanguage("page.aspx?b=1"));
            Assert.Equal("http://site.example/de/page.aspx", UrlPath.ResolveUrlWithLanguage("http://site.example/page.aspx", true));
        }

        [Fact]
        public void UrlRewriterServiceMapsUrlsAndItemsBothWays()
        {
            // Both GetService overloads return the same instance, and a type that is not a
            // rewriter service throws InvalidCastException.
            var service = UrlRewriterService.GetService<SampleUrlRewriterService>();
            Assert.Same(service, UrlRewriterService.GetService(typeof(SampleUrlRewriterService)));
            object item = new object();
            var data = new UrlData(item);
            service.Register("/Products/Item.aspx", data);

            // URL lookup ignores case, while the reverse lookup returns the URL as it was
            // registered.
            Assert.Same(data, service.GetUrlData("/products/item.ASPX"));
            Assert.Equal("/Products/Item.aspx", service.GetItemUrl(item));
            Assert.Contains("/Products/Item.aspx", service.Paths);

            // Removing the data drops both directions: the URL no longer resolves, and the item
            // maps to an empty string.
            service.RemoveUrlData(data);
            Assert.Null(service.GetUrlData("/Products/Item.aspx"));
            Assert.Equal(string.Empty, service.GetItemUrl(item));
            Assert.Throws<InvalidCastException>(() => UrlRewriterService.GetService(typeof(string)));

            // Two URLs, and two items, whose hash codes are the same keep their own entries.
            var first = new UrlData(1L);
            var second = new UrlData(4294967296L);
            service.Register("/products/item1367.aspx", first);
            service.Register("/products/item14104.aspx", second);
            Assert.Same(first, service.GetUrlData("/products/item1367.aspx"));
            Assert.Equal("/products/item1367.aspx", service.GetItemUrl(1L));
        }

        [Theory]
        [InlineData("/")]
        [InlineData("/shop")]
        public void HostedApplicationFindsAndResolvesTheRequestedUrls(string application)
        {
            string folder;
            // Each theory case gets its own folder and domain, named after the application path.
            HostedApplication host = HostedApplication.Create(application, out folder);
            Assert.True(host.FindsUrlData("/Products/Item.aspx", "Products/Item.aspx"));
            Assert.True(host.FindsUrlData("/Products/Item.aspx", "Products/Item.aspx?id=1"));
            Assert.Equal(application, host.CurrentRequestUrl(""));
            // ~/a.aspx is resolved under the application path, with the given protocol in place of
            // http.
            Assert.Equal("https://127.0.0.1" + application.TrimEnd('/') + "/a.aspx", host.ResolveAbsoluteUrl("default.aspx", "~/a.aspx", "https"));
        }

        [Fact]
        public void ContentHandlerServesAndCachesItemsInTheExampleApplication()
        {
            // The path climbs from the test output folder to the example's build output, and the
            // example runs under mono with an existing file and a missing file as arguments.
            string example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../example/bin/Example.exe");
            var start = new ProcessStartInfo("mono", "\"" + Path.GetFullPath(example) + "\" hello.txt?a=1 missing.txt")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            string output;
            using (Process process = Process.Start(start))
            {
                // The output is read fully before waiting for exit, so a full pipe cannot block
                // the child process.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }

            // The existing file is served as text/plain and cached; the missing one gets 404 with
            // text/html and is not cached.
            Assert.Contains("hello.txt?a=1\nstatus: 200\ncontent type: text/plain\ncached: yes\nHello from the example item.", output);
            Assert.Contains("missing.txt\nstatus: 404\ncontent type: text/html\ncached: no", output);
        }

        [Fact]
        public void CachedItemReplaysTheResponseDelegateItIsGiven()
        {
            ResponseSettings replayed = null;
            // FillResponseInfo gets a null context, which the delegate ignores; the delegate
            // receives the settings given when the item was created.
            new RecordingHandler().Cache((context, settings) => replayed = settings).FillResponseInfo(null);
            Assert.Equal("text/plain", replayed.ContentType);
        }

        [Fact]
        public void HttpUrlQueryParsesMergesAndWritesTheQuery()
        {
            var query = new HttpUrlQuery("a=1&b=2&flag");
            query.Add(new HttpUrlQuery("b=3&c=4"));

            // The b from the added query replaces b in place, a key without a value stays bare,
            // and new keys go at the end. The result starts with ?, while an empty query prints
            // nothing.
            Assert.Equal("?a=1&b=3&flag&c=4", query.ToString());
            Assert.Equal(string.Empty, new HttpUrlQuery(string.Empty).ToString());
        }
    }
}
