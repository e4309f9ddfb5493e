/*
 * Abstract base for the archive provider that ZipManager creates from configuration. A concrete
 * subclass supplies three operations: reading an archive from a stream, creating a named archive,
 * and adding files from a source path under a relative archive path.
 */
using System.Configuration.Provider;
using System.Collections.Specialized;
using System.IO;

namespace Telerik.Zip
{
    public abstract class ZipProvider : ProviderBase
    {

        /// <summary>
        /// Creates the Zip archive from the provided stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public abstract IZipArchive GetZipArchive(Stream stream);

        /// <summary>
        /// Creates the new Zip archive.
        /// </summary>
        /// <param name="name">The name.</param>
        public abstract IZipArchive CreateZipArchive(string name);

        /// <summary>
        /// Adds the files to archive.
        /// </summary>
        /// <param name="zipArchive">The zip archive.</param>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="relativeZipPath">The relative zip path.</param>
        public abstract void AddFilesToArchive(IZipArchive zipArchive, string sourcePath, string relativeZipPath, IsForAdd add);

        /// <summary>
        /// Initializes the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="config">The config.</param>
        public override void Initialize(string name, NameValueCollection config)
        {
            // Only forwards to ProviderBase, which records the name and throws if the name is null
            // or empty or if Initialize is called a second time.
            base.Initialize(name, config);
        }
    }
}
