using System;
using System.Collections.Generic;

using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Represents a structure for holding a list of byte buffers in a list of chunks.
    /// </summary>
    public class ChunkList
    {
        /// <summary>
        /// Declared but not used by the code in this class.
        /// </summary>
        private const int BufferHeaderByteCount = 24;
        int elementCount;
        Chunk firstChunk = null;
        Chunk currentChunk = null;
        int elementSizeInBytes;
        int chunkBytesUsed = 0;
        int chunkSizeinBytes;

        /// <summary>
        /// Creates a new chunk list with given element size and chunk length.
        /// </summary>
        /// <exception cref="IllegalArgumentException">
        /// If the element size is invalid.
        /// </exception>
        public ChunkList(int elementSizeInBytes, int chunkElementCount)
        {
            // A positive size is required, because the constructor divides by it and Add compares
            // record lengths against it.
            if (elementSizeInBytes <= 0)
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("element size in bytes");

            this.elementSizeInBytes = elementSizeInBytes;
            // Chunks are capped so each buffer stays under GCUtilities.SmallObjectMaxByteCount,
            // e.g. size 100, count 1000 and a cap of 85000 give 850 records, or 85000 bytes, per
            // chunk.
            this.chunkSizeinBytes = this.elementSizeInBytes * Math.Min(chunkElementCount, GCUtilities.SmallObjectMaxByteCount / this.elementSizeInBytes);
        }

        public int ElementCount
        {
            get { return elementCount; }
        }

        public int ChunkSizeInBytes
        {
            get { return chunkSizeinBytes; }
        }

        /// <returns>
        /// An enumerator for all the byte buffers added to this chunk list.
        /// </returns>
        /// <remarks>
        /// The returned enumerator may create permanent copies of buffers.
        /// </remarks>
        public IEnumerable<byte[]> Buffers
        {
            get
            {
                // This counter holds bytes, not elements, despite the name of elementsTaken below.
                int totalByteCount = elementCount * elementSizeInBytes;
                int elementsTaken = 0;
                for (Chunk chunk = firstChunk; chunk != null; chunk = chunk.Next)
                {
                    int countToTake = totalByteCount - elementsTaken;
                    // Full chunks are yielded directly, not copied, so the caller sees the live
                    // internal array.
                    if (countToTake >= chunkSizeinBytes)
                    {
                        elementsTaken += chunkSizeinBytes;
                        yield return chunk.Buffer;
                    }
                    else
                    {
                        // The last chunk may be incomplete so we jump to a general case here.
                        byte[] buffer = new byte[countToTake];
                        // Only the last, partly filled chunk is copied, trimmed to its used bytes.
                        Array.Copy(chunk.Buffer, buffer, countToTake);
                        elementsTaken += countToTake;
                        yield return buffer;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a prewritten buffer to this list.
        /// </summary>
        /// <param name="bytes">
        /// The bytes to be attached to this chunk list.
        /// </param>
        /// <remarks>
        /// This method assumes that the given buffer already contains valid
        /// data of the right size for the chunk list.
        /// </remarks>
        public void Add(byte[] bytes)
        {
            if (bytes == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("bytes");


            // Every record must be exactly the element size, so chunks always hold whole records.
            if (bytes.Length != this.elementSizeInBytes)
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("incorrect byte size");
            if (firstChunk == null)
            {
                firstChunk = new Chunk(this.chunkSizeinBytes);
                currentChunk = firstChunk;
                chunkBytesUsed = 0;
            }
            else if ((chunkBytesUsed + bytes.Length) > chunkSizeinBytes)
            {
                currentChunk.Next = new Chunk(this.chunkSizeinBytes);
                currentChunk = currentChunk.Next;
                chunkBytesUsed = 0;
            }
            Array.Copy(bytes, 0, currentChunk.Buffer, chunkBytesUsed, bytes.Length);
            chunkBytesUsed += bytes.Length;
            // ElementCount is updated only after the copy succeeds.
            elementCount += 1;
        }

        /// <summary>
        /// A small chunk of a ChunkList.
        /// Holds a certain number of bytes in an array and a reference to the next chunk.
        /// </summary>
        class Chunk
        {
            /// <summary>
            /// Creates a new chunk.
            /// </summary>
            public Chunk(int chunkSizeInBytes)
            {
                this.buffer = new byte[chunkSizeInBytes];
                this.next = null;
            }

            /// <returns>
            /// The buffer contained in this chunk.
            /// </returns>
            public byte[] Buffer
            {
                get { return buffer; }
            }

            /// <returns>
            /// This chunks next chunk contained in the current chunk list.
            /// Null if not existent.
            /// </returns>
            public Chunk Next
            {
                get { return next; }
                set { next = value; }
            }

            byte[] buffer;
            Chunk next;
        }
    }
}
