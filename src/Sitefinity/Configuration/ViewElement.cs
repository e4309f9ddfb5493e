/*
 * Describes one view of a control: its name, title and description, a virtual path, a view type
 * and a localization type. Each value is kept in the element's property store under its
 * configuration attribute name, so reading and writing go through the same keys.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using Telerik.Utilities;

namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// Defines a view
    /// </summary>
    public class ViewElement : ConfigElement
    {
        /// <summary>
        /// Gets the view's name.
        /// </summary>
        [ConfigurationProperty("name", DefaultValue = "", IsRequired = false)]
        public string Name
        {
            get
            {
                // Name, title, description and virtual path all declare an empty-string default,
                // so an element that omits them falls back to an empty string. None of them is
                // required.
                return (string)this["name"];
            }
            set
            {
                this["name"] = value;
            }
        }

        /// <summary>
        /// Gets the view title
        /// </summary>
        [ConfigurationProperty("title", DefaultValue = "")]
        public string Title
        {
            get
            {
                // Title and description are plain text with no validator attached.
                return (string)this["title"];
            }
            set
            {
                this["title"] = value;
            }
        }

        /// <summary>
        /// Gets the description of the view
        /// </summary>
        [ConfigurationProperty("description", DefaultValue = "")]
        public string Description
        {
            get
            {
                return (string)this["description"];
            }
            set
            {
                this["description"] = value;
            }
        }

        /// <summary>
        /// Gets the views virtual path
        /// </summary>
        [ConfigurationProperty("virtualPath", DefaultValue = "", IsRequired = false)]
        public string VirtualPath
        {
            get
            {
                return (string)this["virtualPath"];
            }
            set
            {
                this["virtualPath"] = value;
            }
        }

        /// <summary>
        /// Gets the name of the view's page class
        /// </summary>
        /// <value>The name of the view's class.</value>
        [ConfigurationProperty("viewType", IsRequired = false)]
        [TypeConverter(typeof(StringTypeConverter))]
        public Type ViewType
        {
            get
            {
                // Declared without a default, unlike the string properties. The TypeConverter
                // attribute names StringTypeConverter as the converter for this value.
                return (Type)this["viewType"];
            }
            set
            {
                this["viewType"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the type of <see cref"AssemblyResourceStoreInfo"></see>
        /// </summary>
        /// <value>The type of the localization assemb info.</value>
        [TypeConverter(typeof(StringTypeConverter))]
        [ConfigurationProperty("localizationAssemblyInfo", IsRequired = false)]
        public Type LocalizationAssemblyInfo
        {
            get
            {
                // Same pattern as ViewType: optional, no default, converted through
                // StringTypeConverter; the getter casts whatever is stored to Type.
                return (Type)this["localizationAssemblyInfo"];
            }
            set
            {
                this["localizationAssemblyInfo"] = value;
            }
        }
    }
}
