/*
 * Exposes static entry points for reading and saving typed configuration sections, routed either
 * to the default provider or to a named one. A single private instance is created with the class,
 * and each static call forwards to it. The provider settings and the default provider name come
 * from a configuration section that the Handler property loads on demand and keeps in a static
 * field. Sections are cached by the providers, not here.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Configuration.Provider;
using Telerik.Utilities;
using System.Collections;
using Telerik.Framework.Configuration;

namespace Telerik.Sitefinity.Configuration
{
    public sealed class ConfigManager : ManagerBase<ConfigProvider>
    {
        #region Private members

        private static SectionHandler handler;
        /// <summary>
        /// The only instance; every static method reaches the providers through it.
        /// </summary>
        private static ConfigManager instance = new ConfigManager();

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the configuration section from the default provider. Creates the section instance and caches it.
        /// </summary>
        /// <typeparam name="TSection">The type of the section.</typeparam>
        public static TSection GetSection<TSection>() where TSection : ConfigSection, new()
        {
            return instance.Provider.GetSection<TSection>();
        }

        /// <summary>
        /// Gets the configuration section from the specified provider. Creates the section instance and caches it.
        /// </summary>
        /// <typeparam name="TSection">The type of the section.</typeparam>
        /// <param name="providerName">Name of the provider.</param>
        public static TSection GetSection<TSection>(string providerName) where TSection : ConfigSection, new()
        {
            // An unknown provider name makes the dictionary indexer throw KeyNotFoundException
            // before any section is read.
            return instance.Providers[providerName].GetSection<TSection>();
        }

        /// <summary>
        /// Saves a section using the default provider.
        /// </summary>
        /// <param name="section">The section.</param>
        public static void SaveSection(ConfigSection section)
        {
            instance.Provider.SaveSection(section);
        }

        /// <summary>
        /// Saves a section using the specified provider.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="providerName">Name of the provider.</param>
        public static void SaveSection(ConfigSection section, string providerName)
        {
            instance.Providers[providerName].SaveSection(section);
        }
        #endregion

        private IDictionary<string, ConfigProvider> Providers
        {
            get
            {
                // Calls GetProviders on every access; this class keeps no copy of the result.
                return this.GetProviders();
            }
        }

        public override string DefaultProvider
        {
            get
            {
                return ConfigManager.handler.SitefinityConfiguration.DefaultProvider;
            }
        }

        public override string ModuleName
        {
            get
            {
                return "Configuration";
            }
        }

        /// <summary>
        /// Gets the <see cref="T:System.Configuration.ProviderSettingsCollection"/> describing the providers for the current manager.
        /// </summary>
        /// <returns>A <see cref="T:System.Configuration.ProviderSettingsCollection"/> describing the providers for the current manager.</returns>
        protected override ProviderSettingsCollection ProvidersSettings
        {
            get
            {
                // Goes through Handler, so reading the provider settings loads the configuration
                // section if it has not been loaded yet.
                return ConfigManager.Handler.SitefinityConfiguration.Providers;
            }
        }

        public static SectionHandler Handler
        {
            get
            {
                // When the configuration has no such section, GetSection returns null. The field
                // then stays null, and the lookup is repeated on the next access.
                if (handler == null)
                {
                    handler = (SectionHandler)ConfigurationManager.GetSection("telerik/framework");
                }
                return handler;
            }
        }
    }
}
