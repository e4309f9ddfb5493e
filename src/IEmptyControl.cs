namespace Telerik
{
    /// <summary>
    /// Provides a way to check if the control is loaded with 
    /// data and default message can be set
    /// </summary>
    public interface IEmptyControl
    {
        bool IsEmpty { get; }

        string SetEmptyControlDefaultMessage();
    }
}
