/*
 * Reads and writes binary values in either byte order. BinaryReader and BinaryWriter are
 * little-endian; these subclasses read the bytes themselves in the other order when big-endian is
 * asked for. The reader's byte order set at construction affects only the parameterless ReadInt16;
 * every other method takes its order as an argument.
 */
using System;
using System.IO;

namespace Alrinor.Sprout.Utility
{
    /// <summary>
    /// Byte order of a value in a binary stream.
    /// </summary>
    public enum ByteOrder
    {
        LittleEndian = 0,
        /// <summary>
        /// LE and BE are aliases with the same values, so LE == LittleEndian and either name
        /// matches the equality checks below.
        /// </summary>
        LE = LittleEndian,
        BigEndian = 1,
        BE = BigEndian
    }

    /// <summary>
    /// Binary reader that reads little-endian by default and big-endian where asked.
    /// </summary>
    public class EndianAwareBinaryReader : BinaryReader
    {
        /// <summary>
        /// Leaves byteOrder at its default, 0, which is LittleEndian, so ReadInt16 then behaves as
        /// in BinaryReader.
        /// </summary>
        public EndianAwareBinaryReader(Stream input)
            : base(input)
        {
        }

        private readonly ByteOrder byteOrder;

        /// <summary>
        /// A reader whose plain ReadInt16 reads in the given byte order.
        /// </summary>
        public EndianAwareBinaryReader(Stream input, ByteOrder byteOrder)
            : base(input)
        {
            this.byteOrder = byteOrder;
        }

        public override short ReadInt16()
        {
            if (byteOrder == ByteOrder.LittleEndian)
                return base.ReadInt16();
            byte[] bytes = ReadBytes(sizeof(short));
            if (bytes.Length < sizeof(short))
                throw new EndOfStreamException();
            // Big-endian: the first byte is the high byte. 0x12 0x34 gives 0x1234 = 4660; 0xFF
            // 0xFE gives 0xFFFE, which the cast to short turns into -2. A short read throws
            // EndOfStreamException, but the bytes that were available are already consumed.
            return (short)((bytes[0] << 8) | bytes[1]);
        }

        public int ReadInt32(ByteOrder byteOrder)
        {
            // This parameter hides the byteOrder field, so the order given at construction has no
            // effect here.
            if (byteOrder == ByteOrder.LittleEndian)
                return ReadInt32();
            byte[] bytes = ReadBytes(sizeof(int));
            if (bytes.Length < sizeof(int))
                throw new EndOfStreamException();
            // Most significant byte first: 00 00 01 00 gives 256, and a first byte of 0x80 or more
            // gives a negative int through the shift.
            return (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];
        }

        public short ReadInt16(ByteOrder byteOrder)
        {
            if (byteOrder == ByteOrder.LittleEndian)
                return base.ReadInt16();
            return BitConverter.ToInt16(ReadReversed(sizeof(short)), 0);
        }

        public float ReadSingle(ByteOrder byteOrder)
        {
            if (byteOrder == ByteOrder.LittleEndian)
                return ReadSingle();
            // Example: the stream bytes 3F 80 00 00 are reversed to 00 00 80 3F, which
            // BitConverter reads as 1.0f.
            return BitConverter.ToSingle(ReadReversed(sizeof(float)), 0);
        }

        public double ReadDouble(ByteOrder byteOrder)
        {
            if (byteOrder == ByteOrder.LittleEndian)
                return ReadDouble();
            return BitConverter.ToDouble(ReadReversed(sizeof(double)), 0);
        }

        private byte[] ReadReversed(int count)
        {
            // Shared big-endian path for ReadInt16, ReadSingle and ReadDouble with an order
            // argument. It reads count bytes, throws EndOfStreamException when the stream ends
            // first, and reverses them in place.
            byte[] bytes = ReadBytes(count);
            if (bytes.Length < count)
                throw new EndOfStreamException();
            Array.Reverse(bytes);
            return bytes;
        }
    }

    /// <summary>
    /// Binary writer that writes little-endian by default and big-endian where asked.
    /// </summary>
    public class EndianAwareBinaryWriter : BinaryWriter
    {
        public EndianAwareBinaryWriter(Stream output)
            : base(output)
        {
        }

        public void Write(int value, ByteOrder byteOrder)
        {
            if (byteOrder == ByteOrder.LittleEndian)
            {
                Write(value);
                return;
            }
            // Writes the most significant byte first by shifting and truncating to byte:
            // 0x01020304 is written as 01 02 03 04. The little-endian branch returns early so that
            // only one encoding is written.
            Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }
    }
}
