// Stand-in for SevenZipSharp's ArchiveFileInfo (not served on NuGet): one entry of an archive.
namespace SevenZip
{
    public struct ArchiveFileInfo
    {
        public ArchiveFileInfo(string fileName, bool isDirectory)
        {
            FileName = fileName;
            IsDirectory = isDirectory;
        }

        public string FileName { get; }

        public bool IsDirectory { get; }
    }
}
