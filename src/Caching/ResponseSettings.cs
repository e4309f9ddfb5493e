using System.Web;

namespace Telerik.Caching
{
    /// <summary>
    /// Represents response settings, for example content type
    /// </summary>
    public class ResponseSettings
    {
        private string contentType;

        public ResponseSettings()
        {
        }

        /// <summary>
        /// Initializes the settings with the response content type.
        /// </summary>
        public ResponseSettings(string contentType)
        {
            this.contentType = contentType;
        }

        /// <summary>
        /// Gets the response content type.
        /// </summary>
        public string ContentType
        {
            get
            {
                return this.contentType;
            }
        }
    }
}
