/*
 * Configuration element that pairs a required key with a layout template path;
 * ViewModeControlSettings holds these in a string-keyed dictionary.
 */
using System.Configuration;

namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// Defines an additional layout template
    /// </summary>
    public class AdditionalTemplateElement : ConfigElement
    {
        /// <summary>
        /// Gets/sets the key of the layout. You can get it from the GetKey function in the <see cref"ITemplateControl">ITemplateControl</see> interface.
        /// </summary>
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get
            {
                // The attribute marks this value as required and as the element's key, which
                // matches the string key of the AdditionalTemplates dictionary.
                return (string)this["key"];
            }
            set
            {
                this["key"] = value;
            }
        }

        /// <summary>
        /// Gets/sets the layout template's path
        /// </summary>
        [ConfigurationProperty("layoutTemplatePath")]
        public string LayoutTemplatePath
        {
            get
            {
                // Declares neither a default nor a requirement, so an element may carry only its
                // key.
                return (string)this["layoutTemplatePath"];
            }
            set
            {
                this["layoutTemplatePath"] = value;
            }
        }
    }
}
