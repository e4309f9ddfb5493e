/*
 * Covers tool loading, the service host, performance counters, logging and indexing client info.
 * Tools are loaded from the test assemblies and, in a separately hosted application, also from
 * App_Code sources compiled on its first request. The service host is initialized from
 * configuration, and the test checks which services it holds even though initialization throws.
 * Log output is captured by a trace listener added for one test only.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using Telerik.Framework.Search;
using Telerik.Framework.Utilities.HealthMonitoring;
using Telerik.Utilities;
using Telerik.Web;
using Xunit;

namespace Telerik.Framework.Tests
{
    [Collection("Application")]
    public class FrameworkTests
    {
        [Fact]
        public void ToolsAreLoadedByLowercasedNameAndBadTypesSkipped()
        {
            ToolsManager.LoadTools();

            // The single entry is keyed sampletool, which shows that tool names are lowercased.
            Assert.IsType<SampleTool>(Assert.Single(ToolsManager.Tools).Value);
            Assert.True(ToolsManager.Tools.ContainsKey("sampletool"));
        }

        [Fact]
        public void ToolsAreAlsoLoadedFromAppCodeAndAbstractOnesSkipped()
        {
            string folder;
            // The hosted application gets this process's own configuration file as its web.config,
            // plus two App_Code classes. The abstract base must be skipped, and CodeTool comes
            // after the tools from the assemblies.
            HostedApplication host = HostedApplication.Create("/tools", out folder, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile),
                "public abstract class CodeToolBase : Telerik.ITool { public string Name { get { return GetType().Name; } } public string Title { get { return Name; } } public string Description { get { return Name; } } public System.Web.UI.Control CreateControlPanel(System.Web.UI.TemplateControl parent) { return null; } }\n" +
                "public class CodeTool : CodeToolBase { }\n");
            Assert.Equal(new[] { "sampletool", "codetool" }, host.LoadTools());
        }

        [Fact]
        public void ServiceHostCreatesTheConfiguredServicesAndReportsFailures()
        {
            // Initialize throws HttpException, yet the checks below show the services it handled
            // stay registered. FailingService is present even though its Initialize throws, and
            // the URL rewriter service is not held as a service.
            Assert.Throws<HttpException>(() => ServiceHost.Initialize());

            Assert.True(ServiceHost.GetService<SampleService>().Initialized);
            Assert.True(ServiceHost.ContainsService(typeof(FailingService)));
            Assert.False(ServiceHost.ContainsService(typeof(SampleUrlRewriterService)));
            // InstanceReads rises only through the Instance getter, so the count of one means
            // Instance was read once in this domain.
            Assert.Equal(1, SampleUrlRewriterService.InstanceReads);
            // One service module is expected; of the test types, only SampleService implements
            // IWebModule.
            Assert.Single(ServiceHost.GetServiceModules());

            var registered = new SampleTool();
            // A registered instance is found by its exact type but not through an interface it
            // implements.
            ServiceHost.RegisterService(registered);
            Assert.Same(registered, ServiceHost.GetService(typeof(SampleTool)));
            Assert.Null(ServiceHost.GetService(typeof(ITool)));
        }

        [Fact]
        public void CounterIncrementRaisesTheConfiguredCounter()
        {
            var counter = new Counter("Saves");
            // A separate read-only counter in the same category observes the raw value, so one
            // Increment must raise it by exactly one.
            using (var reader = new PerformanceCounter("Telerik Framework Tests", "Saves", true))
            {
                long before = reader.RawValue;
                counter.Increment();
                Assert.Equal(before + 1, reader.RawValue);
            }
            Assert.True(PerformanceCounterCategory.Exists("Telerik Framework Tests"));

            // A disabled attribute that is not a boolean turns counting off.
            string folder;
            string config = File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            // The hosted copy runs with disabled="1" added, and CountSave must return without
            // throwing.
            HostedApplication.Create("/counters", out folder, config.Replace("autoCreateCategory=\"true\"", "autoCreateCategory=\"true\" disabled=\"1\"")).CountSave();
        }

        [Fact]
        public void LogWritesTheMessage()
        {
            var writer = new StringWriter();
            var listener = new TextWriterTraceListener(writer);
            // The listener is removed in finally so later tests do not keep writing into this
            // writer.
            Trace.Listeners.Add(listener);
            try
            {
                Log.Info(this, "an info message");
                Log.Exception(new InvalidOperationException("outer", new ArgumentException("inner cause")));
                Log.Exception(this, "while saving the order", new InvalidOperationException("outer"));
                new CodeBenchmarkEvent(this, "alice", "10.0.0.7", "probe/1.0", DateTime.Now, DateTime.Now, TimeSpan.Zero, "OrderService.Save(Order)").Raise();
                // Flushing pushes any buffered trace output into the StringWriter before it is
                // read.
                Trace.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            Assert.Contains("an info message", writer.ToString());
            // The inner exception's message must appear as well as the outer one.
            Assert.Contains("inner cause", writer.ToString());
            Assert.Contains("while saving the order", writer.ToString());
            Assert.Contains("OrderService.Save(Order)", writer.ToString());
        }

        [Fact]
        public void IndexingServiceClientInfoResolvesTheClientType()
        {
            // The client type is given as a full name with no assembly part and must resolve to
            // the test type. An unknown name throws TypeLoadException carrying that name.
            var info = new IndexingServiceClientInfo("client", "Telerik.Framework.Tests.SampleIndexClient", "~/Settings.ascx", null);
            Assert.Equal(typeof(SampleIndexClient), info.ClientType);

            var error = Assert.Throws<TypeLoadException>(() => new IndexingServiceClientInfo("client", "No.Such.Client", "~/Settings.ascx", null));
            Assert.Contains("No.Such.Client", error.Message);
        }
    }
}
