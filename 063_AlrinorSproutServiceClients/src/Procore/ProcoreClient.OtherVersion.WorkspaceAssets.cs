/*
 * Wraps calls to the Procore REST service as awaitable methods that return ServiceResult values.
 * Each method starts a telemetry tracker, builds a RestRequest and hands it to baseClient with a
 * callback, then waits on a TaskCompletionSource that the callback completes. The tracker is
 * stopped, and a result is set, on both the failure path and the success path. Data calls first
 * await ValidateAuthentication and then add authorization to the request. The authenticate and
 * refresh calls do neither; they feed the response into UpdateAuthorization, which the data calls
 * rely on.
 */
using Alrinor.Sprout.Service.Clients.Rest;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Procore;
using Alrinor.Sprout.Workspace;
using NLog;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts.Localization;
using Newtonsoft.Json;
using SevenZip;
using ProcoreFolder = Alrinor.Sprout.Service.Clients.Procore.ProcoreFolderResponse;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class ProcoreClient : IProcoreClient
    {
        /// <summary>
        /// Lists the caller's companies as Company assets, using each entry's name and its id
        /// converted to text, so id 42 becomes "42".
        /// </summary>
        public async Task<ServiceResult<IEnumerable<Asset>>> GetCompaniesAsync()
        {
            // The tracker starts before the awaited authentication check, so the tracked time
            // includes that check as well as the request.
            var tracker = telemetryProvider.BeginRequestTracking(new ServiceTelemetryRequestProperties
            {
                ServiceType = ServiceType.Procore,
                BaseAddress = authorizationInfo.InstanceInfo.BaseUri,
                RequestUri = GetUrl(RequestPath.Version11, UriTemplate.GetCompaniesUriTemplate),
                MethodName = "GetCompaniesAsync",
            });
            // The authentication check is awaited before the request below is built and sent.
            await ValidateAuthentication();
            // Bridges the callback-style ExecuteAsync to the await at the end; the callback must
            // complete it on every path or the caller waits forever.
            var cts = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();
            var request = new RestRequest(RequestPath.Version11, UriTemplate.GetCompaniesUriTemplate, Method.GET);
            AddAuthorization(request);
            baseClient.ExecuteAsync(request, response =>
            {
                // Only 200 counts as success, so another 2xx status such as 204 takes the failure
                // path.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    tracker.StopAndPost(success: false);
                    // Failure yields an empty sequence rather than null, with the login-failed
                    // message whatever the actual status was, for example 404.
                    cts.SetResult(new ServiceResult<IEnumerable<Asset>>(
                        Enumerable.Empty<Asset>(),
                        Resource.Procore_AuthenticateLoginFailedMessage));
                    return;
                }

                var responseData = deserializer.Deserialize<List<ProcoreCompanyResponse>>(response);
                // Select is lazy, so the mapping to assets runs only when the caller enumerates
                // the result, after this callback has returned.
                var assets = responseData.Select(f => new Asset(f.name, f.id.ToString(), AssetType.Company));
                tracker.StopAndPost(success: true);
                cts.SetResult(new ServiceResult<IEnumerable<Asset>>(assets,
                    error: null));
            });

            return await cts.Task;
        }


        /// <summary>
        /// Lists projects as Project assets and picks each asset's follow-up action from the
        /// project's active flag.
        /// </summary>
        public async Task<ServiceResult<IEnumerable<Asset>>> GetProjectsAsync()
        {
            var tracker = telemetryProvider.BeginRequestTracking(new ServiceTelemetryRequestProperties
            {
                ServiceType = ServiceType.Procore,
                BaseAddress = authorizationInfo.InstanceInfo.BaseUri,
                RequestUri = GetUrl(RequestPath.Version11, UriTemplate.GetProjectsUriTemplate),
                MethodName = "GetProjectsAsync",
            });
            await ValidateAuthentication();
            var cts = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();
            var request = new RestRequest(RequestPath.Version11, UriTemplate.GetProjectsUriTemplate, Method.GET);
            AddAuthorization(request);
            baseClient.ExecuteAsync(request, response =>
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    tracker.StopAndPost(success: false);
                    cts.SetResult(new ServiceResult<IEnumerable<Asset>>(
                        Enumerable.Empty<Asset>(),
                        Resource.Procore_AuthenticateLoginFailedMessage));
                    return;
                }

                var responseData = deserializer.Deserialize<List<ProcoreProjectResponse>>(response);
                // An active project gets OpenProject and an inactive one gets ImportAsSite, so a
                // response with one of each yields one asset per action.
                var assets = responseData.Select(f => new Asset(f.name, f.id.ToString(), AssetType.Project) { ActionType = f.active ? ActionType.OpenProject : ActionType.ImportAsSite });
                tracker.StopAndPost(success: true);
                cts.SetResult(new ServiceResult<IEnumerable<Asset>>(assets,
                    error: null));
            });

            return await cts.Task;
        }



        /// <summary>
        /// Fetches a project's folders and flattens what GetAndProcessAssets yields for each
        /// top-level folder into one list.
        /// </summary>
        public async Task<ServiceResult<IEnumerable<Asset>>> GetFoldersAsync(string projectId)
        {
            var tracker = telemetryProvider.BeginRequestTracking(new ServiceTelemetryRequestProperties
            {
                ServiceType = ServiceType.Procore,
                BaseAddress = authorizationInfo.InstanceInfo.BaseUri,
                RequestUri = GetUrl(RequestPath.Version11, UriTemplate.GetFoldersUriTemplate),
                MethodName = "GetFoldersAsync",
            });
            await ValidateAuthentication();
            var cts = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();
            // The projectId argument fills the {projectId} placeholder of the folders template.
            var request = new RestRequest(RequestPath.Version11, UriTemplate.GetFoldersUriTemplate, Method.GET)
                .AddUrlSegment("projectId", projectId);
            AddAuthorization(request);
            baseClient.ExecuteAsync(request, response =>
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    tracker.StopAndPost(success: false);
                    cts.SetResult(new ServiceResult<IEnumerable<Asset>>(
                        Enumerable.Empty<Asset>(),
                        Resource.Procore_AuthenticateLoginFailedMessage));
                    return;
                }

                var responseData = deserializer.Deserialize<List<ProcoreFolder>>(response);
                // Built eagerly, unlike the lazy projections in the company and project lists, so
                // every folder is processed before the tracker reports success.
                List<Asset> folders = new List<Asset>();
                foreach (var folder in responseData)
                {
                    // Each folder can add several assets, so two folders yielding three and one
                    // asset give a list of four.
                    folders.AddRange(GetAndProcessAssets(folder, projectId));
                }
                tracker.StopAndPost(success: true);
                cts.SetResult(new ServiceResult<IEnumerable<Asset>>(folders,
                    error: null));
            });

            return await cts.Task;
        }

        /// <summary>
        /// Same flow as GetFoldersAsync, but the argument fills the {companyId} placeholder and is
        /// also the value passed on to GetAndProcessAssets.
        /// </summary>
        public async Task<ServiceResult<IEnumerable<Asset>>> GetFoldersByCompanyIdAsync(string projectId)
        {
            var tracker = telemetryProvider.BeginRequestTracking(new ServiceTelemetryRequestProperties
            {
                ServiceType = ServiceType.Procore,
                BaseAddress = authorizationInfo.InstanceInfo.BaseUri,
                RequestUri = GetUrl(RequestPath.Version11, UriTemplate.GetFoldersByCompanyIdUriTemplate),
                MethodName = "GetFoldersByCompanyIdAsync",
            });
            await ValidateAuthentication();
            var cts = new TaskCompletionSource<ServiceResult<IEnumerable<Asset>>>();
            var request = new RestRequest(RequestPath.Version11, UriTemplate.GetFoldersByCompanyIdUriTemplate, Method.GET)
                .AddUrlSegment("companyId", projectId);
            AddAuthorization(request);
            baseClient.ExecuteAsync(request, response =>
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    tracker.StopAndPost(success: false);
                    cts.SetResult(new ServiceResult<IEnumerable<Asset>>(
                        Enumerable.Empty<Asset>(),
                        Resource.Procore_AuthenticateLoginFailedMessage));
                    return;
                }

                // ProcoreFolderResponse is the same type as the ProcoreFolder alias used in
                // GetFoldersAsync.
                var responseData = deserializer.Deserialize<List<ProcoreFolderResponse>>(response);
                List<Asset> assets = new List<Asset>();
                foreach (var folder in responseData)
                {
                    assets.AddRange(GetAndProcessAssets(folder, projectId));
                }
                tracker.StopAndPost(success: true);
                cts.SetResult(new ServiceResult<IEnumerable<Asset>>(assets,
                    error: null));
            });

            return await cts.Task;
        }

        /// <summary>
        /// Downloads the item with the given id to path and reports only true or false, with no
        /// error text on failure.
        /// </summary>
        public async Task<ServiceResult<bool>> DownloadFileAsync(string id, string path, CancellationToken cancellationToken)
        {
            var tracker = telemetryProvider.BeginRequestTracking(new ServiceTelemetryRequestProperties
            {
                ServiceType = ServiceType.Procore,
                BaseAddress = authorizationInfo.InstanceInfo.BaseUri,
                RequestUri = GetUrl(RequestPath.Version11, UriTemplate.DownloadUriTemplate),
                MethodName = "GetIssueAssetsAsync",
            });
            await ValidateAuthentication();
            var request = new RestRequest(RequestPath.Version11, UriTemplate.DownloadUriTemplate, Method.GET)
                .AddUrlSegment("id", id)
                .AddHeader("Accept-Encoding", "gzip");
            var cts = new TaskCompletionSource<ServiceResult<bool>>();
            AddAuthorization(request);
            // The target path and the cancellation token are passed to DownloadAsync, and the
            // callback decides the outcome from the response status alone.
            baseClient.DownloadAsync(request, response =>
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    tracker.StopAndPost(success: false);
                    cts.SetResult(new ServiceResult<bool>(false));
                    return;
                }

                tracker.StopAndPost(success: true);
                cts.SetResult(new ServiceResult<bool>(true));
            }, path, cancellationToken);
            return await cts.Task;
        }

        /// <summary>
        /// Runs three steps in order: a POST that returns an upload descriptor, the file upload
        /// itself, and a post to the upload status. The outcome comes from whichever step first
        /// completes the task.
        /// </summary>
        public async Task<ServiceResult<bool>> UploadModelAsync(string projectId, string fileName, string parentFolderId,
            bool checkIfItemExists, CancellationToken cancellationToken)
        {
            var tracker = telemetryProvider.BeginRequestTracking(new ServiceTelemetryRequestProperties
            {
                ServiceType = ServiceType.Procore,
                BaseAddress = authorizationInfo.InstanceInfo.BaseUri,
                RequestUri = GetUrl(RequestPath.Version10, UriTemplate.GetUploadIdUriTemplate),
                MethodName = "UploadModelAsync",
            });
            await ValidateAuthentication();
            // The body names the upload target, so projectId "7" gives "projects/7/sprout_uploads"
            // in the parent folder; fileName is not part of this request.
            var request = new RestRequest(RequestPath.Version10, UriTemplate.GetUploadIdUriTemplate, Method.POST)
                .AddJsonBody(new
                {
                    url = $"projects/{projectId}/sprout_uploads",
                    folder_id = parentFolderId
                });

            var cts = new TaskCompletionSource<ServiceResult<bool>>();

            AddAuthorization(request);
            baseClient.ExecuteAsync(request, async response =>
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    tracker.StopAndPost(success: false);
                    cts.SetResult(new ServiceResult<bool>(false));
                    return;
                }

                // The descriptor is passed to both UploadFile and PostToUploadStatus.
                ProcoreUploadResponse res = deserializer.Deserialize<ProcoreUploadResponse>(response);

                // The task completes with true as soon as the file upload reports success; an
                // upload that fails leaves the result to be set below.
                await UploadFile(res, fileName).ContinueWith((uploadTask) =>
                {
                    // A faulted or cancelled upload, or one that returns false, leaves the task
                    // pending for the later steps to settle.
                    if (uploadTask.Status == TaskStatus.RanToCompletion && uploadTask.Result)
                    {
                        tracker.StopAndPost(success: true);
                        // SetResult is used once here, so the TrySetResult calls that follow
                        // return false and the tracker is not posted a second time.
                        cts.SetResult(new ServiceResult<bool>(true));
                    }
                });

                // The upload status post runs only after the upload continuation has finished. A
                // non-empty error completes a still-pending task with false and carries that error.
                await PostToUploadStatus(res, checkIfItemExists).ContinueWith((task) =>
                {
                    // A null or empty error does nothing, leaving the task to the fallback below.
                    if (!task.Result.Error.IsNullOrEmpty())
                    {
                        if (cts.TrySetResult(new ServiceResult<bool>(false, task.Result.Error)))
                            tracker.StopAndPost(success: false);
                        // This return exits only the continuation, so the fallback below still
                        // runs, but its TrySetResult then returns false.
                        return;
                    }
                });

                // Ensures the task always completes: when neither success nor a status error has
                // set it, the result is false with no error text. The status post runs even after
                // a successful upload.
                if (cts.TrySetResult(new ServiceResult<bool>(false)))
                    tracker.StopAndPost(success: false);
            });

            return await cts.Task;
        }

        /// <summary>
        /// Requests authorization for the configured Procore domain, stores what comes back and
        /// reports whether the stored authorization is valid. It skips the authentication check and
        /// authorization header that the data calls use, and returns the task without awaiting it.
        /// </summary>
        public Task<ServiceResult<bool>> AuthenticateAsync()
        {
            // Null-conditional access is used because authorizationInfo or its InstanceInfo may
            // not exist before the first sign-in.
            var tracker = telemetryProvider.BeginRequestTracking(new ServiceTelemetryRequestProperties
            {
                ServiceType = ServiceType.Procore,
                BaseAddress = authorizationInfo?.InstanceInfo?.BaseUri,
                RequestUri = GetUrl(RequestPath.OAuth, UriTemplate.AuthorizeUriTemplate, true),
                MethodName = "AuthenticateAsync",
            });
            var request = new RestRequest(RequestPath.OAuth, UriTemplate.AuthorizeUriTemplate, Method.POST)
                .AddUrlSegment("domain", ApiCredentials.ProcoreDomain);

            var cts = new TaskCompletionSource<ServiceResult<bool>>();
            baseClient.ExecuteAsync(request, response =>
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    tracker.StopAndPost(success: false);
                    cts.SetResult(new ServiceResult<bool>(false, Resource.Procore_AuthenticateLoginFailedMessage));
                    return;
                }

                // A 200 response is parsed into a loose dictionary and passed to
                // UpdateAuthorization before validity is checked.
                UpdateAuthorization(deserializer.Deserialize<Dictionary<string, object>>(response));
                tracker.StopAndPost(success: true);
                // A 200 whose body leaves authorizationInfo null or invalid still gives false, but
                // with no error message.
                cts.SetResult(new ServiceResult<bool>(authorizationInfo != null && authorizationInfo.IsValid));
            });

            return cts.Task;
        }

        /// <summary>
        /// Requests a new token from the token endpoint for the same domain, following the same
        /// steps as AuthenticateAsync.
        /// </summary>
        public Task<ServiceResult<bool>> RefreshAccessTokenAsync()
        {
            var tracker = telemetryProvider.BeginRequestTracking(new ServiceTelemetryRequestProperties
            {
                ServiceType = ServiceType.Procore,
                BaseAddress = authorizationInfo?.InstanceInfo?.BaseUri,
                RequestUri = GetUrl(RequestPath.OAuth, UriTemplate.TokenUriTemplate),
                MethodName = "RefreshAccessTokenAsync",
            });

            var request = new RestRequest(RequestPath.OAuth, UriTemplate.TokenUriTemplate, Method.POST)
              .AddUrlSegment("domain", ApiCredentials.ProcoreDomain);

            var cts = new TaskCompletionSource<ServiceResult<bool>>();
            baseClient.ExecuteAsync(request, response =>
            {
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    tracker.StopAndPost(success: false);
                    cts.SetResult(new ServiceResult<bool>(false, Resource.Procore_AuthenticateLoginFailedMessage));
                    return;
                }

                // Replaces the stored authorization from this response; later data calls use the
                // refreshed state.
                UpdateAuthorization(deserializer.Deserialize<Dictionary<string, object>>(response));
                tracker.StopAndPost(success: true);
                // As with sign-in, success means a 200 response and a non-null, valid
                // authorization after the update.
                cts.SetResult(new ServiceResult<bool>(authorizationInfo != null &&
                    authorizationInfo.IsValid));
            });

            return cts.Task;
        }
    }
}
