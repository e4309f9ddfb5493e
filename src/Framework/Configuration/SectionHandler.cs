using System.Configuration;
using System.ComponentModel;

using Telerik.Sitefinity.Configuration;

namespace Telerik.Framework.Configuration
{
    /// <summary>
    /// Represents configuration sections for shared feaures provided by the Sitefinty Toolkit.
    /// </summary>
	public class SectionHandler : ConfigurationSection
	{
		public SectionHandler()
		{}

        /// <summary>
        /// Gets or sets the modules.
        /// </summary>
        /// <value>The modules.</value>
		[ConfigurationProperty("modules")]
		public ModuleElementCollection Modules
		{
			get
			{
				return (ModuleElementCollection)base["modules"];
			}
		}

		/// <summary>
		/// Gets or sets the assemblies.
		/// </summary>
		/// <value>The assemblies.</value>
		[ConfigurationProperty("assemblies")]
		public TypeResolutionElementCollection Assemblies
		{
			get
			{
				return (TypeResolutionElementCollection)base["assemblies"];
			}
		}

        /// <summary>
        /// Gets or sets the services.
        /// </summary>
        /// <value>The services.</value>
		[ConfigurationProperty("services")]
		public ServiceElementCollection Services
		{
			get
			{
				return (ServiceElementCollection)base["services"];
			}
		}
				
		/// <summary>
		/// Gets or sets the tools.
		/// </summary>
		/// <value>The tools.</value>
		[ConfigurationProperty("tools")]
		public ToolElementCollection Tools
		{
			get
			{
				return (ToolElementCollection)base["tools"];
			}
		}

		/// <summary>
		/// Gets or sets the control designers.
		/// </summary>
		/// <value>The control designers.</value>
		[ConfigurationProperty("controlDesigners")]
		public ControlDesignerCollection ControlDesigners
		{
			get
			{
				return (ControlDesignerCollection)base["controlDesigners"];
			}
		}

		/// <summary>
		/// Gets or sets the property selectors.
		/// </summary>
		/// <value>The property selectors.</value>
		[ConfigurationProperty("propertySelectors")]
		public PropertySelectorCollection PropertySelectors
		{
			get
			{
				return (PropertySelectorCollection)base["propertySelectors"];
			}
		}

		/// <summary>
		/// Gets or sets the caching.
		/// </summary>
		/// <value>The caching.</value>
		[ConfigurationProperty("caching")]
		public CachingElement Caching
		{
			get
			{
				return (CachingElement)base["caching"];
			}
		}

        /// <summary>
		/// Gets or sets the zip provider type.
		/// </summary>
		/// <value>The zip provider type.</value>
		[ConfigurationProperty("zipType", DefaultValue = "Telerik.Zip.XceedProvider, Telerik.Zip", IsRequired = false)]
		public string ZipProviderType
		{
			get
			{
				return (string)this["zipType"];
			}
			set
			{
				this["zipType"] = value;
			}
		}

		/// <summary>
		/// Used for configuration of the Sitefinity and the Sitefinity Toolkit.
		/// </summary>
		[ConfigurationProperty("sitefinityConfiguration")]
		public SitefinityConfigurationElement SitefinityConfiguration
		{
			get
			{
				return (SitefinityConfigurationElement)base["sitefinityConfiguration"];
			}
		}
    }
}
