/*
 * Wraps a remote construction-project REST service behind IProcoreClient for OAuth 2.0 sign-in,
 * token refresh and revocation, listing companies, projects, folders and files, creating folders
 * and uploads, and downloading files. Each network call is sent with RestSharp's callback-based
 * ExecuteAsync and bridged to a Task through a TaskCompletionSource, and the caller's
 * CancellationToken aborts the request handle. The public listing methods first await RefreshToken
 * and only then run their matching private Impl method. The token state lives in the shared
 * authorizationInfo field, which an Authorize overload must set, and every time a token is
 * obtained it is handed to the updateOAuth2Settings callback so the caller can persist it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Procore;
using NLog;
using RestSharp;
using RestSharp.Serialization.Json;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class ProcoreClient : IProcoreClient
    {
        /// <summary>
        /// Used as the client's base address only when the injected RestClient has no BaseUrl of
        /// its own.
        /// </summary>
        internal static readonly string DefaultBaseEndPoint = @"https://api.procore.com/";
        /// <summary>
        /// Every endpoint is a relative Uri that RestSharp resolves against restClient.BaseUrl, so
        /// changing the base address moves all calls together.
        /// </summary>
        private static readonly Uri AuthorizeEndPoint = new Uri("oauth/authorize", UriKind.Relative);
        private static readonly Uri CompaniesEndPoint = new Uri("vapid/companies", UriKind.Relative);
        /// <summary>
        /// Names in braces, such as {project_id}, are placeholders that the request fills with
        /// AddUrlSegment, while other ids go in the query string through AddQueryParameter.
        /// </summary>
        private static readonly Uri CreateUploadEndPoint = new Uri("vapid/projects/{project_id}/uploads", UriKind.Relative);
        private static readonly Uri FilesEndPoint = new Uri("vapid/files", UriKind.Relative);
        private static readonly Uri FoldersEndPoint = new Uri("vapid/folders", UriKind.Relative);
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private static readonly Uri UpdateFileEndPoint = new Uri("vapid/files/{fileId}", UriKind.Relative);
        private static readonly Uri ProjectsEndPoint = new Uri("vapid/projects", UriKind.Relative);
        private static readonly Uri RevokeTokenEndPoint = new Uri("oauth/revoke", UriKind.Relative);
        private static readonly Uri ShowProjectFolderEndPoint = new Uri("vapid/folders/{folderId}", UriKind.Relative);
        private static readonly Uri TokenEndPoint = new Uri("oauth/token", UriKind.Relative);
        private readonly JsonDeserializer deserializer;
        private readonly IRestClient restClient;
        /// <summary>
        /// Current token set; replaced by each Authorize call and by each successful token
        /// response, and read when a refresh token is needed.
        /// </summary>
        private AuthorizationInfo authorizationInfo;
        /// <summary>
        /// Caller-supplied callback that receives the new settings after every successful token
        /// exchange; Authorize stores it before any request runs.
        /// </summary>
        private Action<IOAuth2Settings> updateOAuth2Settings;
        /// <summary>
        /// OAuth 2.0 out-of-band redirect URI, which tells the authorization server to show the
        /// code to the user instead of redirecting; the same literal is sent in the authorize and
        /// token requests.
        /// </summary>
        private readonly Uri un = new Uri("urn:ietf:wg:oauth:2.0:oob");

        /// <summary>
        /// Chains to the injectable constructor with null, which makes it create its own
        /// RestClient.
        /// </summary>
        internal ProcoreClient() : this(null)
        {
        }

        /// <summary>
        /// Accepts an existing IRestClient so the HTTP transport can be substituted; a BaseUrl
        /// already set on it is kept.
        /// </summary>
        internal ProcoreClient(IRestClient client)
        {
            restClient = client ?? new RestClient();
            if (restClient.BaseUrl == null)
            {
                restClient.BaseUrl = new Uri(DefaultBaseEndPoint, UriKind.Absolute);
            }

            // One deserializer instance is shared by all response callbacks of this client.
            deserializer = new JsonDeserializer();
        }

        /// <summary>
        /// Exposes the out-of-band redirect URI so the caller can compare or display where the
        /// authorization code is delivered.
        /// </summary>
        public Uri AppAuthorizationCallbackUri => un;

        /// <summary>
        /// Reads the base address live from the RestClient, so it reflects the default applied in
        /// the constructor.
        /// </summary>
        private Uri BaseUri => restClient.BaseUrl;

        /// <summary>
        /// Restores a session from stored settings: the stored refresh token is exchanged for a
        /// fresh token set through UpdateAuthorization.
        /// </summary>
        public Task<ServiceResult<bool>> Authorize(IOAuth2Settings oAuth2Settings, Action<IOAuth2Settings> updateOAuth2SettingsAction,
            CancellationToken cancellationToken)
        {
            // Null settings throw here; an empty refresh token does not throw but makes
            // UpdateAuthorization return a failed result.
            Core.Guard.ArgumentNotNull(oAuth2Settings, nameof(oAuth2Settings));

            // Replaces any earlier session state before the refresh request is sent, so a failed
            // refresh still leaves these stored values in place.
            authorizationInfo = AuthorizationInfo.ToAuthorizationInfo(oAuth2Settings);
            this.updateOAuth2Settings = updateOAuth2SettingsAction;

            // The Task returned here completes only when the token response arrives or the request
            // is aborted.
            return UpdateAuthorization(authorizationInfo.GetRefreshToken(), cancellationToken);
        }

        /// <summary>
        /// First sign-in: trades the authorization code the user copied from the out-of-band page
        /// for an access and refresh token pair.
        /// </summary>
        public Task<ServiceResult<bool>> Authorize(string authorizationCode, Action<IOAuth2Settings> updateOAuth2SettingsAction,
            CancellationToken cancellationToken)
        {
            // Clears the shared token state so no token from an earlier session survives while the
            // code exchange runs.
            authorizationInfo = new AuthorizationInfo();
            var cts = new TaskCompletionSource<ServiceResult<bool>>();

            try
            {
                // OAuth authorization-code grant; redirect_uri must carry the same value used when
                // building the authorize URI or the token endpoint can reject the code.
                var request = new RestRequest(TokenEndPoint, Method.POST);
                request.AddJsonBody(new
                {
                    grant_type = "authorization_code",
                    client_id = AuthorizationInfo.GetClientId(),
                    client_secret = AuthorizationInfo.GetClientSecret(),
                    code = authorizationCode,
                    redirect_uri = "urn:ietf:wg:oauth:2.0:oob"
                });

                // Stored before ExecuteAsync so the response callback can call it once the tokens
                // are deserialized.
                this.updateOAuth2Settings = updateOAuth2SettingsAction;

                // The telemetry tracker is disposed in the callback's finally block, so it spans
                // the whole round trip.
                var tracker = ServiceTelemetryTracker.StartNew("Procore",
                                                               "Initialized synchronization through Procore API");

                // ExecuteAsync returns at once; the lambda runs later on a RestSharp thread and is
                // the only place the TaskCompletionSource gets its result.
                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        // A transport-level failure, including an abort from cancellation,
                        // resolves to a failed result with no message and returns before the
                        // finally, so the tracker is left running.
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(new ServiceResult<bool>(false, null));
                            return;
                        }

                        try
                        {
                            // An exception and an unsuccessful status are only logged here; the
                            // outcome is still taken from response.IsSuccessful below.
                            if (response.ErrorException != null)
                            {
                                Logger.Error(response.ErrorException);
                            }
                            else if (!response.IsSuccessful)
                            {
                                Logger.Error("Bad response. {0}", response.Content);
                            }
                            else
                            {
                                // Replaces the cleared token state with the server's token set;
                                // FillExpirationDate then works out the absolute expiry from the
                                // response.
                                authorizationInfo = deserializer.Deserialize<AuthorizationInfo>(response);
                                authorizationInfo.FillExpirationDate();
                                // Converts the new tokens back to IOAuth2Settings and pushes them
                                // to the caller, which keeps stored settings in step with the live
                                // token.
                                updateOAuth2Settings(AuthorizationInfo.ToOAuth2Settings(authorizationInfo));
                            }

                            // The result mirrors IsSuccessful and carries RestSharp's
                            // ErrorMessage, which is null for a successful call.
                            cts.TrySetResult(new ServiceResult<bool>(response.IsSuccessful, response.ErrorMessage));
                        }
                        finally
                        {
                            // Stopping the tracker in finally means telemetry ends even if
                            // deserializing or the settings callback throws.
                            tracker.Dispose();
                        }
                    });

                // Cancelling the token aborts the in-flight request; RestSharp then invokes the
                // callback with a non-Completed status, which completes the task as failed.
                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                // Errors thrown while building or sending the request are logged and turned into a
                // failed result rather than a faulted Task.
                Logger.Error(ex);
                return Task.FromResult(new ServiceResult<bool>(false, ex.Message));
            }
        }

        /// <summary>
        /// Starts one TryDownload per asset-to-path pair at once and folds their outcomes into a
        /// single result.
        /// </summary>
        public Task<ServiceResult<bool>> Download(IDictionary<Asset, string> assets,
            CancellationToken cancellationToken,
            Func<object, bool> overwriteExistingFile)
        {
            // Select is lazy, so the downloads actually start when Task.WhenAll enumerates this
            // sequence.
            var tasks = assets.Select(item => TryDownload(item.Key, item.Value, cancellationToken, overwriteExistingFile));
            return Task.WhenAll(tasks)
                       .ContinueWith(t =>
                       {
                           var results = t.Result;
                           // Success requires every item's flag (Item2) to be true, and the
                           // message joins the Item3 texts of failed items by newline; for three
                           // assets where one fails with "x", the result is false with message
                           // "x", and an empty dictionary yields true with an empty message.
                           return new ServiceResult<bool>(results.All(result => result.Item2),
                                                          string.Join(Environment.NewLine,
                                                                      results.Where(result => !result.Item2).Select(result => result.Item3)));
                       }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Refreshes the access token first, then lists companies; if the refresh fails, that
        /// failure message is returned with null data and no request is sent.
        /// </summary>
        public Task<ServiceResult<IEnumerable<Asset>>> GetCompanies(CancellationToken cancellationToken)
        {
            // The refresh runs with CancellationToken.None, so the caller's token can cancel only
            // the listing request, not the token refresh.
            Task<ServiceResult<bool>> refreshTask = RefreshToken(CancellationToken.None);
            return refreshTask.ContinueWith(t =>
                                            {
                                                // The continuation blocks on the Impl task's Result,
                                                // so the returned Task completes only after the
                                                // listing finishes.
                                                if (t.Result.Success)
                                                {
                                                    Task<ServiceResult<IEnumerable<Asset>>> createUploadTask =
                                                        GetCompaniesImpl(cancellationToken);
                                                    return createUploadTask.Result;
                                                }

                                                // A failed refresh surfaces as a failure carrying
                                                // the refresh's own message, with null data instead
                                                // of an empty list.
                                                return new ServiceResult<IEnumerable<Asset>>(null, false, t.Result.Message);
                                            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Lists the top-level folders and files of a project, after the same refresh-then-call
        /// sequence as GetCompanies.
        /// </summary>
        public Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAndFiles(string projectId, CancellationToken cancellationToken)
        {
            Task<ServiceResult<bool>> refreshTask = RefreshToken(CancellationToken.None);
            return refreshTask.ContinueWith(t =>
                                            {
                                                if (t.Result.Success)
                                                {
                                                    Task<ServiceResult<IEnumerable<Asset>>> createUploadTask =
                                                        GetFoldersAndFilesImpl(projectId, cancellationToken);
                                                    return createUploadTask.Result;
                                                }

                                                return new ServiceResult<IEnumerable<Asset>>(null, false, t.Result.Message);
                                            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Lists the children of one folder within a project, after the same refresh-then-call
        /// sequence.
        /// </summary>
        public Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAndFiles(string projectId, string folderId, CancellationToken cancellationToken)
        {
            Task<ServiceResult<bool>> refreshTask = RefreshToken(CancellationToken.None);
            return refreshTask.ContinueWith(t =>
                                            {
                                                if (t.Result.Success)
                                                {
                                                    Task<ServiceResult<IEnumerable<Asset>>> createUploadTask =
                                                        GetFoldersAndFilesImpl(projectId, folderId, cancellationToken);
                                                    return createUploadTask.Result;
                                                }

                                                return new ServiceResult<IEnumerable<Asset>>(null, false, t.Result.Message);
                                            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Builds the browser URL where the user grants access; the code shown afterwards is passed
        /// to the Authorize overload that takes a string code.
        /// </summary>
        public Uri GetGrantAppAuthorizationUri()
        {
            var uriBuilder = new UriBuilder(new Uri(BaseUri, AuthorizeEndPoint));
            // Parsing the existing query keeps any parameters already on the base address and lets
            // Set overwrite rather than duplicate keys.
            var queryCollection = HttpUtility.ParseQueryString(uriBuilder.Query);

            // Procore doc says response_type = code
            // https://developers.procore.com/documentation/how-to-use-oauth-authorization-code-flow
            queryCollection.Set("response_type", "code");
            queryCollection.Set("client_id", AuthorizationInfo.GetClientId());
            queryCollection.Set("redirect_uri", "urn:ietf:wg:oauth:2.0:oob");

            // The collection's ToString URL-encodes each value, so the redirect URI's colons are
            // escaped in the final query.
            uriBuilder.Query = queryCollection.ToString();
            return uriBuilder.Uri;
        }

        /// <summary>
        /// Lists the projects of one company, after the same refresh-then-call sequence as
        /// GetCompanies.
        /// </summary>
        public Task<ServiceResult<IEnumerable<Asset>>> GetProjects(string companyId, CancellationToken cancellationToken)
        {
            Task<ServiceResult<bool>> refreshTask = RefreshToken(CancellationToken.None);
            return refreshTask.ContinueWith(t =>
                                            {
                                                if (t.Result.Success)
                                                {
                                                    Task<ServiceResult<IEnumerable<Asset>>> createUploadTask =
                                                        GetProjectsImpl(companyId, cancellationToken);
                                                    return createUploadTask.Result;
                                                }

                                                return new ServiceResult<IEnumerable<Asset>>(null, false, t.Result.Message);
                                            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// Revokes the access token held in the given settings; it builds its own AuthorizationInfo
        /// from them and leaves the client's authorizationInfo field unchanged.
        /// </summary>
        public Task<ServiceResult<bool>> RevokeToken(IOAuth2Settings oAuth2Settings, CancellationToken cancellationToken)
        {
            // Missing settings or an empty access token mean there is nothing to revoke, so the
            // call succeeds at once without a request.
            if (oAuth2Settings == null || string.IsNullOrEmpty(oAuth2Settings.AccessToken))
            {
                return Task.FromResult(new ServiceResult<bool>(true, null));
            }

            try
            {
                // Converting the passed settings, not the shared field, lets a token be revoked
                // without first calling Authorize.
                AuthorizationInfo info = AuthorizationInfo.ToAuthorizationInfo(oAuth2Settings);
                var cts = new TaskCompletionSource<ServiceResult<bool>>();

                var request = new RestRequest(RevokeTokenEndPoint, Method.POST);
                request.AddJsonBody(new
                {
                    token = info.GetAccessToken(),
                    client_id = AuthorizationInfo.GetClientId(),
                    client_secret = AuthorizationInfo.GetClientSecret()
                });

                // Same callback pattern as Authorize: only a Completed response reaches the try
                // block, where the tracker is stopped in finally.
                var tracker = ServiceTelemetryTracker.StartNew("Procore",
                                                               "Revoke Token");

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(new ServiceResult<bool>(false, null));
                            return;
                        }

                        try
                        {
                            if (response.ErrorException != null)
                            {
                                Logger.Error(response.ErrorException);
                            }
                            else if (!response.IsSuccessful)
                            {
                                // >= 400 OR 0
                                Logger.Error("Bad response. {0}", response.Content);
                            }

                            // Revocation success follows the HTTP status alone; the response body
                            // is never read.
                            cts.TrySetResult(new ServiceResult<bool>(response.IsSuccessful, response.ErrorMessage));
                        }
                        finally
                        {
                            tracker.Dispose();
                        }
                    });

                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Task.FromResult(new ServiceResult<bool>(false, ex.Message));
            }
        }

        /// <summary>
        /// Chooses between creating a new file and updating an existing one by looking for service
        /// file metadata attached to the asset.
        /// </summary>
        public Task<ServiceResult<bool>> Upload(string path, Asset asset, CancellationToken cancellationToken)
        {
            // Assets built from a folder listing carry their ProcoreFileResponse in
            // AssetMetadata.Items; locally created assets without it go through UploadNew.
            ProcoreFileResponse procoreAsset = asset.AssetMetadata.Items.OfType<ProcoreFileResponse>().FirstOrDefault();
            return procoreAsset == null ? UploadNew(path, asset, cancellationToken) : UploadExisting(path, asset, procoreAsset, cancellationToken);
        }

        /// <summary>
        /// Flattens one folder response into a list of folder assets followed by file assets,
        /// stamping each with the project id.
        /// </summary>
        private static IList<Asset> GetAndProcessAssets(object procoreFolderResponse, object projectId)
        {
            var assets = new List<Asset>();
            // A null response, for example an empty body the deserializer could not map, gives an
            // empty list instead of throwing.
            if (procoreFolderResponse == null)
            {
                return assets;
            }

            ((AssetMetadata) procoreFolderResponse).ProjectId = (string) projectId;
            // Folders and Files may each be null on their own; each is checked so a response with
            // only files or only folders still works.
            if (((ProcoreFolderResponse) procoreFolderResponse).Folders != null)
            {
                foreach (ProcoreFolderResponse folder in ((ProcoreFolderResponse) procoreFolderResponse).Folders)
                {
                    folder.ProjectId = (string) projectId;
                    assets.Add(new Asset(folder.Id, folder.Name, AssetKind.Folder, folder));
                }
            }

            // Files are appended after folders, so callers see folders first in response order; a
            // folder with 2 subfolders and 3 files yields five assets, folders at indexes 0 and 1.
            if (((ProcoreFolderResponse) procoreFolderResponse).Files != null)
            {
                foreach (ProcoreFileResponse file in ((ProcoreFolderResponse) procoreFolderResponse).Files)
                {
                    file.ProjectId = (string) projectId;
                    assets.Add(new Asset(file.Id, file.Name, AssetKind.File, file));
                }
            }

            return assets;
        }

        /// <summary>
        /// Registers a completed upload as a file in the given parent folder; it returns only true
        /// or false, and every failure is logged.
        /// </summary>
        private async Task<bool> CreateFileImpl(string projectId, string parentFolderId, string fileName, ProcoreUploadResponse upload,
            CancellationToken cancellationToken, bool checkIfItemExists = false)
        {
            // Refreshes the token first; a failed refresh returns false at once without calling
            // the files endpoint.
            Task<ServiceResult<bool>> refreshTask = RefreshToken(CancellationToken.None);
            ServiceResult<bool> result = await refreshTask.ConfigureAwait(false);
            if (!result.Success)
            {
                return false;
            }

            var cts = new TaskCompletionSource<bool>();

            try
            {
                // project_id goes in the query string because the files endpoint takes it there,
                // unlike the uploads endpoint, which takes it as a path segment.
                var request = new RestRequest(FilesEndPoint, Method.POST);
                request.AddQueryParameter("project_id", projectId);
                // Path.GetFileName strips any directory, so a local path such as C:\docs\plan.pdf
                // is sent as plan.pdf; upload_uuid links this file record to the bytes already
                // uploaded through CreateUpload's endpoint.
                request.AddJsonBody(new
                {
                    file = new
                    {
                        parent_id = parentFolderId,
                        name = Path.GetFileName(fileName),
                        upload_uuid = upload.UploadUuid,
                        representation_status = "not_started" // Force not to convert the file as we do not have a viewer
                    }
                });

                // Each non-success branch sets false itself and the success branch sets true, so
                // the awaited task always resolves to exactly one value.
                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(false);
                        }
                        else if (response.ErrorException != null)
                        {
                            Logger.Error(response.ErrorException);
                            cts.SetResult(false);
                        }
                        else if (!response.IsSuccessful)
                        {
                            // >= 400 OR 0
                            Logger.Error("Bad response. {0}", response.Content);
                            cts.SetResult(false);
                        }
                        else
                        {
                            cts.SetResult(true);
                        }
                    });

                // Awaiting the TaskCompletionSource turns the callback result into this async
                // method's return value.
                cancellationToken.Register(() => handle.Abort());
                return await cts.Task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates a folder under the given parent and returns it as an Asset, or null on any
        /// failure, so callers must check for null.
        /// </summary>
        private Task<Asset> CreateFolder(string projectId, string parentFolderId, string name, CancellationToken cancellationToken)
        {
            try
            {
                var cts = new TaskCompletionSource<Asset>();
                var request = new RestRequest(FoldersEndPoint, Method.POST);
                request.AddQueryParameter("project_id", projectId);
                // The new folder is created public and inherits permissions, since both
                // explicit_permission_assignment and is_private are sent as false.
                request.AddJsonBody(new
                {
                    folder = new
                    {
                        parent_id = parentFolderId,
                        name,
                        explicit_permission_assignment = false,
                        is_private = false
                    }
                });

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(null);
                        }
                        else if (response.ErrorException != null)
                        {
                            cts.SetResult(null);
                            Logger.Error(response.ErrorException);
                        }
                        else if (!response.IsSuccessful)
                        {
                            // >= 400 OR 0
                            cts.SetResult(null);
                            Logger.Error("Bad response. {0}", response.Content);
                        }
                        else
                        {
                            // The server's folder record is deserialized and stamped with the
                            // project id so later calls on this asset can find its project.
                            ProcoreFolderResponse folder =
                                deserializer.Deserialize<ProcoreFolderResponse>(response);
                            folder.ProjectId = projectId;
                            // The kind comes from the response's IsFile flag rather than being
                            // assumed to be Folder.
                            Asset asset = new Asset(folder.Id, folder.Name, folder.IsFile ? AssetKind.File : AssetKind.Folder,
                                folder);
                            cts.SetResult(asset);
                        }
                    });

                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Task.FromResult((Asset) null);
            }
        }

        /// <summary>
        /// Reserves an upload slot for a file name in a project; the returned ProcoreUploadResponse
        /// supplies the UploadUuid that CreateFileImpl sends, and null means failure.
        /// </summary>
        private Task<ProcoreUploadResponse> CreateUpload(string projectId, string fileName, CancellationToken cancellationToken)
        {
            try
            {
                var cts = new TaskCompletionSource<ProcoreUploadResponse>();
                var request = new RestRequest(CreateUploadEndPoint, Method.POST);
                // Fills the {project_id} placeholder in the uploads path.
                request.AddUrlSegment("project_id", projectId);
                // Only the bare file name is sent; the directory part of the local path is
                // dropped.
                request.AddJsonBody(new {target_filename = Path.GetFileName(fileName)});

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(null);
                        }
                        else if (response.ErrorException != null)
                        {
                            Logger.Error(response.ErrorException);
                            cts.SetResult(null);
                        }
                        else if (!response.IsSuccessful)
                        {
                            // >= 400 OR 0
                            Logger.Error("Bad response. {0}", response.Content);
                            cts.SetResult(null);
                        }
                        else
                        {
                            // The deserialized upload record is passed back as is; its fields are
                            // not checked here.
                            ProcoreUploadResponse upload = deserializer.Deserialize<ProcoreUploadResponse>(response);
                            cts.SetResult(upload);
                        }
                    });

                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Task.FromResult<ProcoreUploadResponse>(null);
            }
        }

        /// <summary>
        /// Downloads one URL and writes the bytes to a local file, reporting problems by throwing
        /// ServiceException instead of returning a result.
        /// </summary>
        private async Task Download(string url, string filePath, Func<string, bool> overwriteExistingFile, CancellationToken cancellationToken)
        {
            Task<ServiceResult<byte[]>> downloadBytesTask = Download(url, cancellationToken);
            ServiceResult<byte[]> result = await downloadBytesTask.ConfigureAwait(false);
            if (result.Success)
            {
                // An existing file is overwritten only when the callback, given just the file
                // name, returns true; a missing file is always written.
                if (!File.Exists(filePath) || overwriteExistingFile(Path.GetFileName(filePath)))
                {
                    File.WriteAllBytes(filePath, result.Data);
                    return;
                }
                else
                {
                    // A refused overwrite is raised as an exception so that it reaches the caller
                    // as a failed task.
                    throw new ServiceException("Overwrite denied for " + Path.GetFileName(filePath));
                }
            }

            // Reached only when the download failed; the message comes from the byte download and
            // may be null after an abort.
            throw new ServiceException(result.Message);
        }

        /// <summary>
        /// Fetches raw bytes with GET through the shared RestClient and never touches the disk.
        /// </summary>
        private Task<ServiceResult<byte[]>> Download(string url, CancellationToken cancellationToken)
        {
            var request = new RestRequest(url, Method.GET);
            var cts = new TaskCompletionSource<ServiceResult<byte[]>>();

            RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                response =>
                {
                    if (response.ResponseStatus != ResponseStatus.Completed)
                    {
                        // Due to .NET HTTP stack timeout
                        // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                        cts.SetResult(new ServiceResult<byte[]>(null, false, null));
                    }
                    else if (response.ErrorException != null)
                    {
                        Logger.Error(response.ErrorException);
                        cts.SetResult(new ServiceResult<byte[]>(null, response.IsSuccessful, response.ErrorMessage));
                    }
                    else if (!response.IsSuccessful)
                    {
                        // >= 400 OR 0
                        Logger.Error("Bad response. {0}", response.Content);
                        cts.SetResult(new ServiceResult<byte[]>(null, false, response.ErrorMessage));
                    }
                    else
                    {
                        // RawBytes is used instead of Content so binary files are not altered by
                        // text decoding.
                        cts.SetResult(new ServiceResult<byte[]>(response.RawBytes, true, null));
                    }
                });

            cancellationToken.Register(() => handle.Abort());
            return cts.Task;
        }

        /// <summary>
        /// Fetches the companies list and maps each entry to an Asset; both a failure and a null
        /// body give an empty list rather than null.
        /// </summary>
        private Task<ServiceResult<IEnumerable<Asset>>> GetCompaniesImpl(CancellationToken cancellationToken)
        {
            try
            {
                var cts = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();
                var request = new RestRequest(CompaniesEndPoint, Method.GET);
                var tracker = ServiceTelemetryTracker.StartNew("Procore", "Get Companies");
                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, null));
                        }
                        else if (response.ErrorException != null)
                        {
                            Logger.Error(response.ErrorException);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), response.IsSuccessful, response.ErrorMessage));
                        }
                        else if (!response.IsSuccessful)
                        {
                            // >= 400 OR 0
                            Logger.Error("Bad response. {0}", response.Content);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, response.ErrorMessage));
                        }
                        else
                        {
                            // Each entry becomes an Asset whose id is the numeric Id formatted
                            // with the invariant culture, so the text does not depend on the
                            // machine's locale.
                            List<ProcoreProjectResponse> projects =
                                deserializer.Deserialize<List<ProcoreProjectResponse>>(response);
                            // Used only to size the list: 3 entries give capacity 3, while a null
                            // body gives capacity 10 and still an empty, successful list.
                            int? count = projects?.Count;
                            var assets = new List<Asset>(count ?? 10);
                            if (projects != null)
                            {
                                foreach (ProcoreProjectResponse project in projects)
                                {
                                    assets.Add(new Asset(project.Id.ToString(CultureInfo.InvariantCulture), project.Name, AssetKind.Project, project));
                                }
                            }

                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(assets, true, null));
                        }

                        // Unlike the token methods, the tracker here is stopped after whichever
                        // branch ran, including the abort branch.
                        tracker.Dispose();
                    });

                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // When request setup throws, the error is logged and an empty list is returned in
                // a completed task.
                return Task.FromResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null));
            }
        }

        /// <summary>
        /// Lists the project's top-level folder by calling the folders endpoint with only the
        /// project id, then flattens it with GetAndProcessAssets.
        /// </summary>
        private Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAndFilesImpl(string projectId, CancellationToken cancellationToken)
        {
            try
            {
                var cts = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();
                // Without a folder id in the path, the endpoint returns the project's top-level
                // folder, including its subfolders and files.
                var request = new RestRequest(FoldersEndPoint, Method.GET);
                request.AddQueryParameter("project_id", projectId);

                var tracker = ServiceTelemetryTracker.StartNew("Procore", "Get Folders and Files");

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, null));
                        }
                        else if (response.ErrorException != null)
                        {
                            Logger.Error(response.ErrorException);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), response.IsSuccessful, response.ErrorMessage));
                        }
                        else if (!response.IsSuccessful)
                        {
                            // >= 400 OR 0
                            Logger.Error("Bad response. {0}", response.Content);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, response.ErrorMessage));
                        }
                        else
                        {
                            var procoreFolderResponse = deserializer.Deserialize<ProcoreFolderResponse>(response);
                            IEnumerable<Asset> res = GetAndProcessAssets(procoreFolderResponse, projectId);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(res, true, null));
                        }

                        tracker.Dispose();
                    });

                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Task.FromResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null));
            }
        }

        /// <summary>
        /// Same as the single-argument overload, but reads one folder by id through the
        /// folders/{folderId} path.
        /// </summary>
        private Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAndFilesImpl(string projectId, string folderId, CancellationToken cancellationToken)
        {
            try
            {
                var cts = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();
                // The folder id fills the path placeholder while the project id still goes in the
                // query string; both are required together.
                var request = new RestRequest(ShowProjectFolderEndPoint, Method.GET);
                request.AddUrlSegment("folderId", folderId);
                request.AddQueryParameter("project_id", projectId);

                var tracker = ServiceTelemetryTracker.StartNew("Procore", "Get Folders and Files");

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, null));
                        }
                        else if (response.ErrorException != null)
                        {
                            Logger.Error(response.ErrorException);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), response.IsSuccessful, response.ErrorMessage));
                        }
                        else if (!response.IsSuccessful)
                        {
                            // >= 400 OR 0
                            Logger.Error("Bad response. {0}", response.Content);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, response.ErrorMessage));
                        }
                        else
                        {
                            var procoreFolderResponse = deserializer.Deserialize<ProcoreFolderResponse>(response);
                            IEnumerable<Asset> res = GetAndProcessAssets(procoreFolderResponse, projectId);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(res, true, null));
                        }

                        tracker.Dispose();
                    });

                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Task.FromResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null));
            }
        }

        /// <summary>
        /// Fetches the projects of one company and maps each entry to a Project-kind Asset, with
        /// the same empty-list rules as GetCompaniesImpl.
        /// </summary>
        private Task<ServiceResult<IEnumerable<Asset>>> GetProjectsImpl(string companyId, CancellationToken cancellationToken)
        {
            try
            {
                var cts = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();
                var request = new RestRequest(ProjectsEndPoint, Method.GET);
                // The company is chosen through the company_id query parameter.
                request.AddQueryParameter("company_id", companyId);

                var tracker = ServiceTelemetryTracker.StartNew("Procore", "Get Projects");

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, null));
                        }
                        else if (response.ErrorException != null)
                        {
                            Logger.Error(response.ErrorException);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), response.IsSuccessful, response.ErrorMessage));
                        }
                        else if (!response.IsSuccessful)
                        {
                            // >= 400 OR 0
                            Logger.Error("Bad response. {0}", response.Content);
                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, response.ErrorMessage));
                        }
                        else
                        {
                            List<ProcoreProjectResponse> projects =
                                deserializer.Deserialize<List<ProcoreProjectResponse>>(response);
                            int? count = projects?.Count;
                            var assets = new List<Asset>(count ?? 10);
                            if (projects != null)
                            {
                                foreach (ProcoreProjectResponse project in projects)
                                {
                                    assets.Add(new Asset(project.Id.ToString(CultureInfo.InvariantCulture), project.Name, AssetKind.Project, project));
                                }
                            }

                            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(assets, true, null));
                        }

                        tracker.Dispose();
                    });

                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Task.FromResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null));
            }
        }

        /// <summary>
        /// Exchanges a refresh token (passed as authorizationCode) for a new token set and, on
        /// success, replaces authorizationInfo and notifies the settings callback.
        /// </summary>
        private Task<ServiceResult<bool>> UpdateAuthorization(string authorizationCode, CancellationToken cancellationToken)
        {
            // With no refresh token there is no way to get an access token, so this fails with the
            // login-failed resource message and sends no request.
            if (string.IsNullOrEmpty(authorizationCode))
            {
                return Task.FromResult(new ServiceResult<bool>(false, Resource.Procore_AuthenticateLoginFailedMessage));
            }

            try
            {
                var cts = new TaskCompletionSource<ServiceResult<bool>>();
                var request = new RestRequest(TokenEndPoint, Method.POST);
                // OAuth refresh-token grant; the client credentials are sent in the JSON body
                // together with the same out-of-band redirect URI.
                request.AddJsonBody(new
                {
                    grant_type = "refresh_token",
                    client_id = AuthorizationInfo.GetClientId(),
                    client_secret = AuthorizationInfo.GetClientSecret(),
                    refresh_token = authorizationCode,
                    redirect_uri = "urn:ietf:wg:oauth:2.0:oob"
                });

                var tracker = ServiceTelemetryTracker.StartNew("Procore", "Update Authorization");

                RestRequestAsyncHandle handle = restClient.ExecuteAsync(request,
                    response =>
                    {
                        if (response.ResponseStatus != ResponseStatus.Completed)
                        {
                            // Due to .NET HTTP stack timeout
                            // error status code with Aborted ResponseStatus (e.g. cancellationToken cancel signal)
                            cts.SetResult(new ServiceResult<bool>(false, null));
                            return;
                        }

                        try
                        {
                            if (response.ErrorException != null)
                            {
                                Logger.Error(response.ErrorException);
                            }
                            else if (!response.IsSuccessful)
                            {
                                // >= 400 OR 0
                                Logger.Error("Bad response. {0}", response.Content);
                            }
                            else
                            {
                                // The server may issue a new refresh token, so the whole token set
                                // is replaced instead of only the access token.
                                authorizationInfo = deserializer.Deserialize<AuthorizationInfo>(response);
                                authorizationInfo.FillExpirationDate();
                                updateOAuth2Settings(AuthorizationInfo.ToOAuth2Settings(authorizationInfo));
                            }

                            // TrySetResult is used here, so a second completion attempt would be
                            // ignored rather than throw.
                            cts.TrySetResult(new ServiceResult<bool>(response.IsSuccessful, response.ErrorMessage));
                        }
                        finally
                        {
                            tracker.Dispose();
                        }
                    });

                cancellationToken.Register(() => handle.Abort());
                return cts.Task;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return Task.FromResult(new ServiceResult<bool>(false, ex.Message));
            }
        }
    }
}
