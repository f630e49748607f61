/*
 * Uploads a local file as a new document in a repository folder, first picking a file name that
 * avoids the folder's existing documents, and reports the outcome as a bool instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
    internal sealed partial class BentleyWSGClient : IBentleyWSGClient
    {
        public async Task<bool> CreateDocument(string filePath, string repositoryId, string parentFolderId, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            if (!File.Exists(filePath))
            {
                return false;
            }
            var fileName = Path.GetFileName(filePath);
            try
            {
                // The search uses the name without its extension, so "report.pdf" searches with
                // "report".
                var latestAssets = await GetLatestDocumentsByNamePattern(repositoryId, parentFolderId, Path.GetFileNameWithoutExtension(fileName), cancellationToken);
                fileName = FileUtils.GetNextUniqueFileName(fileName, latestAssets.Select(t => t.Name));
                // Success means the five-argument overload returned a non-null result.
                return await CreateDocument(repositoryId, parentFolderId, filePath, fileName, cancellationToken) != null;
            }
            catch (Exception exception)
            {
                // Any failure in the lookup or the upload is logged at debug level and becomes
                // false.
                Logger.Debug(exception);
            }
            return false;
        }
    }
}
