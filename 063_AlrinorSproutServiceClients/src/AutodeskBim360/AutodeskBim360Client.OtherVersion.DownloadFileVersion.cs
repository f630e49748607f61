/*
 * Downloads the stored content of one file version from BIM 360 to a local path. The call returns
 * silently on a missing or folder asset, an empty path, or missing authorization or versions API,
 * and refreshes authorization when it is invalid. For a file asset, it uses the first version that
 * GetItemVersions returns. It then fetches the version details, reads the storage link, and hands
 * it to Download with the path and overwrite callback. Failures are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Core;
using Autodesk.Forge.Model;
using NLog;
using RestSharp;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        private async Task DownloadFileVersion(Asset asset, string path, Func<string, bool> overwriteExistingFile)
        {
            // Folders and assets without an id have no downloadable content, so they are skipped
            // without logging.
            if (asset == null || string.IsNullOrEmpty(asset.Id) || asset.IsFolder)
                return;
            if (string.IsNullOrEmpty(path))
                return;
            if (this.authorizationInfo == null || this.versionsApi == null)
                return;

            try
            {
                // needsUpdate first means the authorization is invalid, then that the refresh
                // failed; a valid authorization never calls UpdateAuthorization.
                bool needsUpdate = !this.authorizationInfo.IsValid;
                if (needsUpdate)
                    needsUpdate = !await UpdateAuthorization();
                if (needsUpdate)
                    return;

                Asset versionAsset = asset;
                // Non-file assets are used as the version itself.
                if (asset.Kind == AssetKind.File)
                {
                    IList<Asset> assets = await GetItemVersions(asset);
                    versionAsset = assets.FirstOrDefault();
                    if (versionAsset == null)
                    {
                        Logger.Error("No version information available for {0}", asset.Path);
                        return;
                    }
                }

                // The version id is the last path segment, URL-encoded: "proj/item/v:1" gives
                // "v:1", sent as "v%3a1".
                string[] parts = versionAsset.Path.Split('/');
                string versionId = HttpUtility.UrlEncode(parts[parts.Length - 1]);
                string itemId = versionAsset.ItemId;

                dynamic versionDetails = null;
                // The loop runs at most once: an exception or a null result ends the call.
                while (versionDetails == null)
                {
                    try
                    {
                        versionDetails = await this.versionsApi.Value.GetVersionAsync(itemId, versionId);
                        if (versionDetails == null)
                        {
                            Logger.Error("No version details available for {0}", versionAsset.Path);
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e);
                        Logger.Error("Error in DownloadFileVersion", versionAsset.Path, path);
                        return;
                    }
                }

                // The null-conditional chain yields null when any level of the dynamic response is
                // absent.
                string downloadUrl = versionDetails.data?.relationships?.storage?.meta?.link?.href;
                if (string.IsNullOrEmpty(downloadUrl))
                {
                    Logger.Info("Succesful DownloadFileVersion ", asset.Path, path);
                    return;
                }

                await Download(path, downloadUrl, overwriteExistingFile);
            }
            catch (Exception exception)
            {
                // This also catches failures from authorization, the version lookup and Download.
                Logger.Error(exception);
                Logger.Error("Error in DownloadFileVersion", asset.Path, path);
            }
        }
    }
}
