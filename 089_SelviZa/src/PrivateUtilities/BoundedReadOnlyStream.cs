using System;
using System.IO;

using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// A class derived from NoCloseStream, used to
    /// decorate a stream whos length and current position 
    /// depends on the length of the underlying stream.
    /// </summary>
    public class BoundedReadOnlyStream : NoCloseStream
    {
        // Instance members

        private long currentOffset; // Current offset of position

        private long startPosition; // Start position of current stream in underlying stream

        private long streamLength; // Length of current stream in underlying stream

        /// <summary>
        /// Create a BoundedReadOnlyStream. 
        /// </summary>
        /// <param name="underlyingStream">
        /// Underlying stream of BoundedReadOnlyStream.
        /// </param>
        /// <param name="startPosition">
        /// Position in underlying stream of Position 0 in BoundedReadOnlyStream
        /// </param>
        /// <param name="length">
        /// Length of BoundedReadOnlyStream, unless it would run off the end of
        /// the US, in which case it runs to the end of the US
        /// </param>
        public BoundedReadOnlyStream(Stream underlyingStream, long startPosition, int length) : base(underlyingStream)
        {
            this.startPosition = startPosition;
            // The int length is widened to long here; the section is at most int.MaxValue bytes
            // long.
            this.streamLength = length; // IF only we don't get to stream multi GB.

            // Clamp so the section never reaches past the underlying stream's end, e.g. start 90,
            // length 20, underlying length 100 gives a length of 10.
            if (EndPosition > underlyingStream.Length)
            {
                this.streamLength = underlyingStream.Length - startPosition;
            }
        }

        public override long Length
        {
            get { return streamLength; }
        }

        public override long Position
        {
            get { return this.currentOffset; }
            // Setting Position only records the offset; the underlying stream is moved by the Seek
            // at the start of the next Read.
            set { this.currentOffset = value; }
        }

        private long StartPosition
        {
            get { return startPosition; }
        }

        private long EndPosition
        {
            get { return (startPosition + streamLength); }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        /// <summary>
        /// Read from the underlying filestream at the given offset.
        /// </summary>
        /// <param name="buffer">
        /// byte array of read results.
        /// </param>
        /// <param name="bufferStartLocation">
        /// Offset at start of buffer where results are placed.
        /// </param>
        /// <param name="count">
        /// Number of bytes to put in buffer.
        /// </param>
        /// <exception cref="AlrinorException">
        /// Exceptions which may occur when reading from the stream.
        /// </exception>
        public override int Read(byte[] buffer, int bufferStartLocation, int count)
        {
            if (count < 0)
            {
                base.Read(buffer, bufferStartLocation, count);
            }

            // The actual start and end positions in the Stream that is going to be read.
            long startPos = Position + StartPosition;
            // Clamp the read window to the section end, e.g. position 8 in a section of length 10
            // asking for 5 bytes reads only 2.
            long endPos = startPos + count;
            endPos = Math.Min(this.EndPosition, endPos);
            count = (int)(endPos - startPos);
            // Zero or negative counts, including reads at or past the section end, return 0
            // without touching the underlying stream.
            if (count <= 0)    // reading zero bytes should not be a problem 
            {
                return 0;
            }
            // Sync the underlying stream to this position first, since another view sharing the
            // same underlying stream may have moved it.
            Seek(Position, SeekOrigin.Begin);
            int bytesRead = UnderlyingStream.Read(buffer, bufferStartLocation, count);
            // Advance by the bytes actually read, which can be fewer than requested.
            Position += bytesRead;
            return bytesRead;
        }

        /// <summary>
        /// Set the position in the <see cref="BoundedReadOnlyStream"/>
        /// </summary>
        /// <param name="offset">
        /// Offset byte count determined by the origin</param>
        /// <param name="origin">allowed starting points</param>
        /// <returns>long: new position in the <see cref="BoundedReadOnlyStream"/></returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            long newPosition = 0;

            switch (origin)
            {
                case SeekOrigin.Begin:
                    // When the underlying stream already sits at the target, skip the real Seek
                    // and just record the offset.
                    if (offset + this.startPosition == this.UnderlyingStream.Position)
                    {
                        this.currentOffset = offset;
                        return offset;
                    }
                    else
                    {
                        newPosition = offset + StartPosition;
                        break;
                    }

                case SeekOrigin.Current:
                    newPosition = offset + Position + StartPosition;
                    break;

                case SeekOrigin.End:
                    newPosition = offset + this.EndPosition;
                    break;
            }

            // Clamp the target into the section, so seeking before the start lands on 0 and
            // seeking past the end lands on Length.
            newPosition = Math.Max(newPosition, StartPosition);
            newPosition = Math.Min(newPosition, EndPosition);
            long seekPosition = this.UnderlyingStream.Seek(newPosition, SeekOrigin.Begin);
            // Store the offset from what the underlying Seek reports, keeping Position relative to
            // the section start.
            this.currentOffset = seekPosition - this.StartPosition;
            return this.currentOffset;
        }

        /// <summary>
        /// Not avaliable on BoundedReadOnlyStream.
        /// params  value  not used
        /// exception  raise InvalidOperationException
        /// </summary>
        public override void SetLength(long value)
        {
            // The section is read-only, so its length cannot change.
            throw SyroNo<System.InvalidOperationException>.ConstructFromResource(
                    StringTable.InvalidOperationSetLength);
        }

        /// <summary>
        /// Not avaliable on BoundedReadOnlyStream.
        /// params  buffer  not used
        /// params  offset  not used
        /// params   count  not used
        /// exception  raise InvalidOperationException
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // CanWrite is false, so every write is refused.
            throw SyroNo<System.InvalidOperationException>.ConstructFromResource(
                    StringTable.InvalidOperationWrite);
        }
    }
}
