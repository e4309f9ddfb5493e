/*
 * Serves the file under App_Data/Items named by the request's file name: GetContentItem wraps an
 * existing file in an ExampleItem, and GetContentData, which casts its item to ExampleItem,
 * returns .txt files as text and all others as bytes, each with a content type that
 * SetResponseSettings copies onto the response. ExampleItem always asks for caching, with a
 * dependency keyed by its path on Update and Delete.
 */
using System.IO;
using System.Web;
using System.Web.Caching;
using Telerik.Caching;
using Telerik.Cms.Web;

/// <summary>
/// Serves the files under App_Data/Items by the request's file name.
/// </summary>
public class ExampleHandler : CmsHttpHandlerBase
{
    protected override object GetContentItem(HttpContext context)
    {
        string path = context.Server.MapPath("~/App_Data/Items/" + CmsHttpRequest.Current.FileName);
        // A missing file yields null rather than an item.
        return File.Exists(path) ? new ExampleItem(path) : null;
    }

    protected override object GetContentData(HttpContext context, string extension, object item, out ResponseSettings responseSettings)
    {
        string path = ((ExampleItem)item).Path;
        // The comparison is case-sensitive, so ".TXT" takes the byte branch.
        if (extension == ".txt")
        {
            responseSettings = new ResponseSettings("text/plain");
            return File.ReadAllText(path);
        }

        responseSettings = new ResponseSettings(MimeMapping.GetMimeMapping(path));
        return File.ReadAllBytes(path);
    }

    protected override void SetResponseSettings(HttpContext context, ResponseSettings settings)
    {
        context.Response.ContentType = settings.ContentType;
    }
}

/// <summary>
/// A file of App_Data/Items, cached through the configured caching manager until it is changed.
/// </summary>
public class ExampleItem : ICacheableItem
{
    public readonly string Path;
    private readonly CachingManager cache = new CachingManager();

    public ExampleItem(string path)
    {
        this.Path = path;
    }

    public bool RequireCaching
    {
        get { return true; }
    }

    public ICacheSettings CacheSettings
    {
        get { return this.cache.CreateCacheSettings(); }
    }

    public CacheDependency GetDependency()
    {
        // Lowercasing first makes "A.txt" and "a.txt" give the same key.
        return new CacheDependencyBase(this.Path.ToLowerInvariant().GetHashCode(), new[] { "Update", "Delete" });
    }

    public CachingManager Cache
    {
        get { return this.cache; }
    }
}
