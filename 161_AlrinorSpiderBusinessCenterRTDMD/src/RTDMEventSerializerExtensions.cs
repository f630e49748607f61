using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Extensions to simplify serialize/deserialize
    /// </summary>
    public static class RTDMEventSerializerExtensions
    {
        /// <summary>
        /// UNIX/POSIX time epoch. 1970-01-01T00:00:00Z
        /// </summary>
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Write DateTime
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteDateTime(this BinaryWriter writer, DateTime value)
        {
            // Stored as a double of milliseconds since UnixEpoch, so a value with Kind Local or
            // Unspecified is subtracted without conversion to UTC. Example: 1970-01-01T00:00:01.5Z
            // writes 1500.0.
            writer.Write((value - UnixEpoch).TotalMilliseconds);
        }

        /// <summary>
        /// Read byte array.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static byte[] ReadByteValues(this BinaryReader reader)
        {
            int count = reader.ReadInt32();
            // ReadBytes returns fewer than count bytes when the stream ends early, so the array
            // can be shorter than the prefix says.
            return reader.ReadBytes(count);
        }

        /// <summary>
        /// Read DateTime
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static DateTime ReadDateTime(this BinaryReader reader)
        {
            double milliseconds = reader.ReadDouble();
            // The result always has Kind Utc, because AddMilliseconds keeps the kind of UnixEpoch.
            // AddMilliseconds rounds to whole milliseconds, so sub-millisecond ticks written by
            // WriteDateTime do not survive the round trip.
            return UnixEpoch.AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// Read the zero terminated string.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static string ReadString0(this BinaryReader reader)
        {
            // A MemoryStream that exposes its buffer lets the fast path scan it directly instead of
            // reading one char at a time.
            if (reader.BaseStream is MemoryStream memoryStream && memoryStream.TryGetBuffer(out _))
            {
                return FastReadString(memoryStream);
            }

            // An end of stream before any zero byte returns the characters read so far rather than
            // throwing.
            var sb = new StringBuilder();
            try
            {
                char ch;
                // ReadChar decodes with the reader's own encoding, while the fast path always
                // decodes UTF-8, so the two paths agree only for a UTF-8 reader.
                while ((ch = reader.ReadChar()) != 0)
                {
                    sb.Append(ch);
                }
            }
            catch (EndOfStreamException)
            {
                // NO - OP
            }

            return sb.ToString();
        }

        /// <summary>
        /// Read array with zero terminated strings.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static string[] ReadString0Array(this BinaryReader reader)
        {
            int count = reader.ReadInt32();
            var result = new string[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = ReadString0(reader);
            }

            return result;
        }

        /// <summary>
        /// Utilizes internal memory stream buffer for fast string read.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static string FastReadString(MemoryStream stream)
        {
            // GetBuffer returns the whole allocated array, which can be longer than the stream's
            // Length. The scan is bounded by Length, so bytes past it never end up in the string.
            var buffer = stream.GetBuffer();
            long length = stream.Length;
            long start = stream.Position;
            long last = start;
            while (last < length && buffer[last] != 0)
            {
                last++;
            }

            // Casts to int assume the buffer is below 2 GB, which MemoryStream already enforces.
            string decodedString = Encoding.UTF8.GetString(buffer, (int)start, (int)(last - start));

            // With no terminator found, the position moves to the end of the stream. Otherwise it
            // moves just past the zero byte, so the next read starts at the next field.
            if (last >= length)
            {
                stream.Seek(0, SeekOrigin.End);
            }
            else
            {
                stream.Seek(last + 1, SeekOrigin.Begin);
            }

            return decodedString;
        }
        /// <summary>
        /// Write string followed by zero character
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="stringBuffer"></param>
        public static void WriteString0(this BinaryWriter writer, string value, byte[] stringBuffer)
        {
            if (!String.IsNullOrEmpty(value))
            {
                // stringBuffer must hold the UTF-8 size of value plus one terminator byte, or
                // GetBytes or the index below throws. Example: "ab" needs 3 bytes.
                int byteCount = Encoding.UTF8.GetBytes(value, 0, value.Length, stringBuffer, 0);
                stringBuffer[byteCount] = 0;
                writer.Write(stringBuffer, 0, byteCount + 1);
            }
            else
            {
                // Null and empty both write a single zero byte, so both read back as an empty
                // string.
                writer.Write((byte)0);
            }
        }

        /// <summary>
        /// Write count of the strings followed by the strings each with trailing 0.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="stringBuffer"></param>
        public static void WriteString0Array(this BinaryWriter writer, string[] value, byte[] stringBuffer)
        {
            if (value == null)
            {
                // A null array writes count 0 and reads back as an empty array, not null.
                writer.Write(0);
            }
            else
            {
                writer.Write(value.Length);

                foreach (string item in value)
                {
                    WriteString0(writer, item, stringBuffer);
                }
            }
        }

        /// <summary>
        /// Write enum as byte.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteEnumByte<T>(this BinaryWriter writer, T value) where T : struct, IConvertible
        {
            // ToByte throws OverflowException for enum values outside 0..255. The same applies to
            // the UInt16 and SByte variants with their own ranges.
            writer.Write(value.ToByte(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Write enum as unsigned short.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteEnumUInt16<T>(this BinaryWriter writer, T value) where T : struct, IConvertible
        {
            writer.Write(value.ToUInt16(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Write a enum as signed byte.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteEnumSByte<T>(this BinaryWriter writer, T value) where T : struct, IConvertible
        {
            writer.Write(value.ToSByte(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Write unique quid.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteGuid(this BinaryWriter writer, Guid value)
        {
            // Guid.ToByteArray always yields 16 bytes, which ReadGuid relies on.
            writer.Write(value.ToByteArray());
        }

        /// <summary>
        /// Read unique guid.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Guid ReadGuid(this BinaryReader reader)
        {
            return new Guid(reader.ReadBytes(16));
        }

        /// <summary>
        /// Peek next byte in the input stream.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static byte PeekByte(this BinaryReader reader)
        {
            byte next = reader.ReadByte();
            // Requires a seekable base stream. If the reader has buffered chars, seeking its base
            // stream can put it out of step.
            reader.BaseStream.Seek(-1, SeekOrigin.Current);
            return next;
        }

        /// <summary>
        /// Read enum as byte from reader.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static T ReadEnumByte<T>(this BinaryReader reader) where T : struct, IConvertible
        {
            return (T)Enum.ToObject(typeof(T), reader.ReadByte());
        }

        /// <summary>
        /// Read enum as unsigned short from reader.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static T ReadEnumUInt16<T>(this BinaryReader reader) where T : struct, IConvertible
        {
            return (T)Enum.ToObject(typeof(T), reader.ReadUInt16());
        }

        /// <summary>
        /// Read enum as signed byte from reader.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static T ReadEnumSByte<T>(this BinaryReader reader) where T : struct, IConvertible
        {
            return (T)Enum.ToObject(typeof(T), reader.ReadSByte());
        }
    }
}
