using System;
using System.IO;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// A <see cref="Stream"/> class which reads and writes from a <see cref="ChunkedArray{T}"/>.
	/// </summary>
	public class ChunkStream: Stream
	{
        #region Private Fields

        private ChunkedArray<byte> m_chunkedArray;
        /// <summary>
        /// This is the offset of stream byte 0 within m_chunkedArray. The cursor holds absolute
        /// array positions, so the stream position is the cursor position minus this value.
        /// </summary>
        private int m_streamOffset;
        private int m_length;
        private bool m_canWrite;
        /// <summary>
        /// Only the parameterless constructor sets this. So only a stream over its own array can
        /// extend the array past its end.
        /// </summary>
        private bool m_built;
        private ChunkedArrayCursor<byte> m_GetSetCursor;
        private bool m_isClosed;

        #endregion

        #region Private & Protected Methods

        /// <summary>
        /// Throws an exception if this stream has been closed.
        /// </summary>
        protected void CheckClosed()
        {
            if (m_isClosed)
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
        }

        /// <summary>
        /// Throws an exception if one of the arguments are wrong for a buffer read.
        /// </summary>
        /// <param name="buffer">Data buffer.</param>
        /// <param name="offset">Offset within the buffer.</param>
        /// <param name="count">Number of bytes to read.</param>
        protected void CheckArgs(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("buffer");
            if (offset < 0)
                throw SyroNo<ArgumentOutOfRangeException>.ConstructFromResource(StringTable.NegativeOffset);
            if (count < 0)
                throw SyroNo<ArgumentOutOfRangeException>.ConstructFromResource(StringTable.NegativeCount);
            // Rejects a range that runs past the end of buffer. For example, offset 8 with count 4
            // fails on a 10-byte buffer.
            if (count + offset > buffer.Length)
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("count");
        }

		/// <summary>
		/// Fundamental <see cref="Dispose()"/> method that can be overridden by derived 
		/// classes to perform custom resource cleanup.
		/// </summary>
		/// <param name="disposing"><b>true</b> if called by <see cref="Dispose()"/>,
		/// otherwise <b>false</b> if called from <see cref="M:System.Object.Finalize()"/>.</param>
		protected override void Dispose (bool disposing)
        {
            if (!disposing)
                return;
            // This only marks the stream closed. The array is left untouched and can still be
            // reached through a reference already taken from GetBuffer.
            m_isClosed = true;
        }
        #endregion

        #region Class Methods

		/// <summary>
		/// Constructs a writable and extendable <see cref="ChunkStream"/> for a newly created array.
		/// </summary>
		public ChunkStream()
			: this(new ChunkedArray<byte>(), 0, 0, true)
        {
            // Set after the chained constructor has run, which leaves it false for every other
            // constructor.
            m_built = true;
        }
        
        /// <summary>
		/// Constructs a ChunkStream around an existing array.
		/// </summary>
		/// <param name="array">The array to wrap</param>
		/// <param name="canWrite">Whether the stream can write to the array</param>
		/// <remarks>
		/// The length of the stream is then determined by the length of the array.
		/// </remarks>
		public ChunkStream
			(ChunkedArray<byte> array, bool canWrite)
			: this
			(array, 0, array.Length, canWrite) {}
        #endregion


		/// <summary>
		/// Constructs a fixed-sized <see cref="ChunkStream"/> bounded within the
		/// specified underlying <see cref="ChunkedArray{T}"/>.
		/// </summary>
		/// <param name="array">The underlying memory array to use for reading and writing.</param>
		/// <param name="offset">The stream offset within <paramref name="array"/>.</param>
		/// <param name="count">Length of the space within the <paramref name="array"/>.</param>
		/// <param name="canWrite"><see cref="CanWrite"/> is set to the specified value.</param>
		public ChunkStream(ChunkedArray<byte> array, int offset, int count, bool canWrite)
		{
			if (array == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("array");
			if (offset < 0)
				throw SyroNo<ArgumentOutOfRangeException>.ConstructFromResource(StringTable.NegativeOffset);
			if (count < 0)
				throw SyroNo<ArgumentOutOfRangeException>.ConstructFromResource(StringTable.NegativeCount);
			if (count+offset > array.Length)
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("count");

			m_chunkedArray = array;
			m_canWrite = canWrite;
			m_streamOffset = offset;
			m_length = count;
			// The cursor starts at the stream's first byte, which is Position 0.
			m_GetSetCursor = m_chunkedArray.GetChunkedArrayCursor(offset);
		}

        /// <summary>
        /// Gets/sets the current <b>read/write</b> position within the <see cref="Stream"/>.
        /// </summary>
        /// <value>A 64-bit integer specifying the current position</value>
        /// <remarks>In this class, the Position is limited to 32-bits.</remarks>
        public override long Position
        {
            get
            {
                CheckClosed();
                return m_GetSetCursor.Position - m_streamOffset;
            }
            set
            {
                CheckClosed();
                Seek(value, SeekOrigin.Begin);
            }
        }

        #region Method Overrides

        /// <summary>
        /// Returns the underlying <see cref="ChunkedArray{T}"/> that is backing this stream.
        /// </summary>
        /// <returns>
        /// The underlying <see cref="ChunkedArray{T}"/>.
        /// </returns>
        public ChunkedArray<byte> GetBuffer()
        {
            return m_chunkedArray;
        }

        /// <summary>
        /// Gets a bool value determining whether data can be read from the underlying Stream.<br />
        /// </summary>
        /// <value>This property always returns true.</value>
        public override bool CanRead
        {
            get
            {
                CheckClosed();
                return true;
            }
        }
        /// <summary>
        /// Reads a block of bytes from the stream and writes the data in a given buffer.
        /// </summary>
        /// <param name="buffer">When this method returns, contains the specified byte array with the values
        /// between offset and (offset + count - 1) replaced by the bytes read.</param>
        /// <param name="offset">The byte offset in the array at which the read bytes will be placed.</param>
        /// <param name="count">The maximum number of bytes to read.</param>
        /// <returns>The total number of bytes read into the buffer. This might be less than the number
        /// of bytes requested if that number of bytes are not currently available or zero if
        /// the end of the stream is reached. However, it will always return 0 when the count is zero.</returns>
        /// <remarks>Use CanRead to determine if the class supports reading.</remarks>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!CanRead)
                throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.NotReadable);
            CheckArgs(buffer, offset, count);
            long lStreamPosition = Position;
            if (lStreamPosition >= m_length)
                return 0;
            // The count is clipped to the bytes remaining. For example, at position 10 of a
            // 12-byte stream, a request for 5 reads 2.
            if (lStreamPosition + count > m_length)
                count = (int)(m_length-lStreamPosition);
            m_GetSetCursor.GetAndIncrement(buffer, offset, count);
            return count;
        }

        /// <summary>
        /// Gets a bool value determining whether the current instance supports Seeking.
        /// </summary>
        /// <value>This property always returns true.</value>
        public override bool CanSeek
        {
            get
            {
                CheckClosed();
                return true;
            }
        }
		/// <summary>
		/// Sets the current <b>read/write</b> position to the specified value and returns the new position.
		/// </summary>
		/// <param name="offset">A byte offset relative to origin.</param>
		/// <param name="origin">
		/// Specifies the origin from which to seek the byte <paramref name="offset"/>.
		/// </param>
		/// <returns>The new position in the underlying stream.</returns>
		public override long Seek(long offset, SeekOrigin origin)
        {
            long lStreamPosition;
            CheckClosed();
            switch (origin)
            {
                case SeekOrigin.Begin:
                    lStreamPosition = offset;
                    break;
                case SeekOrigin.End:
                    // A zero or negative offset lands inside the stream. A positive one seeks past
                    // the end.
                    lStreamPosition = m_length + offset;
                    break;
                case SeekOrigin.Current:
                default:
                    lStreamPosition = Position + offset;
                    break;
            }

			// Checked against the absolute array position, because the cursor takes an int.
			if (lStreamPosition + m_streamOffset > Int32.MaxValue)
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("offset");
			if (lStreamPosition < 0)
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("offset");

			// Seeking past the end extends Length at once. This throws NotSupportedException when
			// the new length passes the end of an array this stream may not extend.
			if (lStreamPosition > m_length)
				SetLength(lStreamPosition);

			m_GetSetCursor.Position = (int)(lStreamPosition + m_streamOffset);
            return lStreamPosition;
        }

        /// <summary>
        /// Gets a bool value determining whether data can be written from the underlying ChunkStream.<br />
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                CheckClosed();
                return m_canWrite;
            }
        }

        /// <summary>
        /// Does nothing besides checking that the stream is still open.
        /// </summary>
        public override void Flush()
        {
            CheckClosed();
        }

        /// <summary>
        /// Gets the length of the stream in bytes.
        /// </summary>
        public override long Length
        {
            get
            {
                CheckClosed();
                return m_length;
            }
        }

        /// <summary>
        /// Sets the length of the current stream, extending the underlying array when needed.
        /// </summary>
        /// <param name="value">The new length.</param>
        public override void SetLength(long value)
        {
            CheckClosed();
            if (value > Int32.MaxValue)
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("value");
			if (value < 0)
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("value");

			// Shrinking, or growing within the existing array, only changes m_length. The array is
			// extended only when the new length passes its end.
			if (value > m_length && value > m_chunkedArray.Length - m_streamOffset)
			{
				if (!m_built)
					throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.NotExtendable);

				// The ChunkedArray is expanded by at least one chunk so that buffer blocks take full advantage of the memory.
				int growth = (int)(value - (m_chunkedArray.Length - m_streamOffset));
				if (growth < m_chunkedArray.ChunkCapacity)
					growth = m_chunkedArray.ChunkCapacity;
				// Position is saved before Extend and set back afterwards, so the cursor is placed
				// anew on the extended array.
				long position = Position;
				m_chunkedArray.Extend(m_chunkedArray.Length + growth);
				Position = position;
			}

			m_length = (int)value;
			// When the stream shrinks below the current position, the position moves back to the
			// new end.
			if (Position > m_length)
				Position = m_length;
		}
		#endregion

		#region Write methods

		/// <summary>
		/// Writes a block of bytes to the stream.
		/// </summary>
		/// <param name="buffer">
		/// The byte array containing the data to write to the stream.
		/// </param>
		/// <param name="offset">
		/// The offset within <i>buffer</i> that indicates where the data from <i>buffer</i>
		/// is to be copied from.
		/// </param>
		/// <param name="count">The maximum number of bytes to write to the stream.</param>
		public override void Write(byte[] buffer, int offset, int count)
        {
            if (!CanWrite)
                throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.NotWriteable);
            CheckArgs(buffer, offset, count);
            // These are the bytes needed past the current end. For example, position 10, length 8
            // and count 4 give growth 6 and a new length of 14.
            int growth = (int)(Position - Length) + count;
            if (growth>0)
                SetLength(Length+growth);
            m_GetSetCursor.SetAndIncrement(buffer, offset, count);
        }

        #endregion

        #region Additional Utilities

        /// <summary>
        /// Converts the current stream to a <see cref="ChunkedArray{T}"/>.
        /// </summary>
        /// <returns>A new ChunkedArray that represents this stream.</returns>
        public ChunkedArray<byte> ToChunkedArray()
        {
            CheckClosed();
            // Covers only this stream's window, starting at m_streamOffset.
            return new ChunkedArray<byte>(m_chunkedArray, m_streamOffset, (int)Length);
        }

		/// <summary>
		/// Converts the current stream to a byte buffer.
		/// </summary>
		/// <returns>A new byte array that represents this stream.</returns>
		public byte[] ToArray()
		{
			CheckClosed();
			byte[] bytes = new byte[Length];
			// A separate cursor is used so that Position is left unchanged.
			ChunkedArrayCursor<byte> chunkedArrayCursor = m_chunkedArray.GetChunkedArrayCursor(m_streamOffset);
			chunkedArrayCursor.GetAndIncrement(bytes, 0, (int)Length);
			return bytes;
		}
        #endregion
    }
}
