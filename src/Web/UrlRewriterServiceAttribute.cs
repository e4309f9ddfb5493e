using System;

namespace Telerik.Web
{
    /// <summary>
    /// Marks the class indicating that represents a <see cref="IUrlRewriterService"/> and <see cref="IContentProvider"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class UrlRewriterServiceAttribute : Attribute
    {
        private string typeName;
        private string contentItemKey;
        private string contentProviderKey;

        /// <summary>
        /// Initializes a new instance of <see cref="UrlRewriterServiceAttribute"/>. This is the default constructor.
        /// </summary>
        public UrlRewriterServiceAttribute()
        {
            this.typeName = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="UrlRewriterServiceAttribute"/>. 
        /// </summary>
        /// <param name="typeName">Contains a text representation of a class type from which the editor should derive.</param>
        public UrlRewriterServiceAttribute(string typeName)
        {
            this.typeName = typeName;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="UrlRewriterServiceAttribute"/>. 
        /// </summary>
        /// <param name="typeName">Contains a text representation of a class type from which the editor should derive.</param>
        /// <param name="contentItemKey">The content item key.</param>
        /// <param name="contentProviderKey">The content provider key.</param>
        public UrlRewriterServiceAttribute(string typeName, string contentItemKey, string contentProviderKey)
        {
            this.typeName = typeName;
            this.contentItemKey = contentItemKey;
            this.contentProviderKey = contentProviderKey;
        }
        
        /// <summary>
        /// Gets the URL rewriter service type.
        /// </summary>
        public string ServiceType
        {
            get
            {
                return this.typeName;
            }
        }

        /// <summary>
        /// Gets the content item key.
        /// </summary>
        /// <value>The content item key.</value>
        public string ContentItemKey
        {
            get
            {
                return this.contentItemKey;
            }
        }

        /// <summary>
        /// Gets the content provider key.
        /// </summary>
        /// <value>The content provider key.</value>
        public string ContentProviderKey
        {
            get
            {
                return this.contentProviderKey;
            }
        }
    }
}
