using System.IO;
using System.Threading;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Thread safe version of BoundedReadOnlyStream.
    /// </summary>
    public class SafeBoundedReadOnlyStream : BoundedReadOnlyStream
    {
        /// <summary>
        /// Shared with other views that read the same underlying stream, so their seek and read
        /// pairs do not interleave.
        /// </summary>
        private readonly object itemLock;

        /// <summary>
        /// Create a thread safe <see cref="BoundedReadOnlyStream"/>.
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
        /// <param name="lockObject">
        /// Common lock for threads using stream synchronization.
        /// </param>

        public SafeBoundedReadOnlyStream(Stream underlyingStream, long startPosition, int length, object lockObject)
            : base(underlyingStream, startPosition, length)
        {
            // Callers must pass the same lock object to every view over one underlying stream for
            // this locking to help.
            this.itemLock = lockObject;
        }

        public override void Close()
        {
            // Closing takes the shared lock so it never runs in the middle of another view's read.
            lock (itemLock)
            {
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (itemLock)
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Only the setter is overridden and locked; the getter is inherited from the base class.
        /// </summary>
        public override long Position
        {
            set
            {
                lock (itemLock)
                {
                    base.Position = value;
                }
            }
        }

        /// <summary>
        /// Read from the underlying filestream at the given offset in a thread safe manner.
        /// </summary>
        /// <param name="buffer">
        /// byte array of read results.
        /// </param>
        /// <param name="offset">
        /// Offset at start of buffer where results are placed.
        /// </param>
        /// <param name="count">
        /// Number of bytes to put in buffer.
        /// </param>
        /// <returns>The number of bytes read</returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int bytesRead = 0;
            // Seek and read happen inside one lock because the base Read seeks the underlying
            // stream before reading it.
            lock (itemLock)
            {
                bytesRead = base.Read(buffer, offset, count);
            }
            return bytesRead;
        }

        /// <summary>
        /// Thread safe set position in the <see cref="BoundedReadOnlyStream"/>
        /// </summary>
        /// <param name="offset">
        /// Offset byte count determined by the origin</param>
        /// <param name="origin">Allowed starting points</param>
        /// <returns>Long: new position in the <see cref="BoundedReadOnlyStream"/></returns>
        public override long Seek(long offset, SeekOrigin origin)
        {
            long newPosition = 0L;
            // The underlying Seek and the offset update both happen under the shared lock, so
            // another view cannot move the stream between them.
            lock (itemLock)
            {
                newPosition = base.Seek(offset, origin);
            }
            return newPosition;
        }
    }

}
