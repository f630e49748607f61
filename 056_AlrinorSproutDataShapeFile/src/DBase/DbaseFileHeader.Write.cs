using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Alrinor.Sprout.Data.ShapeFile.DBase
{
    internal sealed partial class DbaseFileHeader
    {
        private readonly List<DbaseFieldDescriptor> addedFields = new List<DbaseFieldDescriptor>();

        /// <summary>
        /// The date written into the header; the writer takes today when it is not set.
        /// </summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>
        /// Adds a column after the ones already added; the record length grows by its length.
        /// </summary>
        internal void AddColumn(string name, char dbaseType, int length, int decimalCount)
        {
            addedFields.Add(new DbaseFieldDescriptor { Name = name, DbaseType = dbaseType, Length = length, DecimalCount = decimalCount, DataAddress = RecordLength == 0 ? 1 : RecordLength });
            Fields = addedFields.ToArray();
            RecordLength = (RecordLength == 0 ? 1 : RecordLength) + length;
        }

        /// <summary>
        /// Writes the dBase III table header: version, date, record count, header and record
        /// lengths, the 32-byte field descriptors and the 0x0D terminator.
        /// </summary>
        internal void Write(BinaryWriter writer)
        {
            var date = LastUpdateDate == default ? DateTime.Today : LastUpdateDate;
            writer.Write((byte)3);
            writer.Write((byte)(date.Year - 1900));
            writer.Write((byte)date.Month);
            writer.Write((byte)date.Day);
            writer.Write(NumRecords);
            writer.Write((short)(32 + NumFields * 32 + 1));
            writer.Write((short)(RecordLength == 0 ? 1 : RecordLength));
            writer.Write(new byte[20]);
            foreach (var field in Fields ?? new DbaseFieldDescriptor[0])
            {
                var name = Encoding.ASCII.GetBytes(field.Name ?? string.Empty);
                writer.Write(name, 0, System.Math.Min(name.Length, 10));
                writer.Write(new byte[11 - System.Math.Min(name.Length, 10)]);
                writer.Write((byte)field.DbaseType);
                writer.Write(0);
                writer.Write((byte)field.Length);
                writer.Write((byte)field.DecimalCount);
                writer.Write(new byte[14]);
            }

            writer.Write((byte)0x0D);
        }
    }
}
