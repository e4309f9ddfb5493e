using System;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Telerik.Caching;

/// <summary>
/// Does a web server's part for the example: runs each page named on the command line
/// through the ASP.NET pipeline of the application in the example folder.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", folder);
        foreach (string page in args)
        {
            Console.WriteLine(host.Process(page));
        }
    }
}

/// <summary>
/// Lives in the application's domain and runs requests there.
/// </summary>
public class Host : MarshalByRefObject
{
    public string Process(string page)
    {
        int index = page.IndexOf('?');
        var writer = new StringWriter();
        var request = new ExampleWorkerRequest(
            index == -1 ? page : page.Substring(0, index),
            index == -1 ? string.Empty : page.Substring(index + 1),
            writer);
        HttpRuntime.ProcessRequest(request);
        request.Done.WaitOne();

        return page + Environment.NewLine
            + "status: " + request.StatusCode + Environment.NewLine
            + "content type: " + request.ContentType + Environment.NewLine
            + "cached: " + (OutputCache.Get(request.GetRawUrl().ToLower()) != null ? "yes" : "no") + Environment.NewLine
            + writer;
    }

    public override object InitializeLifetimeService()
    {
        return null;
    }
}

/// <summary>
/// Keeps the status code and the content type the response sends.
/// </summary>
public class ExampleWorkerRequest : SimpleWorkerRequest
{
    public readonly ManualResetEvent Done = new ManualResetEvent(false);
    public int StatusCode;
    public string ContentType;

    public ExampleWorkerRequest(string page, string query, TextWriter output)
        : base(page, query, output)
    {
    }

    public override void SendStatus(int statusCode, string statusDescription)
    {
        this.StatusCode = statusCode;
        base.SendStatus(statusCode, statusDescription);
    }

    public override void SendKnownResponseHeader(int index, string value)
    {
        if (index == HeaderContentType)
        {
            this.ContentType = value;
        }
        base.SendKnownResponseHeader(index, value);
    }

    public override void EndOfRequest()
    {
        base.EndOfRequest();
        this.Done.Set();
    }
}
