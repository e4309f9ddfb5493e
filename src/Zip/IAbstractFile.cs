/*
 * File abstraction adding a size and read or write streams, with an optional FileShare mode and an
 * overwrite flag.
 */
using System.IO;

namespace Telerik.Zip
{
    public interface IAbstractFile : IFileSystemItem
    {
        long Size { get; }
        Stream OpenRead();
        Stream OpenRead(FileShare share);
        Stream OpenWrite(bool overwrite);
        Stream OpenWrite(bool overwrite, FileShare share);
    }
}
