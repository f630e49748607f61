/*
 * Downloads a batch of assets to local paths and lists the documents under a repository's project,
 * for a client split across partial files. The static constructor sets the shared relative
 * endpoints and logger once. DownloadAssets calls Download for each asset in turn, logging
 * failures and carrying on, and reports one combined outcome to telemetry. GetDocuments builds a
 * navigation path and hands it to GetDocumentsPrivate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Clients.Properties;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.BentleyWSG;
using Alrinor.Sprout.Telemetry;
using Newtonsoft.Json;
using NLog;
using RestSharp;
using RestSharp.Authenticators;

namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
    internal sealed partial class BentleyWSGClient : IBentleyWSGClient
    {
        static BentleyWSGClient()
        {
            DocumentEndPoint = new Uri("/Document", UriKind.Relative);
            ProjectsEndPoint = new Uri("/Project", UriKind.Relative);
            RepositoriesEndPoint = new Uri("/Repository", UriKind.Relative);
            Logger = LogManager.GetCurrentClassLogger();
        }

        public async Task<ServiceResult<bool>> DownloadAssets(
            IDictionary<Asset, string> assets,
            Func<string, bool> overwriteExistingFile,
            CancellationToken cancellationToken)
        {
            // Null or empty input returns at once, before the login check and before any telemetry
            // is started.
            if (assets == null || assets.Count == 0)
            {
                return new ServiceResult<bool>(false, false, null);
            }

            if (!IsLoggedIn)
            {
                return new ServiceResult<bool>(false, Resource.BentleyWSG_AuthenticateLoginMessage);
            }

            // Stays true only if every Download call returns without throwing; one failed asset
            // does not stop the remaining ones.
            bool success = true;
            ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew("BentleyWSG", "DownloadAssets");

            foreach (KeyValuePair<Asset, string> asset in assets)
            {
                try
                {
                    await Download(asset.Key.RepositoryId, asset.Key.Id, asset.Value, overwriteExistingFile, cancellationToken);
                }
                catch (Exception ex)
                {
                    success = false;
                    Logger.Error(ex);
                    Logger.Error("Failed to download asset {0}", asset.Key.Name);
                }
            }

            // Telemetry records the combined outcome, and the result's second argument is its
            // negation.
            tracker.StopAndPost(success);
            return new ServiceResult<bool>(success, !success, null);
        }

        public async Task<ServiceResult<IEnumerable<Asset>>> GetDocuments(
            string repositoryId,
            string projectId,
            CancellationToken cancellationToken)
        {
            if (!IsLoggedIn)
            {
                return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), Resource.BentleyWSG_AuthenticateLoginMessage);
            }

            try
            {
                // Relative Uris format as their original strings, so repositoryId "r1" and
                // projectId "p7" give "/Repository/r1/navigation/Document/p7".
                string query = string.Format(
                    "{0}/{1}{2}{3}/{4}",
                    new object[] { RepositoriesEndPoint, repositoryId, "/navigation", DocumentEndPoint, projectId });
                return new ServiceResult<IEnumerable<Asset>>(await GetDocumentsPrivate(repositoryId, query, cancellationToken), null);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Unlike the login case, this failure result carries no message, only the true
                // flag and an empty sequence.
                return new ServiceResult<IEnumerable<Asset>>(Enumerable.Empty<Asset>(), true, null);
            }
        }
    }
}
