/*
 * Wraps a REST service of projects, folders and documents behind IBricsys247Client, with logon and
 * logoff, download and upload each forwarded to a matching helper. The four listing methods differ
 * only in the resource path they hand to GetItems. GetProjects needs no id, GetFolders takes a
 * project id, and GetSubFolders and GetDocuments take a folder id, so a caller descends from
 * project to folder to subfolders or contents. CreateItem and ToFolderType turn raw metadata into
 * Asset and FolderType values.
 */
namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
    using Contracts.Bricsys247;
    using NLog;
    using RestSharp;
    using RestSharp.Authenticators;
    using JsonDeserializer = RestSharp.Serialization.Json.JsonSerializer;
    using SevenZip;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;

    internal sealed partial class Bricsys247Client : IBricsys247Client
    {
        private static readonly Uri ApiBaseUri;
        private static readonly Logger Logger;

        /// <summary>
        /// Created once per client and reused for every response rather than built per call.
        /// </summary>
        private readonly JsonDeserializer deserializer;
        private readonly RestClient restClient;

        public Bricsys247Client()
        {
            // Every instance targets the same static ApiBaseUri, and the listing paths below are
            // relative to it.
            restClient = new RestClient(ApiBaseUri);
            deserializer = new JsonDeserializer();
        }

        public async Task Download(Dictionary<Asset, string> assets, CancellationToken cancellationToken, Func<string, bool> overwriteExistingFile)
        {
            // The overwriteExistingFile callback is passed through unchanged, so the decision to
            // replace a file stays with the caller.
            await DownloadDocuments(assets, cancellationToken, overwriteExistingFile);
        }

        public async Task<List<Asset>> GetDocuments(string folderId, CancellationToken cancellationToken)
        {
            return await GetItems($"folders/{folderId}/contents", cancellationToken);
        }

        public async Task<List<Asset>> GetFolders(string projectId, CancellationToken cancellationToken)
        {
            return await GetItems($"projects/{projectId}/folders", cancellationToken);
        }

        public async Task<List<Asset>> GetProjects(CancellationToken cancellationToken)
        {
            return await GetItems("projects", cancellationToken);
        }

        public async Task<List<Asset>> GetSubFolders(string folderId, CancellationToken cancellationToken)
        {
            return await GetItems($"folders/{folderId}/folders", cancellationToken);
        }

        public async Task<bool> TryLogoff()
        {
            // Returns Logoff's bool as is, leaving the caller to test whether logoff succeeded.
            return await Logoff();
        }

        public async Task<bool> TryLogon(string user, string password)
        {
            return await Logon(user, password);
        }

        public async Task Upload(string path, Asset asset, CancellationToken cancellationToken)
        {
            await UploadDocument(path, asset, cancellationToken);
        }

        /// <summary>
        /// Reads the id and name entries of the dynamic metadata and formats them with the
        /// invariant culture. The whole metadata object is also stored on the Asset.
        /// </summary>
        private static Asset CreateItem(dynamic metadata, ItemType itemType)
        {
            return new Asset(metadata["id"].ToString(CultureInfo.InvariantCulture), metadata["name"].ToString(CultureInfo.InvariantCulture), itemType, metadata);
        }

        private static FolderType ToFolderType(object value)
        {
            // The value must be a string. Upper-casing first makes the match case-insensitive, so
            // "Scan Control" becomes "SCAN CONTROL" and maps to SCAN_CONTROL.
            switch (((string)value).ToUpperInvariant())
            {
                case "REFERENCES": return FolderType.REFERENCES;
                case "DRAWINGS": return FolderType.DRAWINGS;
                case "PHOTOS": return FolderType.PHOTOS;
                case "EXPORTS": return FolderType.EXPORTS;
                case "SAVED VIEWS": return FolderType.SAVED_VIEWS;
                case "SCRIPTS": return FolderType.SCRIPTS;
                // The service label ROOT maps to PROJECT_ROOT, not to a member of the same name.
                case "ROOT": return FolderType.PROJECT_ROOT;
                case "MODELS": return FolderType.MODELS;
                case "ARCHIVE": return FolderType.ARCHIVE;
                case "LAYOUTS": return FolderType.LAYOUTS;
                case "SCENE-IDCATEGORIES": return FolderType.SCENE_IDCATEGORIES;
                case "SCAN CONTROL": return FolderType.SCAN_CONTROL;
                case "SCAN REGISTRATION": return FolderType.SCAN_REGISTRATION;
                // Any label not listed yields the enum's zero value instead of throwing.
                default: return 0;
            }
        }
    }
}
