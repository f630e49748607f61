/*
 * Fetches the tip (latest) version of a BIM 360 item through the Forge Items API and turns it into
 * a new Asset. Authorization must exist, and is refreshed through UpdateAuthorization when it is
 * no longer valid. Any missing authorization, name, response field or self link yields null rather
 * than an exception. Location details are copied from the input asset, and version details are
 * added by ApplyVersionInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Telemetry;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    /// <summary>
    /// The implementation of <see cref="IAutodeskBim360Client" />.
    /// </summary>
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        /// <summary>
        /// Get item information.
        /// </summary>
        /// <param name="item">The item to retrieve information.</param>
        /// <returns>The asset information.</returns>
        public async Task<Asset> GetItemAsync(Asset item)
        {
            Asset result = null;
            // Callers must handle null, which is also returned when the item has no name.
            if (this.authorizationInfo == null || string.IsNullOrEmpty(item?.Name))
            {
                return result;
            }

            if (!this.authorizationInfo.IsValid && !await this.UpdateAuthorization())
            {
                return result;
            }

            // The item id is the last '/' segment, so "a/b/urn:x" gives "urn:x", and a name
            // without '/' is used whole.
            var urns = item.Name.Split('/');
            var itemId = urns[urns.Length - 1];

            var telemetry = ServiceTelemetryTracker.StartNew(Telemetry.Constants.ModuleName, @"GetItemAsync");
            var response = await this.itemsApi.Value.GetItemTipAsync((string)item.ProjectId, itemId);
            var record = response as DynamicJsonResponse;
            // Telemetry is posted as a success once the call returns, before the response shape is
            // checked.
            telemetry.StopAndPost(true);
            if (record == null || record.Dictionary == null)
            {
                return result;
            }

            object data;
            if (!record.Dictionary.TryGetValue("data", out data))
            {
                return result;
            }

            if (!(data is DynamicDictionary))
            {
                return result;
            }

            dynamic tip = data;
            if (string.IsNullOrEmpty(tip.links?.self?.href))
            {
                return result;
            }

            var displayName = tip.attributes?.displayName;
            var name = tip.attributes?.name;
            // A display name without a file extension is dropped, so "Plan" falls back to a name
            // such as "Plan.rvt".
            if (!string.IsNullOrEmpty(displayName))
            {
                if (!Path.HasExtension(displayName))
                {
                    displayName = null;
                }
            }

            result = new Asset(tip.links.self.href, !string.IsNullOrEmpty(displayName) ? displayName : name, tip.attributes?.extension?.type, AssetKind.Item);
            // Url, ProjectId and FolderId come from the input asset, not from the response.
            result.AdoptUrl(item.Url);
            result.ProjectId = (string)item.ProjectId;
            result.FolderId = item.FolderId;
            this.ApplyVersionInfo(tip, result);

            return result;
        }
    }
}
