/*
 * Reads one index entry from two big-endian 32-bit integers, the record offset first and then its
 * content length. Read is the only place the values are set, so callers cannot change them
 * afterwards.
 */
using System;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    internal sealed class IndexRecord
    {
        private int contentLength;

        private int offset;

        public int ContentLength
        {
            get => contentLength;
            private set => contentLength = value;
        }

        public int Offset
        {
            get => offset;
            private set => offset = value;
        }

        public static IndexRecord Read(EndianAwareBinaryReader reader)
        {
            if (reader is null) throw new ArgumentNullException(nameof(reader));
            // Object initializer assignments run in the order written, so the order of these two
            // lines matches the entry's field order; swapping them would swap the values.
            return new IndexRecord
            {
                Offset = reader.ReadInt32(ByteOrder.BigEndian),
                ContentLength = reader.ReadInt32(ByteOrder.BigEndian)
            };
        }
    }
}
