/*
 * Loads a repository's project list and turns service responses into Asset values wrapped in
 * ServiceResult. AuthenticateAsync checks IsLoggedIn, builds the projects URL and hands the fetch
 * to GetProjectsPrivate. OnRepositoriesResponse takes an HTTP response, posts the telemetry
 * outcome and completes the caller's TaskCompletionSource with a repository list or an empty
 * result. Two static helpers map a result instance to a project asset and read an asset's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using NLog;
using RestSharp;
using Asset = Alrinor.Sprout.Service.Contracts.BentleyWSG.Asset;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
    internal sealed partial class BentleyWSGClient : IBentleyWSGClient
    {
        #region Private Methods
        /// <summary>
        /// Success is true only when GetProjectsPrivate returns non-null; any exception is logged
        /// and becomes an empty, unsuccessful result instead of propagating.
        /// </summary>
        private async Task<ServiceResult<IEnumerable<Asset>>> AuthenticateAsync(string repositoryId, CancellationToken cancellationToken)
        {
            if (!IsLoggedIn)
            {
                return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), Resource.BentleyWSG_AuthenticateLoginMessage);
            }

            try
            {
                // The third placeholder is always an empty string, so repository "r1" gives
                // RepositoriesEndPoint + "/r1" + ProjectsEndPoint.
                string url = string.Format("{0}/{1}{2}{3}", RepositoriesEndPoint, repositoryId, "", ProjectsEndPoint);
                IEnumerable<Asset> projects = await GetProjectsPrivate(repositoryId, url, cancellationToken);
                return new ServiceResult<IEnumerable<Asset>>(projects, projects != null, null);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), false, null);
            }
        }

        /// <summary>
        /// Each path calls StopAndPost and then SetResult exactly once, so the awaiting task
        /// completes on success and on failure.
        /// </summary>
        private void OnRepositoriesResponse(IRestResponse response, ServiceTelemetryTracker tracker, TaskCompletionSource<ServiceResult<IEnumerable<Asset>>> cts)
        {
            if (response.StatusCode == HttpStatusCode.OK)
            {
                // Each instance id serves as both the repository id and the asset id, and the
                // whole instance is kept with the asset.
                IEnumerable<Asset> list = from instance in this.deserializer.Deserialize<BentleyWSGInstanceObjectResultList>(response).Instances
                                          select new Asset(instance.InstanceId, instance.InstanceId, instance.Properties["Name"], AssetKind.Repository, instance);
                tracker.StopAndPost(true);
                cts.SetResult(new ServiceResult<IEnumerable<Asset>>(list, null));
                return;
            }

            // Any status other than OK, including other 2xx codes, is treated as a failed login.
            tracker.StopAndPost(false);
            BentleyWSGClient.Logger.Warn(string.Format(Resource.BentleyWSG_AuthenticateInvalidResponse, response.ResponseUri, response.StatusCode));
            cts.SetResult(new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), Resource.BentleyWSG_AuthenticateLoginMessage));
        }

        private static Asset ToProjectAsset(string repositoryId, BentleyWSGInstanceObjectResult instance)
        {
            // A project keeps only the instance's property dictionary, and its parent repository
            // id comes from the caller.
            return new Asset(repositoryId, instance.InstanceId, instance.Properties["Name"], AssetKind.Project, instance.Properties);
        }

        private static string GetAssetName(Asset asset)
        {
            return asset.Name;
        }
        #endregion
    }
}
