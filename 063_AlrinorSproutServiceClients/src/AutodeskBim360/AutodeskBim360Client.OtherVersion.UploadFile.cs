/*
 * Uploads a local file into a remote project folder: after checking inputs and authorization, it
 * reserves a storage location, uploads the file's bytes there, and then either adds a version to
 * an existing item with the same file name or creates a new item pointing at that storage. Errors
 * are logged, not rethrown, so callers get no success signal.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Web;
using System.IO.Compression;
using Newtonsoft.Json;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using SevenZip;
using Alrinor.Sprout.Telemetry.Contracts.Logging;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Persistence.Stream;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    // ReSharper disable once InconsistentNaming

    // ReSharper disable once SuggestBaseTypeForParameter
    internal sealed partial class AutodeskBim360Client :
        IAutodeskBim360Client
    {
        #region Upload of assets

        public async Task UploadFile(
            string projectId,
            string folderId,
            string path,
            string type,
            bool checkIfItemExists)
        {
            try
            {
                // A missing argument, an absent file or an uninitialized API client makes the
                // method return silently without uploading anything.
                if (string.IsNullOrEmpty(path) ||
                    !File.Exists(path) ||
                    string.IsNullOrEmpty(type) ||
                    string.IsNullOrEmpty(projectId) ||
                    string.IsNullOrEmpty(folderId) ||
                    this.authorizationInfo == null ||
                    this.projectsApi == null ||
                    this.foldersApi == null ||
                    this.versionsApi == null ||
                    this.objectsApi == null)
                {
                    return;
                }

                // Authorization is refreshed only when the current one is invalid. If refreshing
                // fails, the upload is skipped.
                if (!IsAuthorizationValid(this.authorizationInfo) &&
                    !await this.UpdateAuthorization())
                {
                    return;
                }

                var fileName = Path.GetFileName(path) ?? string.Empty;

                dynamic storage = await this.PostStorage(fileName, projectId, folderId);

                // The bytes are uploaded before any item or version exists, and the storage id
                // from PostStorage links them afterwards.
                await this.UploadObject(storage, path);

                string exisitingItemId = null;

                // Without this lookup, a new item is created even if one with the same name is
                // already there.
                if (checkIfItemExists)
                {
                    exisitingItemId = await this.GetExistingItemId(fileName, projectId, folderId);
                }

                if (!string.IsNullOrEmpty(exisitingItemId))
                {
                    await this.PostVersion(fileName, projectId, exisitingItemId, storage.data.id, type);
                }
                else
                {
                    await this.PostItem(fileName, projectId, folderId, storage.data.id, type);
                }
            }
            catch (Exception e)
            {
                // The exception is logged together with the file path and then swallowed.
                Logger.Error(e);
                Logger.Error(LogMessage.AutodeskBim360MessageError, path);
            }
        }
        #endregion
    }
}
