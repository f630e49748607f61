/*
 * Lists the immediate contents of a BIM 360 project folder as contract assets, after making sure
 * authorization is usable. Each returned entry that has the needed fields becomes one asset,
 * marked as a folder or a document. Callers can walk down the tree by passing a returned folder
 * back in.
 */
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Autodesk.Forge.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContractAsset = Alrinor.Sprout.Service.Contracts.AutodeskBim360.Asset;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        public async Task<IList<ContractAsset>> ListFoldersAsync(ContractAsset folder)
        {
            List<ContractAsset> assets = new List<ContractAsset>();
            // Missing authorization state, a null folder, or an empty project id or path all yield
            // the empty list rather than an error.
            if (this.authorizationInfo != null && !string.IsNullOrEmpty(folder?.ProjectId) && !string.IsNullOrEmpty(folder.RelativePath))
            {
                // Expired authorization is refreshed once; if that refresh fails, the call returns
                // no results.
                if (!this.authorizationInfo.IsValid && !await this.UpdateAuthorization())
                {
                    return assets;
                }

                ServiceTelemetryTracker tracker = ServiceTelemetryTracker.StartNew("Autodesk BIM360", "ListFolders");
                dynamic contents = await this.foldersApi.Value.GetFolderContentsAsync(folder.ProjectId, folder.RelativePath, null, null, null, null, null);
                // Reached only when the request completes without throwing, so success is always
                // posted as true.
                tracker.StopAndPost(true);

                foreach (KeyValuePair<string, dynamic> entry in new DynamicDictionaryItems(contents.data))
                {
                    // Entries lacking either value are skipped, since both feed the asset
                    // constructor below.
                    if (string.IsNullOrEmpty(entry.Value.lastModifiedTime?.attributes?.createTime) || string.IsNullOrEmpty(entry.Value.storage?.timeStamps?.lastModified))
                    {
                        continue;
                    }

                    // A value containing "Contents" marks a folder; any other value marks a
                    // document.
                    AssetKind kind = entry.Value.storage.timeStamps.lastModified.Contains("Contents") ? AssetKind.Folder : AssetKind.Document;
                    ContractAsset asset = new ContractAsset(entry.Value.lastModifiedTime.attributes.createTime, entry.Value.storage.id, entry.Value.storage.timeStamps.lastModified, kind);
                    asset.AssetKind = kind;
                    asset.ProjectId = folder.ProjectId;
                    // Folders carry their own id as the path so they can be listed next; documents
                    // keep the parent's path.
                    asset.RelativePath = kind != AssetKind.Folder ? folder.RelativePath : entry.Value.storage.id;
                    AddAssetFromTimestamp(entry.Value, asset);
                    assets.Add(asset);
                }
            }
            return assets;
        }
    }
}
