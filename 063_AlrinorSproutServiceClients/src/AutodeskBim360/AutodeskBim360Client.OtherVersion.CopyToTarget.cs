/*
 * Uploads a local directory into a target folder asset and records the operation with a telemetry
 * tracker. A directory with several files or any subdirectory goes to UploadFolder; otherwise its
 * lone file, if any, goes to UploadItem with replacement enabled.
 */
using Alrinor.Sprout.Core.Network;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Service.Contracts.Authentication;
using Alrinor.Sprout.Service.Contracts.Authorization;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        public async Task CopyToTarget(string path, Asset targetAsset)
        {
            ServiceTelemetryTracker tracker = null;
            var client = this;
            // A missing or nonexistent path returns silently before any telemetry starts.
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return;
            }

            // Only a folder asset with an Id is accepted as a target.
            if (targetAsset.AssetKind != AssetKind.Folder || string.IsNullOrEmpty(targetAsset.Id))
            {
                return;
            }

            tracker = ServiceTelemetryTracker.StartNew(@"Autodesk\BIM360", @"UploadStructure");
            // The middle part depends on whether the target Id contains the marker text.
            var rootFolderName = string.Concat(
                "UploadNamePrefix",
                targetAsset.Id.IndexOf("IdMarker", StringComparison.InvariantCulture) >= 0 ? "MarkedPart" : "UnmarkedPart",
                "UploadNameSuffix");

            var directoryInfo = new DirectoryInfo(path);
            // An empty directory takes the else branch, uploads nothing, yet still posts success.
            if (directoryInfo.EnumerateFiles().Count() > 1 || directoryInfo.EnumerateDirectories().Any())
            {
                await client.UploadFolder(directoryInfo, targetAsset.ProjectId, targetAsset.FolderId, rootFolderName);
            }
            else
            {
                foreach (var file in directoryInfo.EnumerateFiles())
                {
                    await client.UploadItem(file.FullName, targetAsset.ProjectId, targetAsset.FolderId, rootFolderName, replaceExistingItemIfExists: true);
                }
            }

            // Reached only when every awaited upload finished without throwing.
            tracker.StopAndPost(success: true);
            tracker = null;
        }
    }
}
