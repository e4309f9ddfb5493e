namespace Telerik.Zip
{
    /// <summary>
    /// Represents a Zip archive created or opened by a <see cref="ZipProvider"/>.
    /// </summary>
    public interface IZipArchive
    {
    }
}
