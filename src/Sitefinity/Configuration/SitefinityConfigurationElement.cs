/*
 * Configuration element holding a default provider name and the provider settings collection.
 * ConfigManager reads both through its handler to pick and build configuration providers.
 */
using System.Configuration;

namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// New part of configuration
    /// </summary>
    public class SitefinityConfigurationElement
                : System.Configuration.ConfigurationElement
    {
        /// <summary>
        /// DefaultProvider attribute.
        /// </summary>
        [ConfigurationProperty(
            "defaultProvider")]
        [StringValidator()]
        public string DefaultProvider
        {
            get
            {
                // The parameterless StringValidator sets no length or character limits, so any
                // string passes.
                return (string)this["defaultProvider"];
            }
            set
            {
                this["defaultProvider"] = value;
            }
        }

        /// <summary>
        /// Providers property.
        /// </summary>
        [ConfigurationProperty("providers")]
        public ProviderSettingsCollection Providers
        {
            get
            {
                // Read through the standard element indexer; the getter only casts what the
                // configuration system stored.
                return (ProviderSettingsCollection)base["providers"];
            }
        }
    }
}
