/*
 * Loads a whole JPEG stream into memory, walks its segments to the Exif block and indexes every
 * TIFF directory entry under a (directory, tag) key with its type, count and byte position in the
 * copied array. Reads decode values straight from that array in the block's byte order. Updates
 * encode the new value into the same slot, patch the array, and write the same bytes at the same
 * offset of the stream, so the copy and the stream stay alike. Parse runs in the constructor
 * before any other call, and a value can change only if it keeps its size.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Alrinor.Sprout.Media.Exif
{
    /// <summary>
    /// Reads the Exif block of a JPEG image (tags, embedded thumbnail) and updates tag values in
    /// place, writing the changed bytes back to the stream. Holds the stream until disposed.
    /// </summary>
    public sealed class ExifFile : IDisposable
    {
        /// <summary>
        /// Tags whose value in IFD0 is the offset, relative to the TIFF header, of the Exif and GPS
        /// directories that Parse reads next.
        /// </summary>
        private const ushort ExifPointerTag = 0x8769;
        private const ushort GpsPointerTag = 0x8825;
        private const ushort ThumbnailOffsetTag = 0x0201;
        private const ushort ThumbnailLengthTag = 0x0202;
        /// <summary>
        /// Key for the directory that follows IFD0, kept under its own number so its thumbnail tags
        /// stay apart from the IFD0 entries.
        /// </summary>
        private const int ThumbnailDirectory = -1;
        /// <summary>
        /// Byte size of one value, indexed by the type number of a directory entry; ReadDirectory
        /// skips entries whose type number is at or past the table's length, and count times this
        /// size decides whether a value sits inline.
        /// </summary>
        private static readonly int[] TypeSizes = { 0, 1, 1, 2, 4, 8, 1, 1, 2, 4, 8, 4, 8 };

        private readonly Stream stream;
        private readonly bool leaveOpen;
        /// <summary>
        /// The full stream content; indexes into it equal stream offsets because the copy starts at
        /// position 0, which lets UpdateTagValue write at Entry.Position.
        /// </summary>
        private readonly byte[] data;
        /// <summary>
        /// Keyed by directory and tag number, so one tag number can appear in several directories;
        /// a repeated tag within one directory replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<(int, ushort), Entry> entries = new Dictionary<(int, ushort), Entry>();
        /// <summary>
        /// Offset of the TIFF header in data; every offset stored inside the block is relative to
        /// it.
        /// </summary>
        private int tiffStart;
        /// <summary>
        /// Set from the byte-order mark; ReadUShort, ReadUInt and the write helpers all follow it.
        /// </summary>
        private bool littleEndian;

        public ExifFile(string fileName, FileAccess access = FileAccess.Read)
            : this(File.Open(fileName, FileMode.Open, access, FileShare.Read), false)
        {
        }

        public ExifFile(Stream stream, bool leaveOpen = false)
        {
            this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
            this.leaveOpen = leaveOpen;
            try
            {
                // Rewinds so the copy holds the whole file and data offsets match stream offsets.
                stream.Position = 0;
                var buffer = new MemoryStream();
                stream.CopyTo(buffer);
                data = buffer.ToArray();
                Parse();
            }
            catch
            {
                // Releases the stream before rethrowing a parse failure, because the caller never
                // receives an instance to dispose; the file-name overload would otherwise leave
                // its own stream open.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            // With leaveOpen the caller keeps ownership; the file-name constructor passes false,
            // so its stream is always closed here.
            if (!leaveOpen)
            {
                stream.Dispose();
            }
        }

        /// <summary>
        /// Returns the embedded JPEG thumbnail, or null when the image has none.
        /// </summary>
        public byte[] GetJpegThumbnailBytes()
        {
            if (!entries.TryGetValue((ThumbnailDirectory, ThumbnailOffsetTag), out var offset) ||
                !entries.TryGetValue((ThumbnailDirectory, ThumbnailLengthTag), out var length))
            {
                return null;
            }

            // The stored offset is relative to the TIFF header, e.g. offset 500 with tiffStart 12
            // starts at byte 512 of the file.
            var start = tiffStart + (int)ReadInteger(offset, 0);
            var count = (int)ReadInteger(length, 0);
            // A thumbnail that would run past the end of the data yields null rather than a short
            // array.
            return start + count <= data.Length ? data.Skip(start).Take(count).ToArray() : null;
        }

        /// <summary>
        /// Reads a tag. Rationals come as double (double[] for several), integers as long,
        /// text as string; the value is then converted to <typeparamref name="T"/>.
        /// </summary>
        public bool TryGetTagValue<T>(ExifTags tag, out T value)
        {
            value = default;
            if (!entries.TryGetValue(Key(tag), out var entry))
            {
                return false;
            }

            object raw;
            switch (entry.Type)
            {
                case TIFFDataType.AsciiString:
                    // Count includes the terminator; trailing zero bytes and spaces are removed.
                    raw = Encoding.ASCII.GetString(data, entry.Position, entry.Count).TrimEnd('\0', ' ');
                    break;
                case TIFFDataType.URational:
                case TIFFDataType.Rational:
                    var rationals = Enumerable.Range(0, entry.Count).Select(i => ReadRational(entry, i)).ToArray();
                    // One value comes back as a scalar (double or long), several as an array, so T
                    // must match that shape or convert from it.
                    raw = entry.Count == 1 ? (object)rationals[0] : rationals;
                    break;
                case TIFFDataType.Byte:
                case TIFFDataType.UShort:
                case TIFFDataType.UInt:
                case TIFFDataType.Short:
                case TIFFDataType.Int:
                    var integers = Enumerable.Range(0, entry.Count).Select(i => ReadInteger(entry, i)).ToArray();
                    raw = entry.Count == 1 ? (object)integers[0] : integers;
                    break;
                default:
                    return false;
            }

            // A raw value already of type T is returned as is, dates are parsed from Exif text,
            // and anything else goes through Convert.ChangeType, which throws when the value
            // cannot convert, e.g. an array to a scalar type.
            if (raw is T typed)
            {
                value = typed;
            }
            else if (typeof(T) == typeof(DateTime))
            {
                // The cast to string throws when the tag does not hold text.
                value = (T)(object)DateTime.ParseExact((string)raw, "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            else
            {
                value = (T)Convert.ChangeType(raw, typeof(T), CultureInfo.InvariantCulture);
            }

            return true;
        }

        /// <summary>
        /// Overwrites the value of a tag that is present, keeping its type and size. Returns false
        /// when the tag is missing or the value does not fit its slot.
        /// </summary>
        public bool UpdateTagValue<T>(ExifTags tag, T value)
        {
            if (!entries.TryGetValue(Key(tag), out var entry))
            {
                return false;
            }

            // The new bytes replace exactly the old slot, count times type size, so a value never
            // moves or grows.
            var bytes = new byte[entry.Count * TypeSizes[(int)entry.Type]];
            switch (entry.Type)
            {
                case TIFFDataType.AsciiString:
                    var text = value is DateTime time
                        ? time.ToString("yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture)
                        : Convert.ToString(value, CultureInfo.InvariantCulture);
                    // Text must be shorter than the slot so at least one zero byte stays after it;
                    // the unused rest of the slot is zero-filled, e.g. a 20-byte slot takes up to
                    // 19 characters.
                    if (text.Length >= bytes.Length)
                    {
                        return false;
                    }

                    Encoding.ASCII.GetBytes(text).CopyTo(bytes, 0);
                    break;
                case TIFFDataType.URational:
                case TIFFDataType.Rational:
                    var numbers = Values(value);
                    if (numbers.Length != entry.Count)
                    {
                        return false;
                    }

                    for (var i = 0; i < numbers.Length; i++)
                    {
                        // Each value is stored over 10000, so 1.23456 is written as 12346/10000
                        // and reads back as 1.2346.
                        const uint denominator = 10000;
                        // The rounding goes through int, so a negative number keeps its
                        // two's-complement bits, which ReadRational reads back as negative for a
                        // signed rational.
                        WriteUInt(bytes, i * 8, (uint)(int)System.Math.Round(numbers[i] * denominator));
                        WriteUInt(bytes, i * 8 + 4, denominator);
                    }

                    break;
                case TIFFDataType.Byte:
                case TIFFDataType.UShort:
                case TIFFDataType.UInt:
                    var integers = Values(value);
                    if (integers.Length != entry.Count)
                    {
                        return false;
                    }

                    // Only unsigned integer types are written here; signed integer tags reach the
                    // default case and return false.
                    var size = TypeSizes[(int)entry.Type];
                    for (var i = 0; i < integers.Length; i++)
                    {
                        // Each value is rounded, and a value wider than the slot keeps only its
                        // low bytes.
                        var integer = (uint)System.Math.Round(integers[i]);
                        if (size == 1) bytes[i] = (byte)integer;
                        else if (size == 2) WriteUShort(bytes, i * 2, (ushort)integer);
                        else WriteUInt(bytes, i * 4, integer);
                    }

                    break;
                default:
                    return false;
            }

            // Patching data first lets later reads on this instance return the new value; the
            // stream then gets the same bytes at the same offset, so it must be writable, e.g.
            // opened with FileAccess.ReadWrite.
            bytes.CopyTo(data, entry.Position);
            stream.Position = entry.Position;
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
            return true;
        }

        /// <summary>
        /// Flattens an array argument into doubles and wraps a single value in a one-element array,
        /// so callers can compare the length with the entry's count.
        /// </summary>
        private static double[] Values<T>(T value) =>
            value is Array array
                ? array.Cast<object>().Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToArray()
                : new[] { Convert.ToDouble(value, CultureInfo.InvariantCulture) };

        /// <summary>
        /// Pairs the directory named by the IFDAttribute on the ExifTags member with the enum's
        /// numeric value as the tag number; the attribute is found by reflection on the member's
        /// name.
        /// </summary>
        private static (int, ushort) Key(ExifTags tag)
        {
            var field = typeof(ExifTags).GetField(tag.ToString());
            return ((int)field.GetCustomAttribute<IFDAttribute>().IFD, (ushort)tag);
        }

        private void Parse()
        {
            // A JPEG starts with the start-of-image marker bytes.
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
            {
                throw new ExifNotFoundException("The image is not a JPEG file.");
            }

            var position = 2;
            while (position + 4 <= data.Length && data[position] == 0xFF)
            {
                var marker = data[position + 1];
                // The segment length is big-endian and counts its own two bytes but not the
                // marker, hence the step of 2 + length below.
                var length = (data[position + 2] << 8) | data[position + 3];
                // An APP1 segment is the Exif block only when its payload starts with the Exif
                // identifier and two zero bytes; the Min keeps the read inside the data near its
                // end.
                if (marker == 0xE1 && Encoding.ASCII.GetString(data, position + 4, System.Math.Min(6, data.Length - position - 4)) == "Exif\0\0")
                {
                    // Skips the marker (2), length (2) and identifier (6) bytes, e.g. a segment at
                    // byte 2 puts the TIFF header at byte 12.
                    tiffStart = position + 10;
                    littleEndian = data[tiffStart] == (byte)'I';
                    // The first directory's offset follows the two order bytes and a two-byte
                    // number.
                    var ifd0 = ReadUInt(tiffStart + 4);
                    // IFD0 is read first because it holds the pointer entries to the Exif and GPS
                    // directories and returns the offset of the thumbnail directory.
                    var ifd1 = ReadDirectory((int)IFD.IFD0, ifd0);
                    if (entries.TryGetValue(((int)IFD.IFD0, ExifPointerTag), out var exif))
                    {
                        ReadDirectory((int)IFD.EXIF, (uint)ReadInteger(exif, 0));
                    }

                    if (entries.TryGetValue(((int)IFD.IFD0, GpsPointerTag), out var gps))
                    {
                        ReadDirectory((int)IFD.GPS, (uint)ReadInteger(gps, 0));
                    }

                    if (ifd1 != 0)
                    {
                        // The second directory describes the thumbnail.
                        ReadDirectory(ThumbnailDirectory, ifd1);
                    }

                    return;
                }

                // Start of scan: compressed image data follows, so the walk ends and the
                // missing-Exif exception is thrown.
                if (marker == 0xDA)
                {
                    break;
                }

                position += 2 + length;
            }

            throw new ExifNotFoundException("The image has no Exif block.");
        }

        /// <summary>
        /// Reads one image file directory and returns the offset of the next one.
        /// </summary>
        private uint ReadDirectory(int directory, uint offset)
        {
            // A directory is a two-byte entry count, entries of 12 bytes each (tag, type, count,
            // value or offset) and a four-byte offset of the next directory.
            var position = tiffStart + (int)offset;
            var count = ReadUShort(position);
            for (var i = 0; i < count; i++)
            {
                var at = position + 2 + i * 12;
                var type = ReadUShort(at + 2);
                var valueCount = (int)ReadUInt(at + 4);
                if (type >= TypeSizes.Length)
                {
                    continue;
                }

                var size = TypeSizes[type] * valueCount;
                // Values of four bytes or less sit in the entry's last field; larger ones sit at
                // an offset from the TIFF header, e.g. two rationals need 16 bytes and are stored
                // elsewhere.
                var valuePosition = size <= 4 ? at + 8 : tiffStart + (int)ReadUInt(at + 8);
                entries[(directory, ReadUShort(at))] = new Entry((TIFFDataType)type, valueCount, valuePosition);
            }

            // Zero means no further directory.
            return ReadUInt(position + 2 + count * 12);
        }

        private long ReadInteger(Entry entry, int index)
        {
            switch (entry.Type)
            {
                case TIFFDataType.Byte: return data[entry.Position + index];
                case TIFFDataType.UShort: return ReadUShort(entry.Position + index * 2);
                case TIFFDataType.Short: return (short)ReadUShort(entry.Position + index * 2);
                case TIFFDataType.Int: return (int)ReadUInt(entry.Position + index * 4);
                // UInt and every other type land here as four unsigned bytes, which is how the
                // pointer and thumbnail tags are read.
                default: return ReadUInt(entry.Position + index * 4);
            }
        }

        private double ReadRational(Entry entry, int index)
        {
            var numerator = ReadUInt(entry.Position + index * 8);
            var denominator = ReadUInt(entry.Position + index * 8 + 4);
            // Signed rationals reinterpret both halves as int, e.g. 0xFFFFFFFF over 2 reads as
            // -0.5 for Rational and about 2147483647.5 for URational.
            return entry.Type == TIFFDataType.Rational
                ? (double)(int)numerator / (int)denominator
                : (double)numerator / denominator;
        }

        private ushort ReadUShort(int position) => littleEndian
            ? (ushort)(data[position] | (data[position + 1] << 8))
            : (ushort)((data[position] << 8) | data[position + 1]);

        /// <summary>
        /// In little-endian order the first two bytes are the low half.
        /// </summary>
        private uint ReadUInt(int position) => littleEndian
            ? (uint)(ReadUShort(position) | (ReadUShort(position + 2) << 16))
            : (uint)((ReadUShort(position) << 16) | ReadUShort(position + 2));

        private void WriteUShort(byte[] bytes, int position, ushort value)
        {
            // For example, 0x1234 becomes 34 12 in little-endian order and 12 34 in big-endian
            // order.
            bytes[position + (littleEndian ? 0 : 1)] = (byte)value;
            bytes[position + (littleEndian ? 1 : 0)] = (byte)(value >> 8);
        }

        private void WriteUInt(byte[] bytes, int position, uint value)
        {
            WriteUShort(bytes, position + (littleEndian ? 0 : 2), (ushort)value);
            WriteUShort(bytes, position + (littleEndian ? 2 : 0), (ushort)(value >> 16));
        }

        /// <summary>
        /// Where a tag's value lives: its type, its number of values, and the absolute index of its
        /// first byte in data.
        /// </summary>
        private readonly struct Entry
        {
            public Entry(TIFFDataType type, int count, int position)
            {
                Type = type;
                Count = count;
                Position = position;
            }

            public TIFFDataType Type { get; }

            public int Count { get; }

            public int Position { get; }
        }
    }
}
