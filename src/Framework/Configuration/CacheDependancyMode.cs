namespace Telerik.Framework.Configuration
{
    public enum CacheDependancyMode
    {
        /// <summary>
        /// Describes a Generic TemplateCacheDependency
        /// that never actually expires
        /// </summary>
        InMemory,

        /// <summary>
        /// Describes a SQL Server invalidation for the template cache
        /// </summary>
        InDatabase,

        /// <summary>
        /// Describes a custom TemplateCacheDependency
        /// </summary>
        Custom
    }
}
