/*
 * Picks one archive provider for the whole process when the class is first used, and sends every
 * archive call through it. The static constructor reads a provider type name from the framework
 * configuration handler and resolves it to a type. It checks that the type derives from
 * ZipProvider and then creates it with its public parameterless constructor. The instance methods
 * keep no state of their own, so every ZipManager object shares the same provider.
 */
using System;
using Telerik.Framework.Configuration;
using System.IO;
using Telerik.Utilities;
using Telerik.Framework.Resources;

namespace Telerik.Zip
{
    public class ZipManager
    {
        protected static ZipProvider provider;

        static ZipManager()
        {
            string providerType = ConfigHelper.Handler.ZipProviderType;

            // An empty or missing type name stops type initialization. The exception surfaces as a
            // TypeInitializationException on first use, and the type stays unusable for the rest
            // of the application domain.
            if (string.IsNullOrEmpty(providerType))
                throw new ArgumentException(Messages.E0000);

            Type type = TypeResolutionService.ResolveType(providerType, true);

            if (!typeof(ZipProvider).IsAssignableFrom(type))
                throw new ArgumentException(Messages.E0001 + " " + typeof(ZipProvider).ToString());

            provider = (ZipProvider)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Creates the Zip archive from the provided stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public IZipArchive GetZipArchive(Stream stream)
        {
           return provider.GetZipArchive(stream);
        }

        /// <summary>
        /// Creates the new Zip archive.
        /// </summary>
        /// <param name="name">The name.</param>
        public IZipArchive CreateZipArchive(string name)
        {
            return provider.CreateZipArchive(name);
        }

        /// <summary>
        /// Adds the files to the Zip archive.
        /// </summary>
        /// <param name="zipArchive">The zip archive.</param>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="add">The is for add.</param>
        public void AddFilesToArchive(IZipArchive zipArchive, string sourcePath, IsForAdd add)
        {
            // Passes a single backslash as the relative path inside the archive.
            AddFilesToArchive(zipArchive, sourcePath, "\\", add);
        }

        /// <summary>
        /// Adds the files to archive.
        /// </summary>
        /// <param name="zipArchive">The zip archive.</param>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="relativeZipPath">The relative zip path.</param>
        public void AddFilesToArchive(IZipArchive zipArchive, string sourcePath, string relativeZipPath, IsForAdd add)
        {
            provider.AddFilesToArchive(zipArchive, sourcePath, relativeZipPath, add);
        }
    }
}
