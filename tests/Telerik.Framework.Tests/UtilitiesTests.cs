/*
 * Unit checks of small utilities: a Guid array type converter, sort expression parsing and
 * constraint enforcement. It also covers charset conversion of fetched HTML, toolbox item
 * metadata, and two application helpers, one of which restarts a hosted application.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Net;
using System.Text;
using Telerik.Framework.Utilities;
using Telerik.Utilities;
using Telerik.Utilities.Sorting;
using Telerik.Web;
using Xunit;

namespace Telerik.Framework.Tests
{
    [Collection("Application")]
    public class UtilitiesTests
    {
        [Fact]
        public void GuidArrayConverterConvertsBothWays()
        {
            var converter = new GuidArrayConverter();
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();

            string text = converter.ConvertToString(new[] { first, second });
            // Each Guid is followed by a semicolon, including the last one.
            Assert.Equal(first + ";" + second + ";", text);
            // Parsing trims spaces around each Guid and skips empty parts between separators; a
            // part that is not a Guid throws FormatException.
            Assert.Equal(new[] { first, second }, (Guid[])converter.ConvertFromString(" " + first + " ;; " + second + ";"));
            Assert.Throws<FormatException>(() => converter.ConvertFromString(first + ";not a guid"));
            Assert.False(converter.CanConvertTo(typeof(InstanceDescriptor)));
        }

        [Fact]
        public void SortingInfoParsesAnExpressionAndADirection()
        {
            SortingInfo info;
            // The direction is a case-insensitive DESC after the expression and defaults to
            // ascending. A third word, or an empty string, makes parsing fail.
            Assert.True(SortingInfo.TryParse("Title DESC", out info));
            Assert.Equal("Title", info.Expression);
            Assert.Equal(ListSortDirection.Descending, info.Direction);
            Assert.True(SortingInfo.TryParse("Title desc", out info));
            Assert.Equal(ListSortDirection.Descending, info.Direction);
            Assert.True(SortingInfo.TryParse("Title", out info));
            Assert.Equal(ListSortDirection.Ascending, info.Direction);
            Assert.False(SortingInfo.TryParse("Title DESC extra", out info));
            Assert.False(SortingInfo.TryParse("", out info));
        }

        /// <summary>
        /// The constraint has a fixed result and message, so And can be fed known outcomes.
        /// </summary>
        private class Check : IConstraint
        {
            private bool result;
            public Check(bool result, string message) { this.result = result; this.Message = message; }
            public string Message { get; private set; }
            public bool Eval() { return this.result; }
        }

        [Fact]
        public void EnforceThrowsWithTheMessagesOfEveryFailedConstraint()
        {
            Constraints.Enforce(new And(new Check(true, "first")));
            var error = Assert.Throws<ConsistencyException>(() =>
                Constraints.Enforce(new And(new Check(false, "first"), new Check(true, "second"), new Check(false, "third"))));
            // Only the failed constraints' messages appear, in order, each after a newline.
            Assert.Equal("\nfirst\nthird", error.Message);

            var and = new And(new Check(false, "first"));
            // Evaluating twice must not add the message again; after two Eval calls it still holds
            // one entry.
            and.Eval();
            Assert.False(and.Eval());
            Assert.Equal("\nfirst", and.Message);
        }

        [Fact]
        public void HtmlPageIsConvertedFromTheCharsetItDeclares()
        {
            // The page bytes are Latin-1, so é is a single byte that does not decode as UTF-8 on
            // its own. The helper must read the declared charset and return UTF-8 bytes.
            Encoding latin = Encoding.GetEncoding("iso-8859-1");
            byte[] page = latin.GetBytes("<html><HEAD><meta http-equiv=\"Content-Type\" content=\"text/html; charset=iso-8859-1\"></HEAD><body>\u00e9</body></html>");

            byte[] data = HtmlPageEncodingHelper.GetEncodedDataForHtmlPage(new WebClient(), page, Encoding.UTF8, "http://site.example/");
            Assert.EndsWith("<body>\u00e9</body></html>", Encoding.UTF8.GetString(data));

            // The same page with a lowercase head and single-quoted attributes checks that the
            // meta tag is found either way.
            page = latin.GetBytes("<html><head><meta http-equiv='Content-Type' content='text/html; charset=iso-8859-1'></head><body>\u00e9</body></html>");
            data = HtmlPageEncodingHelper.GetEncodedDataForHtmlPage(new WebClient(), page, Encoding.UTF8, "http://site.example/");
            Assert.EndsWith("<body>\u00e9</body></html>", Encoding.UTF8.GetString(data));
        }

        [Description("A control of the tests")]
        private class ToolboxControl
        {
        }

        [Fact]
        public void ToolboxItemDescribesTheType()
        {
            // All four values come from the type itself: its short and full names, its Description
            // attribute and its assembly's version.
            var item = new ToolboxItem(typeof(ToolboxControl));
            Assert.Equal("ToolboxControl", item.DisplayName);
            Assert.Equal(typeof(ToolboxControl).FullName, item.TypeName);
            Assert.Equal("A control of the tests", item.Description);
            Assert.Equal(typeof(ToolboxControl).Assembly.GetName().Version.ToString(), item.Version);
        }

        [Fact]
        public void TryRestartWebApplicationUnloadsTheApplicationAndLeavesItsWebConfig()
        {
            string folder;
            HostedApplication host = HostedApplication.Create("/restart", out folder);
            string webConfig = Path.Combine(folder, "web.config");
            // The file time is set to a known value so the check below can show the restart did
            // not touch web.config.
            File.SetLastWriteTimeUtc(webConfig, new DateTime(2000, 1, 1));

            Assert.True(host.TryRestart("default.aspx"));
            Assert.Equal(new DateTime(2000, 1, 1), File.GetLastWriteTimeUtc(webConfig));
        }

        [Fact]
        public void GetApplicationDefaultsToTheRoot()
        {
            Assert.Equal("/", ApplicationHelper.GetApplication(new NameValueCollection()));
            Assert.Equal("/shop", ApplicationHelper.GetApplication(new NameValueCollection { { "applicationName", "/shop" } }));
        }
    }
}
