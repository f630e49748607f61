// Stand-in for the key of a Cyvovan cell (row, column family, column qualifier), ordered ordinally.
using System;
using System.Globalization;
using System.Threading;

namespace Cyvovan
{
    public sealed class Key : IComparable<Key>
    {
        static long counter;

        public Key()
        {
        }

        public Key(string row, string columnFamily = null, string columnQualifier = null)
        {
            this.Row = row;
            this.ColumnFamily = columnFamily;
            this.ColumnQualifier = columnQualifier;
        }

        public string Row { get; set; }

        public string ColumnFamily { get; set; }

        public string ColumnQualifier { get; set; }

        /// <summary>
        /// Generates a new row key: UTC ticks, then a process counter, then random bits, so keys sort in
        /// the order they were made.
        /// </summary>
        public static string Generate()
        {
            var random = Guid.NewGuid().ToByteArray();
            return string.Format(CultureInfo.InvariantCulture, "{0:x16}{1:x8}{2:x8}",
                DateTime.UtcNow.Ticks, (uint)Interlocked.Increment(ref counter), BitConverter.ToUInt32(random, 0));
        }

        public int CompareTo(Key other)
        {
            int c = string.CompareOrdinal(this.Row, other.Row);
            if (c == 0)
            {
                c = string.CompareOrdinal(this.ColumnFamily ?? string.Empty, other.ColumnFamily ?? string.Empty);
            }

            return c != 0 ? c : string.CompareOrdinal(this.ColumnQualifier ?? string.Empty, other.ColumnQualifier ?? string.Empty);
        }

        internal Key Clone()
        {
            return new Key(this.Row, this.ColumnFamily, this.ColumnQualifier);
        }
    }
}
