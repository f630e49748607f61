using System;
using System.IO;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Writes to a wrapped <see cref="System.IO.Stream"/> by individual bits.
    /// </summary>
    public class BitWriter : IDisposable
    {
        /// <summary>
        /// The stream is owned once passed in: Dispose closes it.
        /// </summary>
        private Stream _outStream;
        /// <summary>
        /// Holds pending bits, newest in the low end; only the low _bitsInWordBuffer bits are still
        /// unwritten, older bits shift off the top.
        /// </summary>
        private uint _wordBuffer;
        private int _bitsInWordBuffer;
        /// <summary>
        /// Counts every bit accepted, including those still buffered, so it can run ahead of what
        /// the stream holds until Flush.
        /// </summary>
        private int _bitsWrittenToBaseStream;

        /// <summary>Constructor.</summary>
        /// <param name="outputStream">
        /// The output <see cref="System.IO.Stream"/> to which the bits are written.
        /// </param>
        /// <exception cref="NullArgumentException">
        /// Raised if <paramref name="outputStream"/> is null.
        /// </exception>
        /// <exception cref="LGException">
        /// Raised if <paramref name="outputStream"/> is not writable or not seekable.
        /// </exception>
        public BitWriter(Stream outputStream)
        {
            if (outputStream == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(
                    StringTable.NullOutputStream);
            }
            if (!outputStream.CanWrite)
            {
                throw SyroNo<LGException>.ConstructFromResource(
                    StringTable.CannotReadFromStream, outputStream.ToString());
            }
            if (!outputStream.CanSeek)
            {
                throw SyroNo<LGException>.ConstructFromResource(
                    StringTable.CannotReadFromStream, outputStream.ToString());
            }
            _outStream = outputStream;
        }

        /// <summary>Get the output stream.</summary>
        public Stream BaseStream
        {
            get
            {
                return _outStream;
            }
        }

        /// <summary>Buffered writes are done and the writing cursor is advanced to the start of a byte.</summary>
        public void Flush()
        {
            // Drains whole bytes first so at most 7 bits remain for the padded byte below.
            WriteWork();
            if (_bitsInWordBuffer <= 0)
            {
                return;
            }

            // The leftover bits are placed at the high end and zero-padded; e.g. 3 bits 101 become
            // 0xA0.
            _outStream.WriteByte((byte)((_wordBuffer & BitReader.BitsMask(_bitsInWordBuffer)) <<
                (8 - _bitsInWordBuffer)));
            _bitsInWordBuffer = 0;
        }

        /// <summary>Write bits in buffer to <see cref="BaseStream"/>.</summary>
        public void WriteWork()
        {
            if (_outStream == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(
                    StringTable.NullInputStream);
            }
            if (!_outStream.CanWrite)
            {
                throw SyroNo<LGException>.ConstructFromResource(
                    StringTable.CannotReadFromStream, _outStream.ToString());
            }
            // Emits bytes most significant first, so bits leave in the order they were written.
            while (_bitsInWordBuffer > 7)
            {
                _bitsInWordBuffer -= 8;
                // The uint buffer keeps only 32 bits, so callers drain it before each shift; the
                // shift is at most 8 bits, so no pending bit is lost.
                _outStream.WriteByte((byte)((_wordBuffer >> _bitsInWordBuffer) & 0xff));
            }
        }

        /// <summary>Get the number of bits that have been written to <see cref="BaseStream"/>.</summary>
        public long BitsWrittenToBaseStream
        {
            get
            {
                return _bitsWrittenToBaseStream;
            }
        }

        /// <summary>Get the number of bytes contained in the bits that have been written to <see cref="BaseStream"/>.</summary>
        public long BytesWrittenToBaseStream
        {
            get
            {
                return BitReader.GetNumberOfBytes(_bitsWrittenToBaseStream);
            }
        }

        /// <summary>Write a bit.</summary>
        /// <param name="bit">The bit to be written.</param>
        public void WriteBit(byte bit)
        {
            // Draining before the shift keeps at most 7 pending bits, so shifting by up to 8 never
            // pushes out an unwritten bit.
            WriteWork();
            _wordBuffer = (_wordBuffer << 1) | (uint)(bit & 0x1);
            _bitsInWordBuffer++;
            _bitsWrittenToBaseStream++;
        }

        /// <summary>Write a Boolean.</summary>
        /// <param name="bit">The Boolean to be written.</param>
        public void WriteBit(bool bit)
        {
            WriteWork();
            if (bit)
            {
                _wordBuffer = (_wordBuffer << 1) | 1;
            }
            else
            {
                _wordBuffer <<= 1;
            }
            _bitsInWordBuffer++;
            _bitsWrittenToBaseStream++;
        }

        /// <summary>Write <paramref name="numberOfBits"/> bits from <paramref name="bits"/>.</summary>
        /// <param name="bits">The bits to be written.</param>
        /// <param name="numberOfBits">The number of bits to be written.</param>
        public void WriteBits(uint bits, int numberOfBits)
        {
            if (numberOfBits > 32 || numberOfBits < 1)
            {
                throw SyroNo<LGException>.ConstructFromResource(
                    StringTable.OutOfRangeNumberOfBits, numberOfBits);
            }

            // Bytes go out low byte first, each byte MSB first; the last chunk carries only the
            // leftover high bits. E.g. 0x12345678 with 32 bits writes 0x78, 0x56, 0x34, 0x12.
            if (numberOfBits > 24)
            {
                // Shifting left by 24 and back right by 24 keeps just the low byte; the 8-bit
                // overload masks it again anyway.
                WriteBits(bits << 24 >> 24, 8);
                WriteBits(bits << 16 >> 24, 8);
                WriteBits(bits << 8 >> 24, 8);
                WriteBits(bits >> 24, numberOfBits - 24);
            }
            else if (numberOfBits > 16)
            {
                WriteBits(bits << 16 >> 16, 8);
                WriteBits(bits << 8 >> 16, 8);
                WriteBits(bits >> 16, numberOfBits - 16);
            }
            else if (numberOfBits > 8)
            {
                WriteBits(bits << 8 >> 8, 8);
                WriteBits(bits >> 8, numberOfBits - 8);
            }
            else
            {
                // Cast selects the byte overload; without it this would recurse into itself.
                WriteBits((byte)bits, numberOfBits);
            }
        }

        /// <summary>Write <paramref name="numberOfBits"/> bits from <paramref name="bits"/>.</summary>
        /// <param name="bits">The bits to be written.</param>
        /// <param name="numberOfBits">The number of bits to be written.</param>
        public void WriteBits(int bits, int numberOfBits)
        {
            // Reinterprets the signed bits unchanged, so negative values keep their
            // two's-complement pattern.
            var bits_uint = BitConverter.ToUInt32(BitConverter.GetBytes(bits), 0);
            WriteBits(bits_uint, numberOfBits);
        }

        /// <summary>Write <paramref name="numberOfBits"/> bits from <paramref name="bits"/>.</summary>
        /// <param name="bits">The bits to be written.</param>
        /// <param name="numberOfBits">The number of bits to be written.</param>
        public void WriteBits(byte bits, int numberOfBits)
        {
            if (numberOfBits <= 0 || numberOfBits > 8)
            {
                throw SyroNo<LGException>.ConstructFromResource(
                    StringTable.OutOfRangeNumberOfBits, numberOfBits);
            }

            WriteWork();
            // Only the low numberOfBits of the argument are kept; higher bits are dropped
            // silently.
            _wordBuffer = (_wordBuffer << numberOfBits) | ((uint)bits & (uint)BitReader.BitsMask(numberOfBits));
            _bitsInWordBuffer += numberOfBits;
            _bitsWrittenToBaseStream += numberOfBits;
        }

        /// <summary>Write a 32-bit integer.</summary>
        /// <param name="value">The integer to be written.</param>
        public void WriteInt32(int value)
        {
            var valueUint = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            WriteBits(valueUint, 32);
        }

        /// <summary>Write a 32-bit float.</summary>
        /// <param name="value">The float to be written.</param>
        public void WriteFloat(float value)
        {
            var valueUint = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            WriteBits(valueUint, 32);
        }

        /// <summary>Write a 64-bit float.</summary>
        /// <param name="value">The float to be written.</param>
        public void WriteDouble(double value)
        {
            var valueBytes = BitConverter.GetBytes(value);
            // The low four bytes of the double's in-memory layout go first, matching ReadDouble.
            WriteBits(BitConverter.ToUInt32(valueBytes, 0), 32);
            WriteBits(BitConverter.ToUInt32(valueBytes, 4), 32);
        }

        /// <summary>Write the bits in another <see cref="BitReader"/>.</summary>
        /// <param name="inputBits">The input <see cref="BitReader"/> to be written.</param>
        public void Write(BitReader inputBits)
        {
            if (inputBits == null)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(
                    StringTable.NullInputStream);
            }

            int bi = 0;
            // Length is in bytes and each pass copies one byte, so the loop runs once per byte of
            // the reader's stream, starting from its current bit position.
            var bitsTobeRead = (int)inputBits.BaseStream.Length;
            while (bi < bitsTobeRead)
            {
                byte bit = inputBits.ReadBits8(8);
                WriteBits(bit, 8);
                ++bi;
            }
        }

        /// <summary>Dispose resources.</summary>
        /// <param name="isDisposing">Whether resources are being disposed.</param>
        protected virtual void Dispose(bool isDisposing)
        {
            if (_outStream == null)
            {
                return; // nothing to dispose of
            }

            if (isDisposing)
            {
                // Disposing the writer closes the wrapped stream; later writes then fail in
                // WriteWork. Pending bits not flushed beforehand are lost.
                _outStream.Dispose();
                _outStream = null;
            }
        }

        /// <summary>Dispose resources.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
