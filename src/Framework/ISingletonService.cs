namespace Telerik.Framework
{
    /// <summary>
    /// Marks a service that exists once per application and is reached
    /// through its public static Instance property.
    /// </summary>
    public interface ISingletonService
    {
    }
}
