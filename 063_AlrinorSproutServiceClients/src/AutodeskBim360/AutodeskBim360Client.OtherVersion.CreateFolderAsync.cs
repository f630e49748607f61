using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    /// <summary>
    /// Support of the REST API https://forge.autodesk.com/en/docs/data/v2/reference/http/projects-project_id-folders-POST/
    /// of the Autodesk Forge SDK https://github.com/autodesk-platform-services/forge-api-dotnet-client
    /// </summary>
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        /// <summary>
        /// Create a folder for the directory in the parent folder,
        /// upload the files of the directory into it and recursively create the subfolders.
        /// </summary>
        /// <param name="directoryInfo">The directory information to create the folder, subfolders and files.</param>
        /// <param name="projectId">The project Id.</param>
        /// <param name="folderId">The Id of the parent folder.</param>
        /// <param name="type">The type passed on to the creation of subfolders and the upload of files.</param>
        private async Task CreateFolderAsync(DirectoryInfo directoryInfo, string projectId, string folderId, string type)
        {
            // A null directory is skipped quietly, which also ends the recursion safely.
            if (directoryInfo == null)
            {
                return;
            }

            // A failure anywhere below, including inside a recursive call that does not catch it,
            // is logged here and not rethrown. Sibling directories handled by the caller still go
            // on.
            try
            {
                // The "1" in the relationship resources must match the id of the included entry.
                // The included entry is what carries the real parent, folderId.
                var folderRequestBody = new CreateFolder
                (
                    new JsonApiVersionJsonapi(JsonApiVersionJsonapi.VersionEnum._0),
                    new CreateFolderData
                    (
                            CreateFolderData.TypeEnum.Folders,
                            new CreateFolderDataAttributes(
                                directoryInfo.Name,
                                new BaseAttributesExtensionObjectWithoutSchemaLink(
                                type: "custom:Alrinor.Sprout.BIM360.Client.CreateFolderExtension",
                                version: "1.0",
                                extension: null
                            )),
                            new CreateFolderDataRelationships(
                                null,
                                new CreateFolderDataRelationshipsResources(new List<CreateFolderDataRelationshipsParentData>(){new CreateFolderDataRelationshipsParentData("1")})
                                )
                    ),
                    //The included expects to be a collection. "Relationship Resource Object(s)".
                    //"included":[{"...","data":{...}},..]
                    new List<CreateFolderIncluded>()
                    {
                        new CreateFolderIncluded(
                            CreateFolderIncluded.TypeEnum.Folders,
                            "1",
                            new CreateStorageDataAttributes(
                                directoryInfo.Name,
                                new BaseAttributesExtensionObject(
                                    "custom:Alrinor.Sprout.BIM360.Client.CreateStorageExtension",
                                    "1.0",
                                    new JsonApiLink(string.Empty),
                                    null)
                        ),
                        new CreateFolderDataRelationships(
                            new CreateFolderDataRelationshipsParent(
                                    new CreateFolderDataRelationshipsParentData(folderId)
                                )
                        ))
                    }
                );

                // The remote folder has to exist first, because its id becomes the target of the
                // uploads and the parent of every subfolder.
                dynamic createResponse = await foldersApi.Value.CreateFolderAsync(projectId, folderId, folderRequestBody);
                // Every step is null-conditional, so a response without the expected shape gives a
                // null id instead of throwing. The value is dynamic, so the empty check below is
                // resolved at run time.
                dynamic newFolderId = createResponse?.Data?.data?.attributes?.extension?.data["id"]?.Value;

                // Without a new folder id nothing is uploaded and no subdirectory is visited, so
                // this whole branch of the local tree is skipped without an error.
                if (!string.IsNullOrEmpty(newFolderId))
                {
                    // Upload all files of the directory.
                    foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles())
                    {
                        // Files are uploaded one at a time and in enumeration order. Each upload
                        // finishes before the next one starts.
                        await UploadFileAsync(fileInfo.FullName, projectId, newFolderId, type);
                    }

                    // Recursively generate folders.
                    foreach (DirectoryInfo subDirectory in directoryInfo.EnumerateDirectories())
                    {
                        // The subfolders are created under the new folder, so the remote tree
                        // follows the local nesting depth first.
                        await CreateFolderAsync(subDirectory, projectId, newFolderId, type);
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Error(err);
                // The directory name goes into a second entry so the logged exception can be
                // linked to the folder that failed.
                Logger.Error("Error at CreateFolderAsync with {0}.", directoryInfo.Name);
            }
        }
    }
}
