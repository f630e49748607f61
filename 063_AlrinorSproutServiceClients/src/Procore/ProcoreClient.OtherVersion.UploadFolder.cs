/*
 * Mirrors a local directory tree into Procore: it creates a folder named after the directory under
 * the given parent, uploads every file directly inside it, then recurses into each subdirectory
 * using the new folder's id as parent. Results are combined with AND, so one failure makes the
 * whole call return false while later items are still tried. Any exception is logged at debug
 * level and turns into false.
 */
using Alrinor.Sprout.Service.Contracts.Procore;
using NLog;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    /// <summary>
    /// Procore Client
    /// </summary>
    internal sealed partial class ProcoreClient : IProcoreClient
    {
        /// <summary>
        /// Uploads directory and sub-directories to Procore
        /// </summary>
        /// <param name="projectId">The project id</param>
        /// <param name="parentFolderId">The parent folder id</param>
        /// <param name="directoryInfo">Directory to upload</param>
        /// <param name="cancellationToken">ICancellationToken to cancel operation</param>
        /// <returns>If uploads succeeded.</returns>
        public async Task<bool> UploadFolder(string projectId, string parentFolderId, DirectoryInfo directoryInfo, CancellationToken cancellationToken)
        {
            try
            {
                if (directoryInfo is null)
                {
                    return false;
                }

                var asset = await this.CreateFolder(projectId, parentFolderId, directoryInfo.Name, cancellationToken);
                bool result = true;

                if (asset is null)
                {
                    return false;
                }

                foreach (var fileInfo in directoryInfo.EnumerateFiles())
                {
                    // The bool &= operator does not short-circuit, so each file is still uploaded
                    // after an earlier failure.
                    result &= await this.UploadFile(projectId, asset.Id, fileInfo.FullName, cancellationToken, false);
                }

                foreach (var directory in directoryInfo.EnumerateDirectories())
                {
                    result &= await this.UploadFolder(projectId, asset.Id, directory, cancellationToken);
                }

                return result;
            }
            catch (Exception e)
            {
                // Items uploaded before the exception stay uploaded; the caller only sees false.
                Logger.Debug(e);
            }

            return false;
        }
    }
}
