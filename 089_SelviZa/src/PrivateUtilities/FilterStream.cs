using System;
using System.IO;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// A base class intended to provide common functionality to filter and transform
	/// streams. All methods default to wrap the underlying stream.
	/// </summary>
	public class FilterStream : System.IO.Stream
	{
		/// <summary>
		/// The constructor guarantees this is non-null at first. The protected setter does no check
		/// and lets subclasses swap the target.
		/// </summary>
		private System.IO.Stream underlyingStream;
		/// <summary>
		/// Gets or sets the underlying stream.
		/// </summary>
        protected System.IO.Stream UnderlyingStream
		{
			get { return underlyingStream; }
			set { underlyingStream = value; }
		}

		/// <summary>
		/// Disposes of the underlying stream.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose (bool disposing)
		{
			// Disposing this wrapper disposes the wrapped stream too, so the wrapped stream must
			// not be used afterwards. On the finalizer path (disposing false) the wrapped stream
			// is left alone.
			if (disposing)
				underlyingStream.Dispose ();
		}

		/// <summary>
		/// Initializes a new instance of class FilterStream, with the specified underlying stream.
		/// </summary>
		/// <param name="underlyingStream">The underlying stream.</param>
		public FilterStream (Stream underlyingStream)
		{
            // Rejecting null here lets every member below delegate without checking.
            if (underlyingStream == null)
                throw SelviZa.Exceptions.NullArgumentExceptionFactory.ConstructFromArgumentName("underlyingStream");

			this.underlyingStream = underlyingStream;
		}

		// Get whether the underlying stream supports reading
		/// <summary>
		/// Gets whether the underlying stream supports reading.
		/// </summary>
		public override bool CanRead
		{
			// The capability flags are read live, so they follow any swap or close of the
			// underlying stream.
			get { return underlyingStream.CanRead; }
		}

		// Get whether the underlying stream supports seeking
		/// <summary>
		/// Gets whether the underlying stream supports seeking.
		/// </summary>
		public override bool CanSeek
		{
			get { return underlyingStream.CanSeek; }
		}

		// -----------------------------+---------------------------------------------
		//      CanSeek                 |      members throwing NotSupportedException
		// -----------------------------+---------------------------------------------
		//      true                    |      none
		// -----------------------------+---------------------------------------------
		//      false                   |      Position (both get and set),
		//                              |      Seek, Length, SetLength
		// -----------------------------+---------------------------------------------

		// Get whether the underlying stream supports write timeout
		/// <summary>
		/// Gets whether the underlying stream supports write timeout.
		/// </summary>
		public override bool CanTimeout
		{
			get { return underlyingStream.CanTimeout; }
		}

		// Get whether the underlying stream supports writing
		/// <summary>
		/// Gets whether the underlying stream supports writing.
		/// </summary>
		public override bool CanWrite
		{
			get { return underlyingStream.CanWrite; }
		}

		/// <summary>
		/// Flushes the underlying stream.
		/// </summary>
		public override void Flush ()
		{
			// Flush goes straight through, and this class keeps no buffer of its own.
			underlyingStream.Flush ();
		}

		/// <summary>
		/// Gets the length of the underlying stream.
		/// </summary>
		public override long Length
		{
			// Length, Position, Seek and SetLength throw NotSupportedException when CanSeek is
			// false, as the table above shows.
			get { return underlyingStream.Length; }
		}

		/// <summary>
		/// Gets or sets the position within the underlying stream.
		/// </summary>
		public override long Position
		{
			get { return underlyingStream.Position; }
			set { underlyingStream.Position = value; }
		}

		// Get or set the read timeout for the underlying stream
		/// <summary>
		/// Gets or sets the read timeout for the underlying stream.
		/// </summary>
		public override int ReadTimeout
		{
			get { return underlyingStream.ReadTimeout; }
			set { underlyingStream.ReadTimeout = value; }
		}

		// Get or set the write timeout of the underlying stream
		/// <summary>
		/// Gets or sets the write timeout for the underlying stream.
		/// </summary>
		public override int WriteTimeout
		{
			get { return underlyingStream.WriteTimeout; }
			set { underlyingStream.WriteTimeout = value; }
		}

		/// <summary>
		/// Start an asynchronous read on the underlying stream.
		/// </summary>
		public override IAsyncResult BeginRead (byte[] buffer, int offset,
			int count, AsyncCallback callback, object state)
		{
			// The IAsyncResult belongs to the stream that is underlying at this moment. EndRead
			// passes it to whatever stream is underlying when it is called.
			return underlyingStream.BeginRead (buffer, offset, count, callback, state);
		}

		// Start an asynchronous write on the underlying stream
		/// <summary>
		/// Start an asynchronous write on the underlying stream.
		/// </summary>
		public override IAsyncResult BeginWrite (byte[] buffer, int offset,
			int count, AsyncCallback callback, object state)
		{
			return underlyingStream.BeginWrite (buffer, offset, count, callback, state);
		}

		// Wait for a pending read request on the underlying stream to finish
		/// <summary>
		/// Wait for a pending read request on the underlying stream to finish.
		/// </summary>
		public override int EndRead (IAsyncResult asyncResult)
		{
			return underlyingStream.EndRead (asyncResult);
		}

		// Wait for a pending write request on the underlying stream to finish
		/// <summary>
		/// Wait for a pending write request on the underlying stream to finish.
		/// </summary>
		public override void EndWrite (IAsyncResult asyncResult)
		{
			underlyingStream.EndWrite (asyncResult);
		}

		// Read bytes from the underlying stream
		/// <summary>
		/// Read bytes from the underlying stream.
		/// </summary>
		public override int Read (byte[] buffer, int offset, int count)
		{
			// As with any Stream, this may return fewer bytes than count, and it returns 0 at end
			// of stream.
			return underlyingStream.Read (buffer, offset, count);
		}

		// Seek to given position
		/// <summary>
		/// Seek to given position.
		/// </summary>
		public override long Seek (long offset, SeekOrigin origin)
		{
			return underlyingStream.Seek (offset, origin);
		}

		// Set underlying stream length
		/// <summary>
		/// Set underlying stream length.
		/// </summary>
		public override void SetLength (long value)
		{
			underlyingStream.SetLength (value);
		}

		// Write bytes to the underlying stream
		/// <summary>
		/// Write bytes to the underlying stream.
		/// </summary>
		public override void Write (byte[] buffer, int offset, int count)
		{
			underlyingStream.Write (buffer, offset, count);
		}
	}
}
