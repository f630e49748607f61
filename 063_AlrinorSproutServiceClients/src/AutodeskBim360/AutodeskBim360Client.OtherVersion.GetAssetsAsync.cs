/*
 * Lists the versions of a BIM 360 item as assets. It first checks the authorization and the item's
 * id and project id, and returns an empty list if any check fails. It then fetches the item's
 * versions through the items API and turns each version that has a storage id into a version
 * asset. Each asset carries the parent item's hub, project and folder ids. The raw response is
 * handed to ProcessVersionsResponse after all assets are built.
 */
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using SystemTask = System.Threading.Tasks.Task;

// ReSharper disable PossibleNullReferenceException
namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        public async Task<IList<Asset>> GetAssetsAsync(Asset item)
        {
            var assets = new List<Asset>();

            if (authorizationInfo == null)
                return assets;

            if (string.IsNullOrEmpty(item?.Id))
                return assets;

            if (string.IsNullOrEmpty(item.ProjectId))
                return assets;

            // An invalid authorization gets one refresh attempt, and the method continues only if
            // that refresh reports success.
            var authorizationFailed = !authorizationInfo.IsValid;
            if (authorizationFailed)
                authorizationFailed = !await UpdateAuthorization();

            if (authorizationFailed)
                return assets;

            // only the last segment of the id is the item id
            var arr = item.Id.Split('/');
            // For example, an id "a/b/c" gives "c", and an id without '/' is used whole.
            var itemId = arr[arr.Length - 1];

            var telemetryTracker = ServiceTelemetryTracker.StartNew("BIM360GET-Metadata", "BIM md Get");
            dynamic versions = await itemsApi.Value.GetItemVersionsAsync(item.ProjectId, itemId);
            // This line is reached only when the call returns, so the timing is posted as a
            // success.
            telemetryTracker.StopAndPost(true);

            foreach (KeyValuePair<string, dynamic> version in new DynamicDictionaryItems(versions.data))
            {
                // Versions without a storage id are skipped, so the result can be shorter than
                // versions.data.
                if (string.IsNullOrEmpty(version.Value?.relationships?.storage?.id))
                    continue;

                var modelVersion = new Asset(
                    version.Value.relationships.storage.id,
                    version.Value.attributes?.name,
                    version.Value.attributes?.extension?.version,
                    AssetKind.Version)
                {
                    HubId = item.HubId,
                    ProjectId = item.ProjectId,
                    FolderId = item.FolderId
                };
                ApplyVersionAttributes(version.Value, modelVersion);
                assets.Add(modelVersion);
            }

            // This runs even when no version produced an asset.
            ProcessVersionsResponse(versions);

            return assets;
        }
    }
}
