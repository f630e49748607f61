/*
 * Finds a folder item's id by display name, skipping entries that have no name or the excluded
 * extension type. Each match is wrapped in an Asset and its latest version is fetched; a missing
 * or differently named version ends the search with null, otherwise the id is returned, or empty
 * if nothing matched.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Forge;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json.Linq;
using RestSharp;

#endregion

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360;

internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
{
    public async Task<string> GetItemIdByFileName(string projectId, string folderId, string fileName)
    {
        string itemId = string.Empty;
        dynamic folderContents = await foldersApi.Value.GetFolderContentsAsync(projectId, folderId);

        foreach (KeyValuePair<string, dynamic> folderContentItem in new DynamicDictionaryItems(folderContents.data))
        {
            if (string.IsNullOrEmpty(folderContentItem.Value.attributes.displayName) ||
                folderContentItem.Value.attributes.extension.type.Contains("EXCLUDED_EXTENSION_TYPE"))
            {
                continue;
            }

            // For fileName "plan.rvt", display names "plan.rvt" and "plan" both match.
            if (string.Equals(folderContentItem.Value.attributes.displayName, fileName) ||
                string.Equals(folderContentItem.Value.attributes.displayName, Path.GetFileNameWithoutExtension(fileName)))
            {
                var asset = new Asset(
                    folderContentItem.Value.links.self.href,
                    folderContentItem.Value.attributes.displayName,
                    folderContentItem.Value.attributes.extension.type,
                    AssetKind.Item);
                asset.ProjectId = projectId;
                asset.FolderId = folderId;

                var mostRecentVersion = await GetItemMostRecentVersion(asset);
                // One failed check returns null for the whole lookup, even if later entries would
                // match.
                if (mostRecentVersion == null || !string.Equals(mostRecentVersion.Name, fileName))
                {
                    return null;
                }

                // The loop goes on after a match, so a later match overwrites this id.
                itemId = folderContentItem.Value.id;
            }
        }

        return itemId;
    }
}
