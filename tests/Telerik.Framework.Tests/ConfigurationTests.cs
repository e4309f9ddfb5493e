/*
 * Exercises the XML configuration system. A controls section is written to a file, read through
 * ConfigManager into typed settings, changed, saved, and read again through a fresh
 * XmlConfigProvider over the same folder. Other tests check that a property at its default is left
 * out of the file, that a keyed element dictionary replaces an entry of the same key where it
 * stood, and that malformed files raise ConfigurationErrorsException naming the fault.
 * CreateProvider builds a provider over a storage folder. AssertSection holds the expectations
 * shared by the first read and the re-read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using Telerik.Sitefinity.Configuration;
using Xunit;

namespace Telerik.Framework.Tests
{
    [Collection("Application")]
    public class ConfigurationTests
    {
        /// <summary>
        /// The section has two viewSettings entries. The first holds one additional template and a
        /// views list with an add item and a remove item; the second holds a single view whose
        /// localizationAssemblyInfo names a type.
        /// </summary>
        private const string Section = @"<?xml version=""1.0"" encoding=""utf-8""?>
<controlsConfig>
  <viewMap>
    <viewSettings hostType=""Telerik.Framework.Tests.SampleTool, Telerik.Framework.Tests"" layoutTemplatePath=""~/Tool.ascx"">
      <additionalTemplates>
        <add key=""wide"" layoutTemplatePath=""~/Wide.ascx"" />
      </additionalTemplates>
      <views>
        <add name=""list"" title=""List"" viewType=""System.String"" />
        <remove name=""old"" />
      </views>
    </viewSettings>
    <viewSettings hostType=""Telerik.Framework.Tests.SampleService, Telerik.Framework.Tests"" layoutTemplatePath=""~/Service.ascx"">
      <views>
        <add name=""detail"" localizationAssemblyInfo=""System.Int32"" />
      </views>
    </viewSettings>
  </viewMap>
</controlsConfig>";

        [Fact]
        public void SectionIsReadTypedAndSavedBack()
        {
            // The file name is the section type's full name plus .xml, inside the Configuration
            // folder relative to the working directory.
            Directory.CreateDirectory("Configuration");
            File.WriteAllText("Configuration/Telerik.Sitefinity.Configuration.ControlsConfig.xml", Section);

            ControlsConfig section = ConfigManager.GetSection<ControlsConfig>();
            AssertSection(section, "~/Tool.ascx");

            var settings = section.ViewMap.Cast<ViewModeControlSettings>().First();
            settings.LayoutTemplatePath = "~/Changed.ascx";
            settings.Views.Add(new ViewElement { Name = "tags", Title = "Tags" });
            // After saving, a separate provider over the same folder reloads the section, so the
            // checks go through the written file and not through the object held in memory.
            ConfigManager.SaveSection(section);
            ControlsConfig reloaded = CreateProvider("Configuration/").GetSection<ControlsConfig>();
            var views = reloaded.ViewMap.Cast<ViewModeControlSettings>().First().Views;
            // The new view comes third, after the two read from the file. Removing it leaves the
            // reloaded section in the shape AssertSection expects, apart from the changed layout
            // path.
            Assert.Equal("tags", views[2].Name);
            Assert.Equal("Tags", views[2].Title);
            views.RemoveAt(2);
            AssertSection(reloaded, "~/Changed.ascx");
        }

        /// <summary>
        /// This section has one boolean property that defaults to false; its file name is built
        /// from the type's full name.
        /// </summary>
        public class FlagSection : ConfigSection
        {
            [ConfigurationProperty("enabled", DefaultValue = false)]
            public bool Enabled { get { return (bool)this["enabled"]; } set { this["enabled"] = value; } }
        }

        [Fact]
        public void PropertyAtItsDefaultIsNotWritten()
        {
            Directory.CreateDirectory("Configuration");
            // Saving Enabled at its default must produce an empty root element with no attribute.
            // The expected root name flag is derived from the class name FlagSection.
            CreateProvider("Configuration/").SaveSection(new FlagSection { Enabled = false });
            Assert.EndsWith("<flag />", File.ReadAllText("Configuration/" + typeof(FlagSection).FullName + ".xml"));
        }

        private static void AssertSection(ControlsConfig section, string layoutTemplatePath)
        {
            var settings = section.ViewMap.Cast<ViewModeControlSettings>().ToList();
            Assert.Equal(2, settings.Count);
            Assert.Equal(typeof(SampleTool), settings[0].HostType);
            Assert.Equal(layoutTemplatePath, settings[0].LayoutTemplatePath);
            var template = (AdditionalTemplateElement)Assert.Single(settings[0].AdditionalTemplates);
            Assert.Equal("wide", template.Key);
            Assert.Equal("~/Wide.ascx", template.LayoutTemplatePath);
            // Remove entries are kept as items and told apart by CollectionItemName, so the views
            // list holds list and then old, in file order.
            Assert.Equal(new[] { "add", "remove" }, settings[0].Views.Cast<ViewElement>().Select(v => v.CollectionItemName));
            Assert.Equal(new[] { "list", "old" }, settings[0].Views.Cast<ViewElement>().Select(v => v.Name));
            Assert.Equal(typeof(string), settings[0].Views[0].ViewType);
            Assert.Equal("List", settings[0].Views[0].Title);

            Assert.Equal(typeof(SampleService), settings[1].HostType);
            Assert.Empty(settings[1].AdditionalTemplates);
            Assert.Equal(1, settings[1].Views.Count);
            // localizationAssemblyInfo is read as a Type, just as viewType is above.
            Assert.Equal(typeof(int), settings[1].Views[0].LocalizationAssemblyInfo);
        }

        [Fact]
        public void DictionaryReplacesAnElementOfTheSameKeyInPlace()
        {
            var templates = new ConfigElementDictionary<string, AdditionalTemplateElement>();
            templates.Add(new AdditionalTemplateElement { Key = "a", LayoutTemplatePath = "1" });
            templates.Add(new AdditionalTemplateElement { Key = "b", LayoutTemplatePath = "2" });
            // The second key a replaces the first in its original position instead of being
            // appended. The order stays a then b, which gives paths 3 and 2.
            templates.Add(new AdditionalTemplateElement { Key = "a", LayoutTemplatePath = "3" });

            Assert.Equal(new[] { "3", "2" }, templates.Cast<AdditionalTemplateElement>().Select(t => t.LayoutTemplatePath));
        }

        /// <summary>
        /// Each case gives the text the error message must contain: a wrong root, an unknown child
        /// of the section, an unknown item in a collection, and an attribute the element does not
        /// define.
        /// </summary>
        [Theory]
        [InlineData("<viewMap />", "Invalid configuration section root element")]
        [InlineData("<controlsConfig><colours /></controlsConfig>", "Unknown element \"colours\"")]
        [InlineData("<controlsConfig><viewMap><item /></viewMap></controlsConfig>", "Unknown element \"item\"")]
        [InlineData("<controlsConfig><viewMap><viewSettings colour=\"red\" /></viewMap></controlsConfig>", "Invalid attribute \"colour\"")]
        public void MalformedSectionFileIsRejected(string xml, string message)
        {
            // Each case uses a fresh temporary folder, away from the shared Configuration folder,
            // and the folder is deleted even when the assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(folder + typeof(ControlsConfig).FullName + ".xml", xml);

                var error = Assert.Throws<ConfigurationErrorsException>(() => CreateProvider(folder).GetSection<ControlsConfig>());
                Assert.Contains(message, error.Message);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The provider is initialized under the name xml with only a storageFolder setting; every
        /// caller passes a folder that ends in a separator.
        /// </summary>
        private static XmlConfigProvider CreateProvider(string folder)
        {
            var provider = new XmlConfigProvider();
            provider.Initialize("xml", new NameValueCollection { { "storageFolder", folder } });
            return provider;
        }
    }
}
