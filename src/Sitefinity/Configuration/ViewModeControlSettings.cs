/*
 * Groups the settings for one hosting control type: its layout template path, extra templates
 * keyed by string, and an ordered list of views. ControlsConfig stores one of these per host type
 * in its view map.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using Telerik.Utilities;
namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// Derfines configuration for view mode control
    /// </summary>
    public class ViewModeControlSettings : ConfigElement
    {
        /// <summary>
        /// Gets the hosting control type. It should be ViewModeControlBase derrived type.
        /// </summary>
        [TypeConverter(typeof(StringTypeConverter))]
        [ConfigurationProperty("hostType", IsRequired=true, IsKey=true)]
        public Type HostType
        {
            get
            {
                // Required and marked as the key, which matches the Type-keyed view map that holds
                // these elements.
                return (Type)this["hostType"];
            }
            set
            {
                this["hostType"] = value;
            }
        }

        /// <summary>
        /// Gets/Sets layout template assembly name
        /// </summary>
        [ConfigurationProperty("layoutTemplatePath")]
        public string LayoutTemplatePath
        {
            get
            {
                return (string)this["layoutTemplatePath"];
            }
            set
            {
                this["layoutTemplatePath"] = value;
            }
        }

        /// <summary>
        /// Gets additional layout template paths
        /// </summary>
        /// <value>The additional template paths.</value>
        [ConfigurationProperty("additionalTemplates")]
        public ConfigElementDictionary<string, AdditionalTemplateElement> AdditionalTemplates
        {
            get
            {
                // Entries are AdditionalTemplateElement items, keyed by their required string key.
                return (ConfigElementDictionary<string, AdditionalTemplateElement>)this["additionalTemplates"];
            }
        }

        /// <summary>
        /// Gets the collection of view of the control.
        /// </summary>
        [ConfigurationProperty("views")]
        [KeepRamoveClearItems]
        public ConfigElementList<ViewElement> Views
        {
            get
            {
                // An ordered list of views. The KeepRamoveClearItems attribute is applied with its
                // parameterless constructor, so its Keep value is true.
                return (ConfigElementList<ViewElement>)this["views"];
            }
        }
    }
}
