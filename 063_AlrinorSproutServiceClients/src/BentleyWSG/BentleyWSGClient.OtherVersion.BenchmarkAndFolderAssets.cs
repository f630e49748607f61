/*
 * Wraps callback-style REST sends in tasks: each method builds a request path, sends it, and
 * routes both the success and failure callbacks into one local handler that completes a
 * TaskCompletionSource based on the status code. Folder listings map each returned instance to an
 * Asset. The benchmark check lists a folder, uploads a file, then reads the uploaded asset back by
 * its Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using NLog;
using RestSharp;
using RestSharp.Authenticators;
using SimpleJson;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
	internal sealed partial class BentleyWSGClient : IBentleyWSGClient
	{
		/// <summary>
		/// Returns true only when the upload yields an asset and fetching that asset back by its Id
		/// also yields one.
		/// </summary>
		public async Task<bool> BenchmarkTestPortRWConnectionAsync(
			string filePath, string repositoryId, string parentFolderId, CancellationToken cancellationToken)
		{
			var assets = await BenchmarkGetFolderAssetsAsync(repositoryId, parentFolderId, false, cancellationToken);
			var upLoadAsset =
				await BenchmarkUploadAssetAsync(filePath, repositoryId, parentFolderId, cancellationToken);
			// Stops before the download when the upload returned null, because the download needs
			// the uploaded asset's Id.
			if (upLoadAsset == null)
				return false;
			var downLoadAsset = await BenchmarkGetAssetAsync(repositoryId, upLoadAsset.Id, cancellationToken);

			return upLoadAsset != null && downLoadAsset != null;
		}

		public Task<IEnumerable<Asset>> BenchmarkGetFolderAssetsAsync(
			string repositoryId, string parentFolderId, bool includeType, CancellationToken cancellationToken)
		{
			var tracker = new ServiceTelemetryTracker(Constants.ModuleName, $"{nameof(BenchmarkGetFolderAssetsAsync)}")
				.Start();

			var cts = new TaskCompletionSource<IEnumerable<Asset>>();
			var request = $"{repositoryId}/Folder/{parentFolderId}/CustomProperty";
			if (includeType)
				request = $"{request}?$expand=type";

			// The order clause is joined with & after $expand, or starts the query with ?
			// otherwise; for example, with includeType false and folder f1 the path is
			// repo/Folder/f1/CustomProperty?$orderby=DisplayLabel+asc.
			request = includeType
				? $"{request}&$orderby=DisplayLabel+asc"
				: $"{request}?$orderby=DisplayLabel+asc";

			var restRequest = new SBRestRequest(request, Method.GET);

			// Both callbacks go to the same handler, so the task also completes on failure; any
			// non-OK status resolves to an empty sequence.
			SSRestClient.Send(restRequest)
				.onSuccess(HandleResponse)
				.onFail(HandleResponse)
				.onFinally(tracker.StopAndPost);

			return cts.Task;

			void HandleResponse(IRestResponse r)
			{
				switch (r.StatusCode)
				{
					case HttpStatusCode.OK:
						var instanceObjectResults = deserializer
							.Deserialize<BentleyWSGInstanceObjectResultList>(r)
							.Instances;

						// Select is deferred, so the Asset objects are built only when the caller
						// enumerates the result.
						var assets = instanceObjectResults.Select(p => new Asset(repositoryId, p.InstanceId,
							p.Properties["Name"], AssetKind.Folder, p.Properties));
						cts.SetResult(assets);
						break;

					default:
						cts.SetResult(Enumerable.Empty<Asset>());
						break;
				}
			}
		}

		public Task<ServiceResult<IAuthenticator>> AuthenticateCWSLogin(
			string username, string password, string domainCredential = SAMLUnknownDomain)
		{
			var tracker = new ServiceTelemetryTracker(Constants.ModuleName, $"{nameof(AuthenticateCWSLogin)}")
				.Start();

			var cts = new TaskCompletionSource<ServiceResult<IAuthenticator>>();
			IAuthenticator pwAuthenticator = null;

			FetchWSGAuthToken(ADFSEndPoint, username, password)
				.onSuccess(HandleResponse)
				.onFail(HandleResponse);

			return cts.Task;

			void HandleResponse(IRestResponse response)
			{
				switch (response.StatusCode)
				{
					case HttpStatusCode.OK:
						try
						{
							// Reads one property of the response JSON as the token, then
							// Base64-encodes its UTF-8 bytes for the authenticator.
							var token = ((JsonObject)SimpleJson.SimpleJson.DeserializeObject(response.Content))[""]
								.ToString();
							var encodedToken = Convert.ToBase64String(Encoding.UTF8.GetBytes(token));

							pwAuthenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(encodedToken, "");
							// The encoded token is stored on the instance field as well as
							// returned in the result.
							samlAuthTokenHeader = encodedToken;

							cts.SetResult(new ServiceResult<IAuthenticator>(pwAuthenticator, null));
						}
						catch (Exception ex)
						{
							Logger.Error(ex);
							// A body that cannot be parsed is logged and reported through the
							// result object, so the task does not fault.
							cts.SetResult(new ServiceResult<IAuthenticator>(null, true, null));
						}
						break;

					default:
						tracker.StopAndPost(false);
						cts.SetResult(new ServiceResult<IAuthenticator>(null,
							Resource.BentleyWSG_AuthenticateLoginMessage));
						break;
				}
			}
		}

		public Task<IEnumerable<Asset>> GetFolderAssetsAsync(
			string repositoryId, string parentFolderId, CancellationToken cancellationToken)
		{
			var tracker = new ServiceTelemetryTracker(Constants.ModuleName, $"{nameof(GetFolderAssetsAsync)}")
				.Start();

			var cts = new TaskCompletionSource<IEnumerable<Asset>>();
			// Requests the child folders of parentFolderId, expands the related targets' types,
			// and orders the results by Type and then Name.
			var request = new SBRestRequest($"{repositoryId}/Folder?$filter=ParentFolder+eq+'{parentFolderId}'&$expand=RelationshipInstances+(+TargetObject.Type+)+&$orderBy=Type+asc&$orderBy=Name+asc", Method.GET);

			SSRestClient.Send(request)
				.onSuccess(HandleResponse)
				.onFail(HandleResponse);

			return cts.Task;

			void HandleResponse(IRestResponse r)
			{
				switch (r.StatusCode)
				{
					case HttpStatusCode.OK:
						var instanceObjectResults = deserializer.Deserialize<BentleyWSGInstanceObjectResultList>(r)
							.Instances;

						// Entries here are named from FileName and marked as files, unlike the
						// benchmark listing, which uses Name and marks them as folders.
						var assets = instanceObjectResults.Select(p => new Asset(repositoryId, p.InstanceId,
							p.Properties["FileName"], AssetKind.File, p.Properties));

						tracker.StopAndPost(true);
						cts.SetResult(assets);
						break;
					default:
						tracker.StopAndPost(false);
						Logger.Warn($"GetFolderAssetsAsync failed: {r.ResponseUri} {r.StatusCode}");
						// Failure resolves to null rather than to an empty sequence, so callers
						// must null-check the result.
						cts.SetResult(null);
						break;
				}
			}
		}
	}
}
