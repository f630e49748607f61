/*
 * Reads virtual files offered through the shell's FileGroupDescriptorW and FileContents data
 * formats. TryGetFileDescriptorDataItems parses the descriptor block into
 * FileGroupDescriptorDataItem entries, each remembering its position. GetFileContents later passes
 * that position as the FORMATETC index to fetch one file's bytes. Contents are returned only when
 * the source supplies them as an IStream, and they are copied whole into a MemoryStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace Alrinor.Sprout.Windows
{
    public static class DataObjectFileExtractor
    {
        public static MemoryStream GetFileContents(FileGroupDescriptorDataItem descriptor)
        {
            var dataObject = (System.Runtime.InteropServices.ComTypes.IDataObject)descriptor.DataObject;
            System.Windows.Forms.DataFormats.Format format = System.Windows.Forms.DataFormats.GetFormat("FileContents");
            // Entries flagged as directories are not fetched, and without a registered
            // FileContents format nothing can be requested; both cases give null.
            if (format == null || descriptor.IsDirectory)
            {
                return null;
            }

            // lindex selects which file in the group to fetch; it is the DataIndex assigned in
            // TryGetFileDescriptorDataItems.
            var contents = new System.Runtime.InteropServices.ComTypes.FORMATETC
                                    {
                                        cfFormat = (short)format.Id,
                                        dwAspect = System.Runtime.InteropServices.ComTypes.DVASPECT.DVASPECT_CONTENT,
                                        lindex = descriptor.DataIndex,
                                        tymed = System.Runtime.InteropServices.ComTypes.TYMED.TYMED_HGLOBAL | System.Runtime.InteropServices.ComTypes.TYMED.TYMED_ISTREAM
                                    };

            System.Runtime.InteropServices.ComTypes.STGMEDIUM medium;
            dataObject.GetData(ref contents, out medium);
            // Both HGLOBAL and IStream media are requested, but only an IStream result is read;
            // any other medium throws NotSupportedException.
            if (medium.tymed == System.Runtime.InteropServices.ComTypes.TYMED.TYMED_ISTREAM)
            {
                return GetIStream(medium);
            }

            throw new NotSupportedException();
        }

        public static bool HasFileGroupDescriptorData(DataObject dataObject)
        {
            return dataObject?.GetDataPresent("FileGroupDescriptorW", false) ?? false;
        }

        public static bool TryGetFileDescriptorDataItems(DataObject dataObject, out List<FileGroupDescriptorDataItem> descriptors)
        {
            descriptors = new List<FileGroupDescriptorDataItem>();
            // A missing format, or data that is not a MemoryStream, yields false with an empty
            // list.
            if (!(dataObject?.GetData("FileGroupDescriptorW") is MemoryStream stream))
            {
                return false;
            }

            using (var reader = new BinaryReader(stream))
            {
                // The block starts with a 32-bit item count followed by that many fixed-size
                // descriptors.
                uint count = reader.ReadUInt32();
                for (int i = 0; i < count; i++)
                {
                    var descriptor = new FileDescriptor(reader);
                    bool isFolder = (descriptor.FileAttributes & FileAttributes.Directory) != 0;
                    // i is the descriptor's position in the block and becomes DataIndex for
                    // GetFileContents.
                    descriptors.Add(new FileGroupDescriptorDataItem(dataObject, descriptor.FileName, i, isFolder));
                }
            }

            return true;
        }

        private static MemoryStream GetIStream(System.Runtime.InteropServices.ComTypes.STGMEDIUM medium)
        {
            // GetObjectForIUnknown returns a runtime wrapper holding its own reference, so the
            // medium's pointer is released at once and the wrapper later by ReleaseComObject.
            var stream = (System.Runtime.InteropServices.ComTypes.IStream)Marshal.GetObjectForIUnknown(medium.unionmember);
            Marshal.Release(medium.unionmember);
            System.Runtime.InteropServices.ComTypes.STATSTG stats;
            stream.Stat(out stats, 0);
            // The whole stream is read into a single array of its reported size; an empty stream
            // gives null.
            int size = (int)stats.cbSize;
            if (size == 0)
            {
                return null;
            }

            byte[] contents = new byte[size];
            stream.Read(contents, contents.Length, IntPtr.Zero);
            stream.Seek(0, 0, IntPtr.Zero);
            Marshal.ReleaseComObject(stream);

            return new MemoryStream(contents) { Position = 0 };
        }

        /// <summary>
        /// Reads one descriptor field by field in FILEDESCRIPTORW order: 4 + 16 + 8 + 8 + 4 + 24 +
        /// 8 + 520 = 592 bytes, so the reader ends at the start of the next descriptor.
        /// </summary>
        private class FileDescriptor
        {
            public FileDescriptor(BinaryReader reader)
            {
                Flags = reader.ReadUInt32();
                ClassId = new Guid(reader.ReadBytes(16));
                Size = new Size(reader.ReadInt32(), reader.ReadInt32());
                Point = new Point(reader.ReadInt32(), reader.ReadInt32());
                FileAttributes = (FileAttributes)reader.ReadUInt32();
                CreationTime = DateTime.FromFileTime(reader.ReadInt64());
                LastAccessTime = DateTime.FromFileTime(reader.ReadInt64());
                LastWriteTime = DateTime.FromFileTime(reader.ReadInt64());
                FileSize = reader.ReadInt64();
                // The name field is 520 bytes, or 260 UTF-16 characters; the loop stops at the
                // first pair of zero bytes on an even offset, and with no terminator i reaches 520
                // and the whole field is decoded.
                byte[] name = reader.ReadBytes(520);
                int i;
                for (i = 0; i < name.Length; i += 2)
                {
                    if (name[i] == 0 && name[i + 1] == 0)
                    {
                        break;
                    }
                }

                FileName = Encoding.Unicode.GetString(name, 0, i);
            }

            public Guid ClassId { get; set; }

            public DateTime CreationTime { get; set; }

            public FileAttributes FileAttributes { get; set; }

            public string FileName { get; set; }

            public long FileSize { get; set; }

            public uint Flags { get; set; }

            public DateTime LastAccessTime { get; set; }

            public DateTime LastWriteTime { get; set; }

            public Point Point { get; set; }

            public Size Size { get; set; }
        }
    }
}
