using System;
using System.Text;

namespace Telerik.Framework.Search
{
    public interface IIndexerInfo
    {
        /// <summary>
        /// Path to the item.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Mime type of the item.
        /// </summary>
        string MimeType { get; }

        /// <summary>
        /// Returns the data for the item.
        /// </summary>
        /// <returns></returns>
        byte[] GetData();

        /// <summary>
        /// Encoding of the item.
        /// </summary>
        Encoding Encoding { get; }

        /// <summary>
        /// Culture the item was indexed with.
        /// </summary>
        string Culture { get; }

        /// <summary>
        /// The id of the item.
        /// </summary>
        Guid ItemID { get;}

        string ResolveIndexPath();
    }
}
