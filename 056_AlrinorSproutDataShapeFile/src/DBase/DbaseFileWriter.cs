using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Alrinor.Sprout.Data.ShapeFile.DBase
{
    /// <summary>
    /// Writes a dBase III table (.dbf): the header, one fixed-width row per record, and the 0x1A end
    /// mark. The header can be written again at the end, once the record count is known.
    /// </summary>
    internal sealed class DbaseFileWriter : IDisposable
    {
        private readonly BinaryWriter writer;
        private DbaseFileHeader header;

        public DbaseFileWriter(Stream stream)
        {
            writer = new BinaryWriter(stream ?? throw new ArgumentNullException(nameof(stream)), Encoding.ASCII);
        }

        public Stream BaseStream => writer.BaseStream;

        /// <summary>
        /// Writes the header at the start of the table and returns to where the writer was, so a
        /// second call after the rows only updates the header.
        /// </summary>
        public void Write(DbaseFileHeader dbaseFileHeader)
        {
            header = dbaseFileHeader ?? throw new ArgumentNullException(nameof(dbaseFileHeader));
            var position = BaseStream.Position;
            BaseStream.Seek(0, SeekOrigin.Begin);
            header.Write(writer);
            if (position > BaseStream.Position)
                BaseStream.Seek(position, SeekOrigin.Begin);
        }

        /// <summary>
        /// Writes one row: the blank deletion flag, then each value in its column's width. Texts are
        /// cut to the width, numbers right-aligned with the column's decimals, dates as yyyyMMdd.
        /// </summary>
        public void Write(IEnumerable<object> values)
        {
            if (header == null)
                throw new InvalidOperationException("The header is written before the rows.");

            writer.Write((byte)' ');
            var fields = header.Fields;
            var i = 0;
            foreach (var value in values)
            {
                if (i >= fields.Length)
                    break;
                writer.Write(Format(fields[i++], value));
            }

            for (; i < fields.Length; i++)
                writer.Write(Format(fields[i], null));

            header.NumRecords++;
        }

        public void WriteEndOfDbf()
        {
            writer.Write((byte)0x1A);
        }

        public void Dispose()
        {
            writer.Flush();
            writer.Dispose();
        }

        private byte[] Format(DbaseFieldDescriptor field, object value)
        {
            string text;
            switch (field.DbaseType)
            {
                case 'N':
                case 'F':
                    text = value == null || (value is double d && double.IsNaN(d)) ? string.Empty
                        : Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("F" + field.DecimalCount, CultureInfo.InvariantCulture);
                    text = text.Length > field.Length ? text.Substring(0, field.Length) : text.PadLeft(field.Length);
                    break;
                case 'D':
                    text = value is DateTime date ? date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : string.Empty;
                    text = text.PadRight(field.Length);
                    break;
                case 'L':
                    text = value is bool flag ? (flag ? "T" : "F") : "?";
                    break;
                default:
                    text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
                    text = text.Length > field.Length ? text.Substring(0, field.Length) : text.PadRight(field.Length);
                    break;
            }

            var bytes = (header.Encoding ?? Encoding.ASCII).GetBytes(text);
            if (bytes.Length != field.Length)
                Array.Resize(ref bytes, field.Length);
            return bytes;
        }
    }
}
