namespace Telerik.Framework
{
    /// <summary>
    /// IService's are singletones which can be initialzed
    /// </summary>
    public interface IService
    {
        void Initialize();
    }
}
