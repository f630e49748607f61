/*
 * Sends a readable stream to a streaming service in chunks of up to 64 KiB and returns the number
 * of bytes sent. The first chunk is filled by repeated reads on the calling thread and sent
 * directly. Only when that chunk is full does a background task read the rest into a bounded
 * queue, which the caller drains to the service. Close is called after the last write, and the
 * file overload opens the file and delegates here.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Remoting
{
    public sealed class RpcUpload : IDisposable
    {
        private const int ChunkSize = 65536;

        private readonly IStreamingService streamingService;

        public RpcUpload(IStreamingService streamingService)
        {
            if (streamingService == null)
            {
                throw new ArgumentNullException(nameof(streamingService));
            }

            this.streamingService = streamingService;
        }

        public void Dispose()
        {
            streamingService?.Dispose();
        }

        public long Upload(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            long length = 0;
            var bytes = new byte[ChunkSize];
            int byteLength = stream.Read(bytes, 0, bytes.Length);
            // An empty stream returns 0 without any Write or Close call.
            if (byteLength <= 0)
            {
                return length;
            }

            int read;
            // Stream.Read may return fewer bytes than asked before the end, so reads repeat until
            // the buffer is full or Read returns 0.
            while (byteLength < bytes.Length
                && (read = stream.Read(bytes, byteLength, bytes.Length - byteLength)) > 0)
            {
                byteLength += read;
            }

            // A chunk shorter than the buffer means the stream has ended, so the array is trimmed
            // to send only the bytes read.
            bool lastChunk = byteLength < bytes.Length;
            if (lastChunk)
            {
                Array.Resize(ref bytes, byteLength);
            }

            streamingService.Write(bytes);
            length += bytes.Length;

            if (!lastChunk)
            {
                // Bounded to 8 chunks, so the reader blocks once about 512 KiB are waiting to be
                // sent.
                using (var bc = new BlockingCollection<byte[]>(8))
                {
                    var readTask = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // Each chunk gets a fresh array because queued arrays may not have
                            // been sent yet; reusing one would overwrite unsent data.
                            bytes = new byte[ChunkSize];
                            while ((byteLength = stream.Read(bytes, 0, bytes.Length)) > 0)
                            {
                                // Later reads are not refilled: a short read of, say, 1000 bytes
                                // is trimmed and sent as its own chunk, and only a return of 0
                                // ends the loop.
                                if (byteLength < bytes.Length)
                                {
                                    Array.Resize(ref bytes, byteLength);
                                    bc.Add(bytes);
                                    bytes = new byte[ChunkSize];
                                    continue;
                                }

                                bc.Add(bytes);
                                bytes = new byte[ChunkSize];
                            }
                        }
                        finally
                        {
                            // Lets the foreach below end even when a Read throws.
                            bc.CompleteAdding();
                        }                    
                    });

                    foreach (byte[] chunk in bc.GetConsumingEnumerable())
                    {
                        streamingService.Write(chunk);
                        length += chunk.Length;
                    }

                    // Surfaces any exception from the reader task after the queue is drained.
                    readTask.GetAwaiter().GetResult();
                }
            }

            // Reached only after every chunk has been written.
            this.streamingService.Close();
            return length;
        }

        public long Upload(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            long length;
            using (Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                length = this.Upload(stream);
            }

            return length;
        }
    }
}
