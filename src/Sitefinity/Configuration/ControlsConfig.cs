/*
 * Configuration section whose only content is a map from control type to that control's view
 * settings. By the base naming rule, its tag name is controlsConfig.
 */
using System.Configuration;
using Telerik.Sitefinity.Configuration;
using System;
namespace Telerik.Sitefinity.Configuration
{
    /// <summary>
    /// Defines control's views for the individual work modes
    /// </summary>
    public class ControlsConfig : ConfigSection
    {
        /// <summary>
        /// Gets the views map
        /// </summary>
        [ConfigurationCollection(typeof(ViewModeControlSettings), AddItemName = "viewSettings")]
        [ConfigurationProperty("viewMap")]
        public ConfigElementDictionary<Type, ViewModeControlSettings> ViewMap
        {
            get
            {
                // Each map entry appears as a viewSettings element, as the collection attribute
                // declares.
                return (ConfigElementDictionary<Type, ViewModeControlSettings>)this["viewMap"];
            }
        }
    }
}
