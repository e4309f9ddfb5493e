/*
 * Folder abstraction that also carries a settable Comment string.
 */
namespace Telerik.Zip
{
    public interface IZippedFolder : IAbstractFolder, IFileSystemItem
    {
        string Comment { get; set; }
    }
}
