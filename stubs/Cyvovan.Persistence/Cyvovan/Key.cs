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
        /// Generates a new row key: the 16 bytes of a Guid (UTC ticks, then a process counter, then random bits)
        /// written as 20 characters of base 85 ('!' to 'u', five for each group of four bytes, most significant
        /// first), the form in which the program's entity ids decode to a Guid; keys sort in the order they were made.
        /// </summary>
        public static string Generate()
        {
            var random = Guid.NewGuid().ToByteArray();
            var ticks = DateTime.UtcNow.Ticks;
            var words = new[]
            {
                (uint)(ticks >> 32), (uint)ticks,
                (uint)Interlocked.Increment(ref counter), BitConverter.ToUInt32(random, 0),
            };
            var chars = new char[20];
            for (int group = 0; group < 4; group++)
            {
                for (int digit = 4; digit >= 0; digit--, words[group] /= 85)
                {
                    chars[group * 5 + digit] = (char)('!' + (int)(words[group] % 85));
                }
            }

            return new string(chars);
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
