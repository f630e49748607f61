// Stand-in for SevenZipSharp's SevenZipCompressor (not served on NuGet): packs files or a directory
// into an archive stream through the served SharpCompress package, which writes no 7z, so the
// archive is written in the zip format (SevenZipExtractor reads it back).
using System.IO;
using SharpCompress.Common;
using SharpCompress.Writers;

namespace SevenZip
{
    public enum OutArchiveFormat
    {
        SevenZip,
        Zip
    }

    public enum CompressionMethod
    {
        Deflate
    }

    public enum CompressionLevel
    {
        Fast
    }

    public enum CompressionMode
    {
        Create
    }

    public sealed class SevenZipCompressor
    {
        public OutArchiveFormat ArchiveFormat { get; set; }

        public CompressionMode CompressionMode { get; set; }

        public bool PreserveDirectoryRoot { get; set; }

        public bool DirectoryStructure { get; set; }

        // The archive is always written in the zip format with deflate; these settings are kept as set.
        public CompressionMethod CompressionMethod { get; set; }

        public CompressionLevel CompressionLevel { get; set; }

        // Directory.GetFiles lists files only, so empty directories are never stored.
        public bool IncludeEmptyDirectories { get; set; }

        public void CompressFiles(Stream archiveStream, params string[] fileFullNames)
        {
            using (var writer = WriterFactory.Open(archiveStream, ArchiveType.Zip, new WriterOptions(CompressionType.Deflate) { LeaveStreamOpen = true }))
            {
                foreach (var file in fileFullNames)
                {
                    writer.Write(Path.GetFileName(file), file);
                }
            }
        }

        public void CompressDirectory(string directory, Stream archiveStream, bool recursion)
        {
            var root = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar);
            var baseDir = PreserveDirectoryRoot ? Path.GetDirectoryName(root) : root;
            var option = recursion ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            using (var writer = WriterFactory.Open(archiveStream, ArchiveType.Zip, new WriterOptions(CompressionType.Deflate) { LeaveStreamOpen = true }))
            {
                foreach (var file in Directory.GetFiles(root, "*", option))
                {
                    var name = DirectoryStructure ? file.Substring(baseDir.Length).TrimStart(Path.DirectorySeparatorChar) : Path.GetFileName(file);
                    writer.Write(name.Replace(Path.DirectorySeparatorChar, '/'), file);
                }
            }
        }
    }
}
