/*
 * Looks up a project through the Forge data management API, builds an asset for its root folder,
 * and returns the file-kind assets that GetFolderContents yields for it. An empty list comes back
 * when input is missing, authorization cannot be refreshed, or no root folder is found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;

using FileAccess = System.IO.FileAccess;
using Task = System.Threading.Tasks.Task;
using FileStream = System.IO.FileStream;

using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Telemetry;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        #region Methods

        public async Task<IList<Asset>> ListProjectsAsync(Asset project)
        {
            var results = new List<Asset>();

            // Both ids are needed because GetProjectAsync takes hub id then project id; a null
            // project is caught by the ?. check.
            if (authorizationInfo is null || string.IsNullOrEmpty(project?.Id) || string.IsNullOrEmpty(project.HubId))
            {
                return results;
            }

            // UpdateAuthorization runs only when current authorization is invalid, and a failed
            // refresh returns the empty list.
            if (!authorizationInfo.IsValid && !await UpdateAuthorization())
            {
                return results;
            }

            var tracker = ServiceTelemetryTracker.StartNew("Autodesk.Forge", "DataManagementApi.GetProjectAsync");
            dynamic response = await projectsApi.Value.GetProjectAsync(project.HubId, project.Id);
            tracker.StopAndPost(true);

            if (response == null)
            {
                return results;
            }

            // Any missing level in this dynamic chain yields null, which the empty check treats
            // like no root folder.
            var rootFolderId = response.data?.relationships?.rootFolder?.data?.id;
            if (string.IsNullOrEmpty(rootFolderId))
            {
                return results;
            }

            var rootFolder = new Asset(rootFolderId, null, null, AssetKind.Folder)
            {
                HubId = project.HubId,
                ProjectId = project.ProjectId,
                FolderId = rootFolderId
            };

            // Subfolders from GetFolderContents are dropped; only File kinds are kept.
            results.AddRange((await GetFolderContents(rootFolder)).Where(i => i.Kind == AssetKind.File));

            return results;
        }

        #endregion
    }
}
