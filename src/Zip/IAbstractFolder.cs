/*
 * Folder abstraction listing files, optionally recursively and filtered, plus the IsForAdd
 * predicate delegate.
 */
namespace Telerik.Zip
{
    public delegate bool IsForAdd(IFileSystemItem file, string folderRelativePath);

    public interface IAbstractFolder : IFileSystemItem
    {
        IAbstractFile[] GetFiles(bool recursive, params object[] filters);
    }
}
