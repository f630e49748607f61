/*
 * Reads and writes the eight-byte header that precedes a record: the record number and then the
 * content length, both as big-endian 32-bit integers. Headers are compared by value on those two
 * fields.
 */
using System;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.ShapeFile
{
    internal struct RecordHeader
    {
        #region Public Properties

        public int ContentLength { get; set; }

        public int RecordNumber { get; set; }

        #endregion

        #region Public Methods and Operators

        public static RecordHeader Read(EndianAwareBinaryReader binaryReader)
        {
            if (binaryReader == null)
                throw new ArgumentNullException(nameof(binaryReader));

            var header = new RecordHeader { RecordNumber = binaryReader.ReadInt32(ByteOrder.BE)};
            header.ContentLength = binaryReader.ReadInt32(ByteOrder.BE);
            return header;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is RecordHeader && Equals((RecordHeader)obj);
        }

        public bool Equals(RecordHeader other)
        {
            if (other.ContentLength != this.ContentLength)
                return false;

            return other.RecordNumber == this.RecordNumber;
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this computes
            // (ContentLength*397)^RecordNumber. A length of 2 and a number of 1 give 794^1 = 795,
            // and large lengths wrap in an unchecked context.
            return this.ContentLength * 397 ^ this.RecordNumber;
        }

        public void Write(EndianAwareBinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
                throw new ArgumentNullException(nameof(binaryWriter));

            // The order matches Read, so a header that is written and then read back compares
            // equal.
            binaryWriter.Write(this.RecordNumber, ByteOrder.BE);
            binaryWriter.Write(this.ContentLength, ByteOrder.BE);
        }

        #endregion
    }
}
