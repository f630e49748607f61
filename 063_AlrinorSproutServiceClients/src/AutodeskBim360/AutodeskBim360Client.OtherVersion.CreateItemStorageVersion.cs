/*
 * Builds JSON:API request bodies from the Autodesk Forge SDK models and posts them to create
 * storage objects, items and versions inside a project folder. CreateStorageAsync posts through
 * projectsApi and returns the raw response. CreateItemAsync and CreateVersionAsync take a
 * storageId that refers to an object of type Objects, which is the kind of resource
 * CreateStorageAsync creates. Both attach it as the storage relationship of a version. The APIs
 * are reached through their Value property at each call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Forge.Client;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Autodesk.Forge.Model;
using Microsoft.CSharp.RuntimeBinder;
using NLog;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        /// <summary>
        /// Extension version sent in both the item and version extension objects, while storage
        /// requests send empty strings instead.
        /// </summary>
        private const string ExtensionVersion = "<extension version>";

        /// <summary>
        /// Creates the item and its first version in one request. The tip relationship names
        /// version id 1, which is the id of the single included version, so the two must stay
        /// equal. The type argument becomes the extension type with a prefix, so type X gives
        /// items:X for the item and versions:X for the version.
        /// </summary>
        public async Task CreateItemAsync(string projectId, string folderId, string fileName, string storageId, string type)
        {
            var body = new CreateItem(new JsonApiVersionJsonapi(JsonApiVersionJsonapi.VersionEnum._0),
                new CreateItemData(CreateItemData.TypeEnum.Items,
                    new CreateItemDataAttributes(fileName, new BaseAttributesExtensionObject(@"items:" + type, ExtensionVersion, new JsonApiLink(string.Empty)))
                    , new CreateItemDataRelationships(new CreateItemDataRelationshipsTip
                    (new CreateItemDataRelationshipsTipData(CreateItemDataRelationshipsTipData.TypeEnum.Versions,
                        CreateItemDataRelationshipsTipData.IdEnum._1))
                    , new CreateStorageDataRelationshipsTarget(new StorageRelationshipsTargetData(StorageRelationshipsTargetData.TypeEnum.Folders, folderId))))
                    , new List<CreateItemIncluded> {
                        new CreateItemIncluded(CreateItemIncluded.TypeEnum.Versions,CreateItemIncluded.IdEnum._1,
                            new CreateStorageDataAttributes(fileName, new BaseAttributesExtensionObject(@"versions:" + type, ExtensionVersion, new JsonApiLink(string.Empty)))
                            ,new CreateItemRelationships(new CreateItemRelationshipsStorage(new CreateItemRelationshipsStorageData(
                                CreateItemRelationshipsStorageData.TypeEnum.Objects, storageId))))}
            );
            // Items go through itemsApi, whereas storage and versions go through projectsApi. The
            // response is discarded.
            await itemsApi.Value.PostItemAsync(projectId, body);
        }
        /// <summary>
        /// Builds a storage object in the folder with empty extension fields and returns the
        /// PostStorageAsync response as object, so callers must read the storage id from it
        /// themselves.
        /// </summary>
        public async Task<object> CreateStorageAsync(string projectId, string folderId, string fileName)
        {
            var body = new CreateStorage(new JsonApiVersionJsonapi(JsonApiVersionJsonapi.VersionEnum._0),
                new CreateStorageData(CreateStorageData.TypeEnum.Objects,
                    new CreateStorageDataAttributes(fileName, new BaseAttributesExtensionObject(
                        string.Empty, string.Empty, new JsonApiLink(string.Empty))),
                    new CreateStorageDataRelationships(
                        new CreateStorageDataRelationshipsTarget(new StorageRelationshipsTargetData(
                            StorageRelationshipsTargetData.TypeEnum.Folders, folderId))
                    )
                ));

            var result = await projectsApi.Value.PostStorageAsync(projectId, body);
            return result;
        }
        /// <summary>
        /// Adds a version to an existing item by pointing its item relationship at itemId and its
        /// storage relationship at storageId. The extension type gets the same versions: prefix as
        /// in CreateItemAsync.
        /// </summary>
        public async Task CreateVersionAsync(string projectId, string itemId, string fileName, string storageId, string type)
        {
            var body = new CreateVersion(new JsonApiVersionJsonapi(JsonApiVersionJsonapi.VersionEnum._0),
                new CreateVersionData(CreateVersionData.TypeEnum.Versions,
                    new CreateStorageDataAttributes(fileName, new BaseAttributesExtensionObject(@"versions:" + type, ExtensionVersion, new JsonApiLink(string.Empty)))
                    ,
                    new CreateVersionDataRelationships(
                        new CreateVersionDataRelationshipsItem(new CreateVersionDataRelationshipsItemData(
                            CreateVersionDataRelationshipsItemData.TypeEnum.Items, itemId)),
                        new CreateItemRelationshipsStorage(new CreateItemRelationshipsStorageData
                            (CreateItemRelationshipsStorageData.TypeEnum.Objects, storageId))
                    )
                )
            );

            // The response is discarded, so callers get no id for the new version.
            await projectsApi.Value.PostVersionAsync(projectId, body);
        }
    }
}
