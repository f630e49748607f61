/*
 * Copies data pulled from a streaming service into a newly created local file. The first chunk is
 * read and written on the calling thread. If that chunk is full, a background task keeps reading
 * into a bounded queue while the caller writes the queued chunks to disk. Any read shorter than a
 * full chunk marks the end of the data.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Remoting
{
    public sealed class RpcDownload : IDisposable
    {
        /// <summary>
        /// Size requested per read; a returned array of any other length, including an empty one,
        /// ends the transfer.
        /// </summary>
        private const int ChunkSize = 65536;

        private readonly IStreamingService streamingService;

        public RpcDownload(IStreamingService streamingService)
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

        public void Download(string filename)
        {            
            if (string.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            using (Stream stream = new FileStream(filename, FileMode.Create))
            {
                // At most 8 chunks (about 512 KiB) wait in memory; the reader task blocks on Add
                // while the queue is full.
                using (var bc = new BlockingCollection<byte[]>(8))
                {
                    byte[] bytes = this.streamingService.Read(ChunkSize);
                    stream.Write(bytes, 0, bytes.Length);
                    // A first read of, say, 1000 bytes is the whole transfer, so no reader task is
                    // started and the file holds those 1000 bytes.
                    if (bytes.Length != ChunkSize)
                    {
                        return;
                    }

                    Task reader = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            while (true)
                            {
                                bytes = this.streamingService.Read(ChunkSize);

                                if (bytes.Length != ChunkSize)
                                {
                                    bc.Add(bytes);
                                    break;
                                }

                                bc.Add(bytes);
                            }
                        }
                        finally
                        {
                            // Runs even when Read throws, so the foreach below finishes instead of
                            // waiting forever for more chunks.
                            bc.CompleteAdding();
                        }
                    });

                    foreach (byte[] data in bc.GetConsumingEnumerable())
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    // Rethrows any exception the reader task raised, once the chunks queued before
                    // it have been written.
                    reader.GetAwaiter().GetResult();
                }
            }
        }
    }
}
