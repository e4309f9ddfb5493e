namespace Telerik.Framework.Search
{
    /// <summary>
    /// Provides extra functionality to free up outsourced
    /// resources that the client creates.
    /// </summary>
    public interface IIndexingServiceClientExtended : IIndexingServiceClient
    {
        /// <summary>
        /// This method fires after the content to index
        /// is retrieved.
        /// </summary>
        void DisposeResources();
    }
}
