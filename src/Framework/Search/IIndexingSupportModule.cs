namespace Telerik.Framework.Search
{
    /// <summary>
    /// Defines an extension module for populating an index item.
    /// </summary>
    public interface IIndexingSupportModule
    {
        /// <summary>
        /// Returns the service clients this module provides.
        /// </summary>
        /// <returns></returns>
        IServiceClientInfo[] GetSeviceClients();
    }
}
