using System;
using System.Configuration;
using System.ComponentModel;

namespace Telerik.Framework.Configuration
{
    /// <summary>
    /// Represents the configuration element for the caching dependency.
    /// </summary>
    public class CacheDependencyElement : ConfigurationElement
    {
        /// <summary>
        /// Gets or sets the cache dependency mode.
        /// </summary>
        /// <value>The cache dependency mode.</value>
        [ConfigurationProperty("mode", DefaultValue = CacheDependancyMode.InMemory, IsRequired = false)]
        public CacheDependancyMode Mode
        {
            get
            {
                return (CacheDependancyMode)base["mode"];
            }
            set
            {
                base["mode"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the connection string.
        /// </summary>
        /// <value>The name of the connection string.</value>
        [ConfigurationProperty("connectionStringName", DefaultValue = "DefaultConnection")]
        [StringValidator(MinLength = 1)]
        [TypeConverter(typeof(WhiteSpaceTrimStringConverter))]
        public string ConnectionStringName
        {
            get
            {
                return (string)base["connectionStringName"];
            }
            set
            {
                base["connectionStringName"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the check exprired interval.
        /// </summary>
        /// <value>The check exprired interval.</value>
        [ConfigurationProperty("checkExpriredInterval", DefaultValue = 1000, IsRequired = false)]
        public int CheckExpriredInterval
        {
            get
            {
                return (int)base["checkExpriredInterval"];
            }
            set
            {
                base["checkExpriredInterval"] = value;
            }
        }

        /// <summary>
        /// Gets the enable publishing service.
        /// </summary>
        /// <value>The enable publishing service.</value>
        [ConfigurationProperty("enablePublishingService", IsRequired = false, DefaultValue = false)]
        public bool EnablePublishingService
        {
            get
            {
                return (bool)base["enablePublishingService"];
            }
        }

        /// <summary>
        /// Gets or sets the check publishing interval.
        /// </summary>
        /// <value>The check publishing interval.</value>
        [ConfigurationProperty("checkPublishingInterval", DefaultValue = 60000, IsRequired = false)]
        public int CheckPublishingInterval
        {
            get
            {
                return (int)base["checkPublishingInterval"];
            }
            set
            {
                base["checkPublishingInterval"] = value;
            }
        }

        /// <summary>
        /// This element is used to determine the dependency class for this caching provider in cms.cachingProviders[key].Dependency = new DiskCacheDependency(); it is
        /// the full assembly name to the class, e.g. 'Telerik.CMS.Caching.Domain.FileDependency, Telerik.CMS.Caching.Domain, Version=2.1.?????.?, Culture=neutral, PublicKeyToken=b09423372ee65e5c'
        /// </summary>
        [ConfigurationProperty("type", DefaultValue = "", IsRequired = false)]
        public string Type
        {
            get
            {
                return (string)this["type"];
            }
            set
            {
                this["type"] = value;
            }
        }
    }
}
