namespace Alrinor.Sprout.Extensions
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Copies a download to a file and reports how far it got.
    /// </summary>
    public static class StreamExtensionsCopyProgress
    {
        /// <summary>
        /// Copies the stream to the destination; with a known total length (above 0) the percentage copied
        /// so far is reported after each block, with an unknown one (-1) nothing is reported.
        /// </summary>
        public static async Task CopyToAsync(this Stream source, Stream destination, int totalLength, CancellationToken cancellationToken, IProgress<int> progress)
        {
            var buffer = new byte[81920];
            long copied = 0;
            int read;
            while ((read = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false)) > 0)
            {
                await destination.WriteAsync(buffer, 0, read, cancellationToken).ConfigureAwait(false);
                copied += read;
                if (totalLength > 0)
                {
                    progress?.Report((int)(copied * 100 / totalLength));
                }
            }
        }
    }
}
