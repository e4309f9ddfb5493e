/*
 * Small replacement for the zip provider that ships outside this library: a file on disk, as the
 * provider hands it to the IsForAdd filter.
 */
using System;
using System.IO;

namespace Telerik.Zip
{
    public class FileSystemItem : IFileSystemItem
    {
        private FileInfo file;

        public FileSystemItem(FileInfo file)
        {
            this.file = file;
        }

        public string Name
        {
            get { return this.file.Name; }
            set { this.file.MoveTo(Path.Combine(this.file.DirectoryName, value)); }
        }

        public string FullName
        {
            get { return this.file.FullName; }
        }

        public bool Exists
        {
            get { return this.file.Exists; }
        }

        public bool HasAttributes
        {
            get { return true; }
        }

        public FileAttributes Attributes
        {
            get { return this.file.Attributes; }
            set { this.file.Attributes = value; }
        }

        public bool HasCreationDateTime
        {
            get { return true; }
        }

        public DateTime CreationDateTime
        {
            get { return this.file.CreationTime; }
            set { this.file.CreationTime = value; }
        }

        public bool HasLastAccessDateTime
        {
            get { return true; }
        }

        public DateTime LastAccessDateTime
        {
            get { return this.file.LastAccessTime; }
            set { this.file.LastAccessTime = value; }
        }

        public bool HasLastWriteDateTime
        {
            get { return true; }
        }

        public DateTime LastWriteDateTime
        {
            get { return this.file.LastWriteTime; }
            set { this.file.LastWriteTime = value; }
        }

        /// <summary>
        /// A file on disk belongs to no archive folder.
        /// </summary>
        public IAbstractFolder RootFolder
        {
            get { return null; }
        }
    }
}
