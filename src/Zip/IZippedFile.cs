/*
 * File abstraction that also carries a settable Comment string.
 */
namespace Telerik.Zip
{
    public interface IZippedFile : IAbstractFile, IFileSystemItem
    {
        string Comment { get; set; }    
    }
}
