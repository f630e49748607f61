using System;
using System.IO;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Reads from a wrapped <see cref="System.IO.Stream"/> by individual bits.
    /// </summary>
    public class BitReader
    {
        /// <summary>Returns a byte of 0's for "mask" (right-most) <paramref name="index"/> bits.</summary>
        public static byte BitsMask(int index)
        {
            // Valid only for index 0 to 8; other values throw IndexOutOfRangeException.
            return _bitsMask[index];
        }

        private Stream _inStream;
        private uint _wordBuffer;
        private int _bitsInWordBuffer;
        /// <summary>
        /// Reused for single reads to avoid allocating an array per call.
        /// </summary>
        private byte[] _oneBitResult = new byte[1];
        private static byte[] _bitsMask = { 0, 0x1, 0x3, 0x7, 0xF, 0x1F, 0x3F, 0x7F, 0xFF };
        private byte[] _buffer = new byte[4096];
        /// <summary>
        /// Both start at the buffer length so the first read sees an empty buffer and fills it.
        /// </summary>
        private int _startOfBuffer = 4096;
        private int _numberOfBytesInBuffer = 4096;

        /// <summary>Constructor.</summary>
        /// <param name="inputStream">The input <see cref="System.IO.Stream"/> from which the bits are read.</param>
        /// <exception cref="NullArgumentException">
        /// Raised if <paramref name="inputStream"/> is null.
        /// </exception>
        /// <exception cref="LGException">
        /// Raised if <paramref name="inputStream"/> is not readable.
        /// </exception>
        public BitReader(Stream inputStream)
        {
            if (inputStream == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(
                    StringTable.NullInputStream);
            }
            if (!inputStream.CanRead)
            {
                throw SyroNo<LGException>.ConstructFromResource(
                    StringTable.CannotReadFromStream, inputStream);
            }
            _inStream = inputStream;
        }

        /// <summary>Get the input stream.</summary>
        public Stream BaseStream
        {
            get
            {
                return _inStream;
            }
        }

        /// <summary>
        /// Returns the number of bytes required to contain the number <paramref name="bitLength"/> bits.
        /// </summary>
        public static long GetNumberOfBytes(long bitLength)
        {
            long numberOfBytes = bitLength / 8; // integer division
            if (bitLength % 8 != 0)
            {
                ++numberOfBytes; // one more byte for the extra bits
            }
            return numberOfBytes;
        }

        /// <summary>Read one bit.</summary>
        public byte ReadBit()
        {
            return ReadBits8(1);
        }

        /// <summary>Read <paramref name="numberOfBits"/> bits.</summary>
        /// <param name="numberOfBits">The number of bits being read.</param>
        public byte ReadBits8(int numberOfBits)
        {
            ReadBits8(numberOfBits, _oneBitResult, 0, 1);
            return _oneBitResult[0];
        }

        /// <summary>Read <paramref name="numberOfBits"/> bits into <paramref name="buffer"/>.</summary>
        /// <param name="numberOfBits">The number of bits being read.</param>
        /// <param name="buffer">The buffer into which the bits are read.</param>
        /// <param name="start">The 0-based starting index of the region within buffer into which the bits are read.</param>
        /// <param name="count">The number of bytes to be read.</param>
        /// <returns>The number of bytes that were read.</returns>
        public int ReadBits8(int numberOfBits, byte[] buffer, int start, int count)
        {
            if (numberOfBits <= 0 || numberOfBits > 8)
            {
                throw SyroNo<LGException>.ConstructFromResource(
                    StringTable.OutOfRangeNumberOfBits, numberOfBits);
            }

            int numberCopied = 0;
            uint bitMask = _bitsMask[numberOfBits];
            int stop = start + count;
            while (start < stop)
            {
                // Pulls one byte at a time until enough bits are buffered; since at most 7 bits
                // stay over and at most 8 are needed, the uint never overflows.
                if (_bitsInWordBuffer < numberOfBits)
                {
                    if (_startOfBuffer >= _numberOfBytesInBuffer)
                    {
                        // At end of stream Read returns 0, and no further bits can be decoded.
                        _numberOfBytesInBuffer = _inStream.Read(_buffer, 0, _buffer.Length);
                        _startOfBuffer = 0;
                        if (_numberOfBytesInBuffer == 0)
                        {
                            throw new EndOfStreamException();
                        }
                    }
                    // New bytes enter at the low end, so bits come out most significant first, the
                    // order BitWriter emits them.
                    _wordBuffer = (_wordBuffer << 8) | _buffer[_startOfBuffer++];
                    _bitsInWordBuffer += 8;
                    continue;
                }
                _bitsInWordBuffer -= numberOfBits;
                // Takes the oldest buffered bits; e.g. with 0xA5 buffered and 3 bits requested,
                // 101 (5) is returned.
                buffer[start] = (byte)((_wordBuffer >> _bitsInWordBuffer) & bitMask);
                ++start;
                ++numberCopied;
            }
            return numberCopied;
        }

        /// <summary>Read <paramref name="numberOfBits"/> bits.</summary>
        /// <param name="numberOfBits">The number of bits being read.</param>
        public uint ReadBits32(int numberOfBits)
        {
            if (numberOfBits > 32 || numberOfBits < 1)
            {
                throw SyroNo<LGException>.ConstructFromResource(
                    StringTable.OutOfRangeNumberOfBits, numberOfBits);
            }

            uint bits;
            // Mirrors BitWriter.WriteBits: the low byte is read first, and the final chunk of
            // numberOfBits - 24 bits becomes the top.
            if (numberOfBits > 24)
            {
                bits = ReadBits8(8);
                bits |= (uint)ReadBits8(8) << 8;
                bits |= (uint)ReadBits8(8) << 16;
                bits |= (uint)ReadBits8(numberOfBits - 24) << 24;
            }
            else if (numberOfBits > 16)
            {
                bits = ReadBits8(8);
                bits |= (uint)ReadBits8(8) << 8;
                bits |= (uint)ReadBits8(numberOfBits - 16) << 16;
            }
            else if (numberOfBits > 8)
            {
                bits = ReadBits8(8);
                bits |= (uint)ReadBits8(numberOfBits - 8) << 8;
            }
            else
            {
                bits = ReadBits8(numberOfBits);
            }
            return bits;
        }

        /// <summary>Read 32-bit integer.</summary>
        public int ReadInt32()
        {
            uint bits = ReadBits32(32);
            var bytes = BitConverter.GetBytes(bits);
            // The cast is unchecked, so values above int.MaxValue come back negative, as written.
            return (int)BitConverter.ToUInt32(bytes, 0);
        }

        /// <summary>Read 32-bit float.</summary>
        public float ReadFloat()
        {
            uint bits = ReadBits32(32);
            var bytes = BitConverter.GetBytes(bits);
            return BitConverter.ToSingle(bytes, 0);
        }

        /// <summary>Read 64-bit float.</summary>
        public double ReadDouble()
        {
            // The first 32 bits are the low half, matching the order WriteDouble writes them.
            ulong bits = ReadBits32(32);
            bits |= (ulong)ReadBits32(32) << 32;
            var bytes = BitConverter.GetBytes(bits);
            return BitConverter.ToDouble(bytes, 0);
        }
    }
}
