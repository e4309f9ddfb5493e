using System.Configuration;

namespace Telerik.Framework.Configuration
{
    /// <summary>
    /// This class represents all configuration sections in the Web config
    /// </summary>
    public class ConfigHelper
    {
        /// <summary>
        /// The handler 
        /// </summary>
        private static SectionHandler handler = (SectionHandler)ConfigurationManager.GetSection("telerik/framework");
        /// <summary>
        /// Gets the handler for the whole web.config configuraiton schema
        /// </summary>
        public static SectionHandler Handler
        {
            get
            {
                return handler;
            }
        }
    }
}
