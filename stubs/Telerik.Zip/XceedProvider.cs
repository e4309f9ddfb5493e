/*
 * Small replacement for the zip provider that ships outside this library and that the framework
 * section's zipType names by default. It hands the zip work to System.IO.Compression.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Telerik.Zip
{
    public class XceedProvider : ZipProvider
    {
        public override IZipArchive GetZipArchive(Stream stream)
        {
            return new ZipArchiveFile(null, stream);
        }

        public override IZipArchive CreateZipArchive(string name)
        {
            using (ZipFile.Open(name, ZipArchiveMode.Create))
            {
            }
            return new ZipArchiveFile(name, null);
        }

        /// <summary>
        /// Adds every file under sourcePath for which add is true (all when add is null), under
        /// relativeZipPath ("\" is the archive's root) with its path relative to sourcePath.
        /// add receives the file's folder relative to sourcePath, "" for sourcePath itself.
        /// </summary>
        public override void AddFilesToArchive(IZipArchive zipArchive, string sourcePath, string relativeZipPath, IsForAdd add)
        {
            ZipArchiveFile archiveFile = (ZipArchiveFile)zipArchive;
            string root = Path.GetFullPath(sourcePath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string prefix = relativeZipPath.Replace('\\', '/').Trim('/');
            if (prefix.Length > 0)
            {
                prefix += "/";
            }

            using (ZipArchive archive = archiveFile.Stream != null
                ? new ZipArchive(archiveFile.Stream, ZipArchiveMode.Update, true)
                : ZipFile.Open(archiveFile.Path, ZipArchiveMode.Update))
            {
                foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                {
                    string relativePath = file.Substring(root.Length);
                    string folder = Path.GetDirectoryName(relativePath);
                    if (add == null || add(new FileSystemItem(new FileInfo(file)), folder))
                    {
                        archive.CreateEntryFromFile(file, prefix + relativePath.Replace(Path.DirectorySeparatorChar, '/'));
                    }
                }
            }
        }
    }
}
