using System;
using System.IO;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// A stream that has a no close capability. It cannot be closed, it flushes when close requested and any
    /// further use fails once close is requested.
	/// </summary>
	public class NoCloseStream : FilterStream
	{
        /// <summary>
        /// One instance is shared by every NoCloseStream and is set once in the static constructor.
        /// Close compares against it by reference to mark a stream as closed.
        /// </summary>
        private static readonly System.IO.Stream readOnlyWrappedStream;

		/// <summary>
		/// Calls Close on this stream.
		/// </summary>
		/// <param name="disposing">Whether a dispose from Dispose method or finalizer.</param>
		protected override void Dispose(bool disposing)
		{
			// Dispose calls Close instead of FilterStream's Dispose, so a using block flushes and
			// detaches without disposing the wrapped stream. The finalizer path does nothing.
			if(disposing)
				Close();
		}

		/// <summary>
		/// Static constructor.
		/// </summary>
		static NoCloseStream()
	    {
            readOnlyWrappedStream = new InnerFailStream();
	    }

		/// <summary>
		/// Close the stream. Flushes the underlying stream and detaches it without closing it.
		/// </summary>
		public override void Close()
	    {
            // This check must come before the CanWrite check. Once the stream has been swapped,
            // reading CanWrite would throw, so a second Close or Dispose returns quietly here
            // instead.
            if (UnderlyingStream == readOnlyWrappedStream)
            {
                return;
            }
            // A stream that cannot be written is neither flushed nor detached. The wrapper keeps
            // delegating to it after Close.
            if (!UnderlyingStream.CanWrite)
            {
                return;
            }
	            // Flush before detaching, so buffered writes reach the wrapped stream while it can
	            // still be reached. After the swap, nothing here can flush it.
	            UnderlyingStream.Flush();
                // From here on, every member throws ObjectDisposedException, and the wrapped
                // stream itself stays open.
                UnderlyingStream = readOnlyWrappedStream;
        }

	    /// <summary>
		/// Initializes a new instance of class NoCloseStream with the specified underlying stream.
		/// </summary>
		/// <param name="underlyingStream">Underlying stream.</param>
		public NoCloseStream(Stream underlyingStream) : base(underlyingStream)
	    {
				
	    }		

        /// <summary>
        /// Every member throws ObjectDisposedException, even CanRead, CanSeek and CanWrite. A
        /// closed wrapper therefore cannot be probed; any access reports it as disposed.
        /// </summary>
        class InnerFailStream : Stream
        {
            /// <summary>
            /// Get whether the underlying stream supports reading.
            /// </summary>
            public override bool CanRead
            {
                get { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
            }

            /// <summary>
            /// Get whether the underlying stream supports seeking.
            /// </summary>
            public override bool CanSeek
            {
                get { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
            }

            /// <summary>
            /// Get whether the underlying stream supports write timeout.
            /// </summary>
            public override bool CanTimeout
            {
                get { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
            }

            /// <summary>
            /// Get whether the underlying stream supports writing.
            /// </summary>
            public override bool CanWrite
            {
                get { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
            }

            /// <summary>
            /// Flush the delegate stream.
            /// </summary>
            public override void Flush()
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }

            /// <summary>
            /// Gets the length.
            /// </summary>
            public override long Length
            {
                get { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
            }

            /// <summary>
            /// Gets or sets the position.
            /// </summary>
            public override long Position
            {
                get { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
                set { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
            }

            /// <summary>
            /// Get or set the read timeout for the underlying stream.
            /// </summary>
            public override int ReadTimeout
            {
                get { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
                set { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
            }

            /// <summary>
            /// Gets or sets the write timeout of the underlying stream.
            /// </summary>
            public override int WriteTimeout
            {
                get { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
                set { throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed); }
            }

            /// <summary>
            /// Start an asynchronous read on the underlying stream.
            /// </summary>
            public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }

            /// <summary>
            /// Start an asynchronous write on the underlying stream.
            /// </summary>
            public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }

            /// <summary>
            /// Wait for a pending read request on the underlying stream to finish.
            /// </summary>
            public override int EndRead(IAsyncResult asyncResult)
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }

            /// <summary>
            /// Wait for a pending write request on the underlying stream to finish.
            /// </summary>
            public override void EndWrite(IAsyncResult asyncResult)
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }

            /// <summary>
            /// Read bytes from the underlying stream.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }

            /// <summary>
            /// Seek to given position.
            /// </summary>
            public override long Seek(long offset, SeekOrigin origin)
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }

            /// <summary>
            /// Set underlying stream length.
            /// </summary>
            public override void SetLength(long value)
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }

            /// <summary>
            /// Write bytes to the underlying stream.
            /// </summary>
            public override void Write(byte[] buffer, int offset, int count)
            {
                throw SyroNo<ObjectDisposedException>.ConstructFromResource(StringTable.StreamClosed);
            }
        }
    }
}
