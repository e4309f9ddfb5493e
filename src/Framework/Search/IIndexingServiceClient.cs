using System;
using System.Collections.Generic;

namespace Telerik.Framework.Search
{
    /// <summary>
    /// Defines a custom client for populating an index item.
    /// </summary>
    public interface IIndexingServiceClient
    {
        /// <summary>
        /// Name of the client.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Description of the client.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Returns a List of url's to index.
        /// </summary>
        /// <returns></returns>
        string[] GetUrlsToIndex();

        /// <summary>
        /// Returns a list of content items to index
        /// </summary>
        /// <returns></returns>
        IIndexerInfo[] GetContentToIndex();

        void Initialize(IDictionary<string, string> settings);
        event EventHandler<IndexEventArgs> Index;
    }
}
