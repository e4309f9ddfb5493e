namespace Telerik.Framework
{
    /// <summary>
    /// Provides a way to get a service name to identify the service class
    /// </summary>
    public interface IServiceName
    {
        string ServiceName { get; }
    }
}
