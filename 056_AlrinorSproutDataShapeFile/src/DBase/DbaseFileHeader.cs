using System;
using System.IO;
using System.Text;

namespace Alrinor.Sprout.Data.ShapeFile.DBase
{
    /// <summary>
    /// Header of a dBase table (.dbf): record count, header and record sizes, and the field
    /// descriptors; the text encoding comes from the .cpg file beside the table, if there is one.
    /// </summary>
    internal sealed partial class DbaseFileHeader
    {
        public Encoding Encoding { get; private set; }

        public DbaseFieldDescriptor[] Fields { get; private set; }

        public int NumFields => Fields?.Length ?? 0;

        public int NumRecords { get; set; }

        public int RecordLength { get; private set; }

        /// <summary>
        /// Reads the 32-byte table header and the 32-byte field descriptors up to the 0x0D
        /// terminator, and leaves the reader at the first record.
        /// </summary>
        internal bool Read(BinaryReader reader, string fileName)
        {
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));

            reader.ReadByte(); // version
            reader.ReadBytes(3); // date of last update
            NumRecords = reader.ReadInt32();
            int headerLength = reader.ReadInt16();
            RecordLength = reader.ReadInt16();
            reader.ReadBytes(20);

            int fieldCount = (headerLength - 33) / 32;
            if (fieldCount < 0)
                return false;
            Fields = new DbaseFieldDescriptor[fieldCount];
            for (int i = 0; i < fieldCount; i++)
            {
                byte[] name = reader.ReadBytes(11);
                var field = new DbaseFieldDescriptor
                {
                    Name = Encoding.ASCII.GetString(name).TrimEnd('\0', ' '),
                    DbaseType = (char)reader.ReadByte(),
                    DataAddress = reader.ReadInt32(),
                    Length = reader.ReadByte(),
                    DecimalCount = reader.ReadByte()
                };
                reader.ReadBytes(14);
                Fields[i] = field;
            }

            // Skips the terminator and anything else before the first record.
            reader.BaseStream.Seek(headerLength, SeekOrigin.Begin);

            string cpg = fileName == null ? null : Path.ChangeExtension(fileName, "cpg");
            if (cpg != null && File.Exists(cpg))
            {
                string codePage = File.ReadAllText(cpg).Trim();
                Encoding = int.TryParse(codePage, out int number) ? Encoding.GetEncoding(number) : Encoding.GetEncoding(codePage);
            }
            return true;
        }
    }
}
