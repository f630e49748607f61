// Stand-in for SevenZipSharp's SevenZipExtractor (not served on NuGet): lists and extracts an
// archive through the served SharpCompress package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Common;

namespace SevenZip
{
    public sealed class SevenZipExtractor : IDisposable
    {
        private readonly IArchive archive;

        public SevenZipExtractor(string archiveFullName)
        {
            FileName = archiveFullName;
            archive = ArchiveFactory.Open(archiveFullName);
        }

        public string FileName { get; }

        public IEnumerable<ArchiveFileInfo> ArchiveFileData =>
            archive.Entries.Select(e => new ArchiveFileInfo(e.Key.Replace('/', Path.DirectorySeparatorChar), e.IsDirectory)).ToList();

        public IList<string> ArchiveFileNames => ArchiveFileData.Select(f => f.FileName).ToList();

        public long PackedSize => new FileInfo(FileName).Length;

        public void ExtractArchive(string directory)
        {
            Directory.CreateDirectory(directory);
            foreach (var entry in archive.Entries.Where(e => !e.IsDirectory))
            {
                entry.WriteToDirectory(directory, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
            }
        }

        public void Dispose() => archive.Dispose();
    }
}
