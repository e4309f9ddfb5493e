/*
 * Shared shape of a file or folder: name, full name, existence, attributes, three timestamps and
 * its root folder. Attributes and each timestamp are paired with a Has flag that callers can query
 * alongside the settable value.
 */
using System;
using System.IO;

namespace Telerik.Zip
{
    public interface IFileSystemItem
    {
        string Name { get; set; }
        string FullName { get; }

        bool Exists { get; }

        bool HasAttributes { get; }
        FileAttributes Attributes { get; set; }

        bool HasCreationDateTime { get; }
        DateTime CreationDateTime { get; set; }

        bool HasLastAccessDateTime { get; }
        DateTime LastAccessDateTime { get; set; }

        bool HasLastWriteDateTime { get; }
        DateTime LastWriteDateTime { get; set; }

        IAbstractFolder RootFolder { get; }
    }
}
