using System.Web;

namespace Telerik.Caching
{
    /// <summary>
    /// A simple container that holds item and its
    /// response information that have to be set
    /// each time an item is returned from the item
    /// provider.
    /// </summary>
    public class CachedItem
    {
        private object data;
        private ResponseSettings responseSettings;
        private SetResponseDelegate setResponseDelegate;

        /// <summary>
        /// Initializes an instance of <c>CachedItem</c> class.
        /// </summary>
        public CachedItem(object data) : this(data, null, null) { }

        /// <summary>
        /// Initializes an instance of <c>CachedItem</c> class.
        /// </summary>
        public CachedItem(object data, ResponseSettings responseSettings, SetResponseDelegate setResponseDelegate)
        {
            this.data = data;
            this.responseSettings = responseSettings;
            this.setResponseDelegate = setResponseDelegate;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        public object Data
        {
            get { return this.data; }
        }

        /// <summary>
        /// Calls the SetResponseDelegate and sets response headers
        /// </summary>
        public void FillResponseInfo(HttpContext context)
        {
            if (setResponseDelegate != null)
            {
                setResponseDelegate(context, responseSettings);
            }
        }
    }
}
