using System;
using System.IO;

using Alrinor.Sprout.Remoting.Generic;

namespace Alrinor.Sprout.Remoting.Assets
{
    /// <summary>
    /// Represents a file that is maintained by an asset container.
    /// </summary>
    public sealed class AssetFile : ClientObjectBase<IAssetClientService>, IAssetFile
    {
        /// <summary>
        /// The size held here is raised in place by each upload, so it reflects this client's
        /// uploads only since the record was fetched.
        /// </summary>
        private readonly AssetFileInfo assetFileInfo;

        internal AssetFile(AssetFileInfo assetFileInfo)
        {
            if (null == assetFileInfo) throw new ArgumentNullException(nameof(assetFileInfo));

            this.assetFileInfo = assetFileInfo;
        }

        /// <summary>
        /// Gets the created time.
        /// </summary>
        public DateTime Created { get { return assetFileInfo.Created; } }

        /// <summary>
        /// Gets the size in bytes.
        /// </summary>
        public long FileSize { get { return assetFileInfo.FileSize; } }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public Guid Id { get { return assetFileInfo.Id; } }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get { return assetFileInfo.Name; } }

        /// <summary>
        /// Gets the URL.
        /// </summary>
        public Uri Url { get { return assetFileInfo.Url; } }

        /// <summary>
        /// Reads all bytes from the specified file.
        /// </summary>
        public static byte[] ReadAllBytes(IAssetFile assetFile)
        {
            if (null == assetFile) throw new ArgumentNullException(nameof(assetFile));

            // A file URL whose path exists locally is read directly and skips the service; any
            // other URL, or a missing local path, falls back to a download.
            if (assetFile.Url.IsFile)
            {
                if (File.Exists(assetFile.Url.LocalPath))
                {
                    return File.ReadAllBytes(assetFile.Url.LocalPath);
                }
            }

            // GetTempFileName creates an empty file on disk, so the finally block must delete it
            // even when the download throws.
            string tempName = Path.GetTempFileName();
            try
            {
                assetFile.Download(tempName);
                return File.ReadAllBytes(tempName);
            }
            finally
            {
                File.Delete(tempName);
            }
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        public void Delete()
        {
            ThrowIfNotValid();

            // The service call takes a batch of ids; a single-element array deletes just this
            // file.
            Service.DeleteAssetFiles(assetFileInfo.Asset, new Guid[] { this.Id });
        }

        /// <summary>
        /// Downloads the file to the specified file.
        /// </summary>
        public void Download(string destinationPath)
        {
            ThrowIfNotValid();

            // Disposing the download releases the stream the service opened for this file.
            using (RpcDownload download = new RpcDownload(Service.CreateAssetFileStream(assetFileInfo.Asset, this.Id)))
            {
                download.Download(destinationPath);
            }
        }

        /// <summary>
        /// Uploads a file.
        /// </summary>
        public void Upload(Stream stream)
        {
            ThrowIfNotValid();

            using (RpcUpload rpcUpload = new RpcUpload(Service.CreateAssetFileStream(assetFileInfo.Asset, this.Id)))
            {
                // Uploads append, so the returned byte count is added to the cached size rather
                // than replacing it.
                assetFileInfo.FileSize += rpcUpload.Upload(stream);
            }
        }

        /// <summary>
        /// Uploads the specified file.
        /// </summary>
        public void Upload(string sourceFile)
        {
            ThrowIfNotValid();

            using (RpcUpload rpcUpload = new RpcUpload(Service.CreateAssetFileStream(assetFileInfo.Asset, this.Id)))
            {
                assetFileInfo.FileSize += rpcUpload.Upload(sourceFile);
            }
        }

        /// <summary>
        /// A handle not attached to a client cannot reach the service, so every remote operation
        /// checks this first.
        /// </summary>
        private void ThrowIfNotValid()
        {
            if (null == Client)
            {
                throw new InvalidOperationException(Properties.Resources.REMOTING_INVALID_OBJECT);
            }
        }
    }
}
