/*
 * Builds the list of project assets that an item belongs to. It resolves the hub, walks the hub's
 * named projects, keeps those the item maps to, and runs the top-folder lookup on each kept
 * project before returning them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Utility.Web;
using RestSharp;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        public async Task<IList<Asset>> GetStorageLocation(string accessToken, Item item)
        {
            List<Asset> assets = new List<Asset>();
            string hubId = await GetHubId(accessToken, item).ConfigureAwait(continueOnCapturedContext: false);
            // Projects with a null name are skipped before any per-project call.
            foreach (Asset item2 in (await GetProjectList(accessToken, item, hubId).ConfigureAwait(continueOnCapturedContext: false)).Where((Asset e) => e.ProjectName != null))
            {
                // Each project gets the hub id before it is mapped or returned.
                item2.HubId = hubId;
                // A null mapping drops the project, and the mapping's value itself is not kept.
                if (await MapItemWithProject(accessToken, item2, item).ConfigureAwait(continueOnCapturedContext: false) != null)
                {
                    await GetTopFolderItem(accessToken, item2).ConfigureAwait(continueOnCapturedContext: false);
                    assets.Add(item2);
                }
            }
            // Returns an empty list when no project maps to the item.
            return assets;
        }
    }
}
