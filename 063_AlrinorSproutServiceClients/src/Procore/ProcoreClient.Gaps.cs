/*
 * Helpers of a client for a web service that authorizes with OAuth 2 bearer tokens. Each upload or
 * download helper first calls RefreshToken, which renews an expired access token and attaches the
 * current one to the shared REST client; a helper stops with that error result when the call
 * fails. Downloads report failure as a tuple instead of throwing, while uploads return a
 * ServiceResult. Folder lookup reuses an existing folder by name before creating one.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Procore;
using RestSharp;
using RestSharp.Authenticators;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class ProcoreClient
    {
        /// <summary>
        /// Renews an expired access token with the refresh token, then sends the access token with every request.
        /// </summary>
        private async Task<ServiceResult<bool>> RefreshToken(CancellationToken cancellationToken)
        {
            // Without stored authorization or a refresh token nothing can be renewed, so the
            // caller gets the login-failed message and no renewal is tried.
            if (authorizationInfo?.GetRefreshToken() == null)
            {
                return new ServiceResult<bool>(false, Resource.Procore_AuthenticateLoginFailedMessage);
            }

            if (!authorizationInfo.IsValid)
            {
                // An error from the renewal is returned unchanged, and the client's authenticator
                // is left as it was.
                ServiceResult<bool> update = await UpdateAuthorization(authorizationInfo.GetRefreshToken(), cancellationToken).ConfigureAwait(false);
                if (update.HasErrors)
                {
                    return update;
                }
            }

            // The authenticator is replaced on every call, so later requests carry the newest
            // access token.
            restClient.Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(authorizationInfo.GetAccessToken(), "Bearer");
            return new ServiceResult<bool>(true);
        }

        /// <summary>
        /// Downloads the last version of a file asset to <paramref name="filePath"/>: the asset, whether it was written, and the failure message.
        /// </summary>
        private async Task<Tuple<Asset, bool, string>> TryDownload(Asset asset, string filePath, CancellationToken cancellationToken, Func<object, bool> overwriteExistingFile)
        {
            // Every failure, including one from the token refresh, becomes a false tuple with a
            // message; exceptions are logged and not rethrown.
            try
            {
                ServiceResult<bool> refresh = await RefreshToken(cancellationToken).ConfigureAwait(false);
                if (refresh.HasErrors)
                {
                    return Tuple.Create(asset, false, refresh.ErrorMessage);
                }

                // Takes the first file response in the asset's metadata and its last version's
                // URL; when either is missing, the URL is null and is passed on as is.
                string url = asset.AssetMetadata.Items.OfType<ProcoreFileResponse>().FirstOrDefault()?.GetLastFileVersion()?.Url;
                await Download(url, filePath, name => overwriteExistingFile(name), cancellationToken).ConfigureAwait(false);
                return Tuple.Create(asset, true, (string)null);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Tuple.Create(asset, false, ex.Message);
            }
        }

        /// <summary>
        /// Uploads a file or folder into the project or folder <paramref name="asset"/>.
        /// </summary>
        private async Task<ServiceResult<bool>> UploadNew(string path, Asset asset, CancellationToken cancellationToken)
        {
            ServiceResult<bool> refresh = await RefreshToken(cancellationToken).ConfigureAwait(false);
            if (refresh.HasErrors)
            {
                return refresh;
            }

            bool isProject = asset.AssetKind == AssetKind.Project;
            // A project asset stands for the project's root, so its Id is the project and no
            // folder is given; any other asset is treated as a folder inside asset.ProjectId.
            string projectId = isProject ? asset.Id : asset.ProjectId;
            string folderId = isProject ? null : asset.Id;
            // An existing directory is uploaded as a tree, and any other path as a single file.
            bool uploaded = Directory.Exists(path)
                ? await UploadDirectory(new DirectoryInfo(path), projectId, folderId, cancellationToken).ConfigureAwait(false)
                : await UploadFile(projectId, path, cancellationToken, folderId).ConfigureAwait(false);
            // The message is always null here, so a failed upload shows only as a false result.
            return new ServiceResult<bool>(uploaded, (string)null);
        }

        /// <summary>
        /// Uploads <paramref name="path"/> as a new version of the file <paramref name="procoreAsset"/>.
        /// </summary>
        private async Task<ServiceResult<bool>> UploadExisting(string path, Asset asset, ProcoreFileResponse procoreAsset, CancellationToken cancellationToken)
        {
            ServiceResult<bool> refresh = await RefreshToken(cancellationToken).ConfigureAwait(false);
            if (refresh.HasErrors)
            {
                return refresh;
            }

            // The PATCH needs UploadUuid, so the upload record is created first. A missing record
            // or a failed transfer returns false with no message before the file is touched.
            ProcoreUploadResponse upload = await CreateUpload(procoreAsset.ProjectId, path, cancellationToken).ConfigureAwait(false);
            if (upload == null || !await UploadFile(path, upload, cancellationToken).ConfigureAwait(false))
            {
                return new ServiceResult<bool>(false, (string)null);
            }

            var request = new RestRequest(UpdateFileEndPoint, Method.PATCH);
            request.AddUrlSegment("fileId", asset.Id);
            request.AddQueryParameter("project_id", procoreAsset.ProjectId);
            request.AddJsonBody(new { file = new { upload_uuid = upload.UploadUuid } });
            IRestResponse response = await restClient.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
            // Success follows RestSharp's IsSuccessful for the PATCH, and the message is its
            // ErrorMessage.
            return new ServiceResult<bool>(response.IsSuccessful, response.ErrorMessage);
        }

        /// <summary>
        /// The folder named <paramref name="name"/> in the parent folder (the project root when null), created when missing.
        /// </summary>
        private async Task<Asset> CreateFolderIfNotExistsByName(string projectId, string parentFolderId, string name, CancellationToken cancellationToken)
        {
            ServiceResult<System.Collections.Generic.IEnumerable<Asset>> content = parentFolderId == null
                ? await GetFoldersAndFiles(projectId, cancellationToken).ConfigureAwait(false)
                : await GetFoldersAndFiles(projectId, parentFolderId, cancellationToken).ConfigureAwait(false);
            // Names match exactly and case-sensitively, so with "Docs" present a request for
            // "docs" creates a new folder; a listing without a result also leads to creation.
            return content.Result?.FirstOrDefault(a => a.AssetKind == AssetKind.Folder && a.Name == name)
                   ?? await CreateFolder(projectId, parentFolderId, name, cancellationToken).ConfigureAwait(false);
        }
    }
}
