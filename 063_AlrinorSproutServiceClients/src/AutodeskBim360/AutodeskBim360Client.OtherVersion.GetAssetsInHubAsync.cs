/*
 * Lists the account's hubs of one extension type as Resource assets, each referenced by the last
 * segment of its self link. Missing or unrenewable authorization yields an empty list, and the
 * full response then updates the hub cache.
 */
using System.Collections.Generic;
using Autodesk.Forge;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        public async System.Threading.Tasks.Task<IList<Asset>> GetAssetsInHubAsync()
        {
            IList<Asset> assets = new List<Asset>();

            if (authorizationInfo == null)
            {
                return assets;
            }

            // A refresh is tried only when the current authorization is invalid.
            if (!authorizationInfo.IsValid && !(await UpdateAuthorization()))
            {
                return assets;
            }

            var tracker = ServiceTelemetryTracker.StartNew(nameof(IAutodeskBim360Client), nameof(GetAssetsInHubAsync));

            var hubs = (dynamic)await hubsApi.Value.GetHubsAsync(null, new List<string> { "autodesk.fusion360" });

            // Success is posted once the call returns; if GetHubsAsync throws, nothing is posted.
            tracker.StopAndPost(true);

            foreach (KeyValuePair<string, object> item in new DynamicDictionaryItems(hubs.data))
            {
                dynamic hub = item.Value;

                // Hubs without a self href are neither listed nor given a Reference.
                if (string.IsNullOrEmpty(hub?.links?.self?.href))
                {
                    continue;
                }

                var url = hub.links.self.href;

                var asset = new Asset(
                    url,
                    hub.attributes?.name,
                    hub.attributes?.extension?.thumbnailHref,
                    AssetKind.Resource);

                this.SetAdditionalAssetProperties(hub, asset);

                // For example, "a/b/hub1" gives "hub1", while a trailing slash gives an empty
                // Reference.
                string[] fileIds = hub.links.self.href.Split('/');
                var fileId = fileIds[fileIds.Length - 1];

                asset.Reference = fileId;

                assets.Add(asset);
            }

            // The cache gets every hub, including skipped ones.
            UpdateHubCache(hubs);

            return assets;
        }
    }
}
