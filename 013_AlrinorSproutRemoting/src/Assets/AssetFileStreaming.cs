/*
 * Serves one asset file's bytes in chunks, reading from or appending to the local path in the
 * file's URL. The constructor looks the file record up through the container. The stream is opened
 * lazily on the first Read or Write and is kept until Close. A count of zero or less, an empty
 * read or a null chunk closes it. Each Write reports its length back to the container so the
 * recorded size grows.
 */
using System;
using System.IO;

namespace Alrinor.Sprout.Remoting.Assets
{
    internal sealed class AssetFileStreaming : IStreamingService, IDisposable
    {
        private readonly object assetContainer;
        private readonly object assetFileInfo;
        private readonly Guid assetId;
        /// <summary>
        /// Guards fileStream and isClosed across concurrent Read, Write and Close calls.
        /// </summary>
        private readonly object syncRoot;

        private FileStream fileStream;
        /// <summary>
        /// Once set, Read returns empty arrays without reopening the file.
        /// </summary>
        private bool isClosed;

        public AssetFileStreaming(AssetContainer assetContainer, Guid id, Guid assetFileId)
        {
            syncRoot = new object();

            if (null == assetContainer) throw new ArgumentNullException(nameof(assetContainer));

            this.assetContainer = assetContainer;
            this.assetId = id;
            this.assetFileInfo = assetContainer.GetAssetFile(id, assetFileId);

            // A null lookup result is rejected here, so later casts of assetFileInfo can assume a
            // record.
            if (null == this.assetFileInfo) throw new ArgumentException(Properties.Resources.SYSTEM_FS_OBJECT_MUST_NOT_BE_NULL, nameof(syncRoot));
        }

        /// <inheritdoc />
        public void Close()
        {
            lock (syncRoot)
            {
                // Makes Close idempotent, so repeated end-of-data signals do nothing more.
                if (this.isClosed) return;

                FileStream localFileStream = this.fileStream;
                if (null != localFileStream)
                {
                    localFileStream.Close();
                }

                this.isClosed = true;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            FileStream localFileStream = this.fileStream;
            if (null == localFileStream) return;

            ((IDisposable)localFileStream).Dispose();
        }

        /// <inheritdoc />
        public byte[] Read(int count)
        {
            if (count <= 0)
            {
                Close();
                return new byte[0];
            }

            int actualCount = 0;

            byte[] buffer = new byte[count];
            lock (syncRoot)
            {
                if (isClosed) return new byte[0];
                if (null == fileStream)
                {
                    // Open mode requires the file to exist, and read sharing lets other readers
                    // open it too.
                    fileStream = new FileStream(((AssetFileInfo)assetFileInfo).Url.LocalPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                }

                actualCount = fileStream.Read(buffer, 0, buffer.Length);
            }

            // A zero-byte read means end of file, and closing here makes later calls return empty
            // at once.
            if (actualCount <= 0)
            {
                Close();
                return new byte[0];
            }

            // Trims a short read: a count of 4096 with 1000 bytes left returns a 1000-byte array.
            if (actualCount < buffer.Length)
            {
                Array.Resize(ref buffer, actualCount);
            }

            return buffer;
        }

        /// <inheritdoc />
        public void Write(byte[] bytes)
        {
            // A null chunk serves as the end-of-upload signal.
            if (null == bytes)
            {
                Close();
                return;
            }

            // The container's size update after this lock adds bytes.Length, the count just
            // written.
            lock (syncRoot)
            {
                if (null == fileStream)
                {
                    // Append mode creates the file if it is missing and adds each chunk after the
                    // existing bytes.
                    fileStream = new FileStream(((AssetFileInfo)assetFileInfo).Url.LocalPath, FileMode.Append);
                }

                fileStream.Write(bytes, 0, bytes.Length);
            }

            ((AssetContainer)this.assetContainer).IncrementFileSize(assetId, ((AssetFileInfo)assetFileInfo).Id, bytes.Length);
        }
    }
}
