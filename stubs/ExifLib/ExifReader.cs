// Stand-in for ExifLib's ExifReader (ExifLib is not served by NuGet here): reads the EXIF block
// (APP1) of a JPEG file, IFD0 and the Exif sub-IFD, and hands out tag values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ExifLib
{
    public class ExifReader : IDisposable
    {
        readonly Dictionary<ushort, object> tags = new Dictionary<ushort, object>();
        byte[] tiff;
        bool bigEndian;

        public ExifReader(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
                throw new ExifLibException("File is not a valid JPEG");
            int pos = 2;
            while (pos + 4 <= data.Length && data[pos] == 0xFF)
            {
                int marker = data[pos + 1];
                int length = (data[pos + 2] << 8) | data[pos + 3];
                if (marker == 0xE1 && length >= 8 && Encoding.ASCII.GetString(data, pos + 4, 4) == "Exif")
                {
                    tiff = new byte[length - 8];
                    Array.Copy(data, pos + 10, tiff, 0, tiff.Length);
                    bigEndian = tiff[0] == (byte)'M';
                    ReadIfd((int)UInt(4));
                    return;
                }
                if (marker == 0xDA)
                    break;
                pos += 2 + length;
            }
            throw new ExifLibException("Unable to locate EXIF content");
        }

        void ReadIfd(int offset)
        {
            int count = UShort(offset);
            for (int i = 0; i < count; i++)
            {
                int entry = offset + 2 + i * 12;
                ushort tag = UShort(entry);
                int type = UShort(entry + 2);
                int n = (int)UInt(entry + 4);
                int size = n * (type == 3 ? 2 : type == 5 || type == 10 ? 8 : type == 4 || type == 9 ? 4 : 1);
                int at = size > 4 ? (int)UInt(entry + 8) : entry + 8;
                // Only the Exif sub-IFD pointer is followed here, so the GPS IFD is never read and
                // GPS tags give false, while ExifLib reads GPS tags as well.
                if (tag == 0x8769)
                {
                    ReadIfd((int)UInt(at));
                    continue;
                }
                switch (type)
                {
                    case 2: tags[tag] = Encoding.ASCII.GetString(tiff, at, n).TrimEnd('\0'); break;
                    case 3: tags[tag] = UShort(at); break;
                    case 4: case 9: tags[tag] = UInt(at); break;
                    case 5: case 10: tags[tag] = (double)UInt(at) / UInt(at + 4); break;
                }
            }
        }

        ushort UShort(int at)
        {
            return bigEndian ? (ushort)((tiff[at] << 8) | tiff[at + 1]) : BitConverter.ToUInt16(tiff, at);
        }

        uint UInt(int at)
        {
            return bigEndian ? (uint)((tiff[at] << 24) | (tiff[at + 1] << 16) | (tiff[at + 2] << 8) | tiff[at + 3]) : BitConverter.ToUInt32(tiff, at);
        }

        public bool GetTagValue<T>(ExifTags tag, out T result)
        {
            result = default(T);
            if (!tags.TryGetValue((ushort)tag, out object value))
                return false;
            if (typeof(T) == typeof(DateTime))
            {
                if (!DateTime.TryParseExact(value as string, "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time))
                    return false;
                value = time;
            }
            result = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// Nothing is released here, since the constructor reads the whole file at once; ExifLib's
        /// reader keeps the file stream open until it is disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ExifLibException : Exception
    {
        public ExifLibException(string message) : base(message) { }
    }
}
