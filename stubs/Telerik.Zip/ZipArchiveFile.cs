/*
 * Small replacement for the zip provider that ships outside this library: an archive that the
 * provider created at a file path or found in a stream.
 */
using System.IO;

namespace Telerik.Zip
{
    internal class ZipArchiveFile : IZipArchive
    {
        public readonly string Path;
        public readonly Stream Stream;

        public ZipArchiveFile(string path, Stream stream)
        {
            this.Path = path;
            this.Stream = stream;
        }
    }
}
