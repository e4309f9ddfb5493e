/*
 * Tests ZipManager by building a small folder tree in a fresh temp directory, adding it to
 * archives, and reading entry names back with System.IO.Compression. One test writes a new archive
 * file through a filter; the other appends to an archive held in a memory stream, under a folder
 * prefix.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Telerik.Zip;
using Xunit;

namespace Telerik.Framework.Tests
{
    [Collection("Application")]
    public class ZipTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ZipTests()
        {
            Directory.CreateDirectory(Path.Combine(this.folder, "source", "sub"));
            File.WriteAllText(Path.Combine(this.folder, "source", "a.txt"), "a");
            // skip.log exists only so the first test's filter has something to exclude.
            File.WriteAllText(Path.Combine(this.folder, "source", "skip.log"), "skip");
            File.WriteAllText(Path.Combine(this.folder, "source", "sub", "b.txt"), "b");
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void FilesLetInByTheFilterAreAddedToANewArchive()
        {
            string path = Path.Combine(this.folder, "new.zip");
            var manager = new ZipManager();
            IZipArchive archive = manager.CreateZipArchive(path);
            manager.AddFilesToArchive(archive, Path.Combine(this.folder, "source"), (file, folderPath) => file.Name != "skip.log");

            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                // Names are sorted before comparing; the subfolder file must carry a forward-slash
                // relative path and skip.log must be absent.
                Assert.Equal(new[] { "a.txt", "sub/b.txt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
            }
        }

        [Fact]
        public void FilesAreAddedToTheArchiveInAStream()
        {
            var stream = new MemoryStream();
            // leaveOpen true keeps the stream usable after this archive is disposed.
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                zip.CreateEntry("old.txt");
            }

            var manager = new ZipManager();
            manager.AddFilesToArchive(manager.GetZipArchive(stream), Path.Combine(this.folder, "source", "sub"), "\\docs\\", null);

            stream.Position = 0;
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Read))
            {
                // old.txt shows the earlier entry survives, and the backslash-wrapped prefix
                // appears as docs/.
                Assert.Equal(new[] { "docs/b.txt", "old.txt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
            }
        }
    }
}
