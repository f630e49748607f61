/*
 * Reads the hub, project, folder and item hierarchy from the Forge data management API and turns
 * each dynamic JSON entry into an Asset, and downloads stored objects into the storage project
 * directory, decompressing them if needed. The listing calls chain: a hub's Id feeds
 * ListHubProjects, a project with HubId and Id feeds ListHubProjectFolders, and each folder
 * returned there carries its project as Parent, which ListFolderContents uses for its requests.
 * All members rely on the shared authorizationInfo, refreshed through UpdateAuthorization when it
 * is missing or, in ListHubProjects, invalid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Service.Contracts.Common.Responses;
using Alrinor.Sprout.Service.Storage.Persistence;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Service.Clients.Common;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        public async Task<IList<Asset>> ListHubs()
        {
            using (var tracker = ServiceTelemetryTracker.StartNew(nameof(AutodeskBim360Client), nameof(this.ListHubs)))
            {
                // The loop body runs once: Lock refreshes authorization when none is held, and
                // otherwise only waits BracketDelaySeconds before listing.
                var bracket = false;

                while (!bracket)
                {
                    await this.Lock();

                    bracket = true;
                }

                var result = new List<Asset>();

                // Without authorization the method returns an empty list instead of calling the
                // API.
                if (this.authorizationInfo is AuthorizationInfo)
                {
                    dynamic hubs = await this.hubsApi.Value.GetHubsAsync();

                    foreach (KeyValuePair<string, dynamic> asset in hubs.data)
                    {
                        // Hubs whose extension type differs from HubExtensionType, ignoring case,
                        // are left out of the result.
                        if (!string.Equals((string)asset.Value.attributes.extension.type, HubExtensionType, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        // The hub's sharedProjectsCount from the extension data is passed to the
                        // Asset along with its name, key and id.
                        Asset item = new Asset(asset.Value.attributes.name, asset.Key, asset.Value.id, asset.Value.attributes.extension.data.sharedProjectsCount, AssetKind.Hub);

                        await this.UpdateAccess(item);

                        result.Add(item);
                    }
                }

                return result;
            }
        }

        public async Task<IList<Asset>> ListHubProjects(Asset hub)
        {
            var result = new List<Asset>();

            // A missing hub or an empty HubId yields an empty list, although the request below is
            // made with hub.Id.
            if (this.authorizationInfo == null || string.IsNullOrEmpty(hub?.HubId))
            {
                return result;
            }

            var unauthorized = !this.authorizationInfo.IsValid;

            if (unauthorized)
            {
                // An invalid token gets one refresh attempt; if it fails, the method returns an
                // empty list.
                unauthorized = !await this.UpdateAuthorization();
            }

            if (unauthorized)
            {
                return result;
            }

            var tracker = ServiceTelemetryTracker.StartNew(nameof(AutodeskBim360Client), nameof(this.ListHubProjects));
            dynamic projects = await this.projectsApi.Value.GetHubProjectsAsync(hub.Id);

            // This tracker is posted as successful once the request returns and is never disposed,
            // so the loop below is not timed.
            tracker.StopAndPost(true);

            foreach (KeyValuePair<string, dynamic> asset in new DynamicDictionaryItems(projects.data))
            {
                // Projects without a self link are skipped, because both the Asset and ProjectId
                // are built from that link.
                if (string.IsNullOrEmpty(asset.Value?.links?.self?.href))
                {
                    continue;
                }

                Asset item = new Asset(asset.Value.links.self.href, asset.Value.attributes?.name, asset.Value.attributes?.extension?.type, AssetKind.Project);

                item.HubId = hub.Id;

                this.UpdateAccess(asset.Value, item);

                // ProjectId is the last path segment of the self link, for example "b.42" from
                // ".../projects/b.42".
                string[] parts = asset.Value.links.self.href.Split('/');

                item.ProjectId = parts[parts.Length - 1];

                result.Add(item);
            }

            // The raw response is cached only after every project has been turned into an Asset.
            this.CacheResponse(projects);

            return result;
        }

        public async Task<IList<Asset>> ListHubProjectFolders(Asset project, Asset parent = null)
        {
            using (var tracker = ServiceTelemetryTracker.StartNew(nameof(AutodeskBim360Client), nameof(this.ListHubProjectFolders)))
            {
                var result = new List<Asset>();
                string parentId = null;

                // A given parent folder is listed directly; without one, the listing starts at the
                // project's top folder named "Project Files".
                if (parent is Asset)
                {
                    parentId = parent.Id;
                }
                else if (project is Asset)
                {
                    dynamic top = await this.projectsApi.Value.GetProjectTopFoldersAsync(project.HubId, project.Id);

                    foreach (KeyValuePair<string, dynamic> asset in top.data)
                    {
                        if (string.Equals((string)asset.Value.attributes.name, "Project Files", StringComparison.OrdinalIgnoreCase))
                        {
                            // If no top folder has that name, parentId stays null and the contents
                            // request is made with it.
                            parentId = asset.Value.id;

                            break;
                        }
                    }
                }
                else
                {
                    return result;
                }

                dynamic folders = await this.projectsApi.Value.GetFolderContentsAsync(project.Id, parentId);

                foreach (KeyValuePair<string, dynamic> asset in folders.data)
                {
                    // Only entries of type "folders" are kept; items are listed by
                    // ListFolderContents.
                    if (string.Equals((string)asset.Value.type, "folders", StringComparison.OrdinalIgnoreCase))
                    {
                        // The project is passed as the folder's parent so ListFolderContents can
                        // read the project id from folder.Parent.
                        result.Add(new Asset((string)asset.Value.attributes.name, asset.Key, asset.Value.id, asset.Value.type, AssetKind.Folder, project));
                    }
                }

                return result;
            }
        }

        public async Task<IList<Asset>> ListFolderContents(Asset folder, bool loadDerivatives = false)
        {
            using (var tracker = ServiceTelemetryTracker.StartNew(nameof(AutodeskBim360Client), nameof(this.ListFolderContents)))
            {
                var result = new List<Asset>();
                // The folder must come from ListHubProjectFolders or otherwise carry its project
                // as Parent.
                var project = folder.Parent;
                dynamic contents = await this.projectsApi.Value.GetFolderContentsAsync(project.Id, folder.Id);

                foreach (KeyValuePair<string, dynamic> asset in contents.data)
                {
                    if (string.Equals((string)asset.Value.type, "items", StringComparison.OrdinalIgnoreCase))
                    {
                        var item = new Asset((string)asset.Value.attributes.displayName, asset.Key, asset.Value.id, asset.Value.attributes.extension.type, AssetKind.FolderItem, folder);

                        if (loadDerivatives)
                        {
                            try
                            {
                                // The item tip (its current version) is requested so the first
                                // included entity of type "derivatives" can supply DerivativesId.
                                dynamic current = await this.projectsApi.Value.GetItemTipAsync(project.Id, item.Id);

                                foreach (KeyValuePair<string, dynamic> entity in current.included)
                                {
                                    if (string.Equals((string)entity.Value.type, "derivatives", StringComparison.OrdinalIgnoreCase))
                                    {
                                        item.DerivativesId = entity.Value.id;

                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed tip lookup is only logged; the item is still added,
                                // just without DerivativesId.
                                this.log.Error(ex, "Failed to GetItemTipAsync:\n\t{0}:{1}\n\t{2}:{3}", nameof(project.Id), project.Id, nameof(item.Id), item.Id);
                            }
                        }

                        result.Add(item);
                    }
                }

                return result;
            }
        }

        public async Task DownloadFromStorageUrl(string storageUrl, string archiveName)
        {
            using (var tracker = ServiceTelemetryTracker.StartNew(nameof(AutodeskBim360Client), nameof(this.DownloadFromStorageUrl)))
            {
                // Null and empty URLs both throw ArgumentNullException.
                if (string.IsNullOrEmpty(storageUrl))
                {
                    throw new ArgumentNullException(nameof(storageUrl));
                }

                var bracket = false;

                // Authorization is refreshed repeatedly, waiting BracketDelaySeconds between
                // tries, until authorizationInfo is set.
                while (!bracket)
                {
                    await this.UpdateAuthorization();

                    if (this.authorizationInfo != null)
                    {
                        bracket = true;
                    }
                    else
                    {
                        await Task.Delay(TimeSpan.FromSeconds(BracketDelaySeconds));
                    }
                }

                // The object key is the text after the last '/', for example "model.zip" from
                // "a/b/model.zip".
                dynamic result = await this.objectsApi.Value.DownloadObjectAsync(OssBucketKey, storageUrl.Split('/').Last());
                // The whole object is held in memory in a buffer sized by ContentLength before
                // anything is written to disk.
                var bytes = new byte[result.ContentLength];

                // Reads repeat until ContentLength bytes have arrived; an early end of the
                // stream is an error.
                int offset = 0;

                while (offset < bytes.Length)
                {
                    int read = result.Read(bytes, offset, bytes.Length - offset);

                    if (read <= 0)
                    {
                        throw new EndOfStreamException();
                    }

                    offset += read;
                }

                var archivePath = Path.Combine(this.storage.ProjectDirectory, archiveName);

                // The response is closed once all bytes are in memory and before the file is
                // created.
                result.Close();

                using (var writer = new BinaryWriter(File.Create(archivePath)))
                {
                    writer.Write(bytes);
                }

                // Decompression runs only after the writer has closed the file.
                this.storage.DecompressIfCompressed(archivePath);
            }
        }

        /// <summary>
        /// Despite its name this overload runs synchronously and downloads nothing; it only
        /// describes the archive for the async overload.
        /// </summary>
        public void DownloadFromDesignStorageUrlAsync(Asset asset, out AutodeskBim360ProjectArchive projectArchive)
        {
            if (asset is Asset hubProject)
            {
                projectArchive = new AutodeskBim360ProjectArchive
                {
                    ArchiveName = this.GetSafeProjectArchiveNameOrDefault(hubProject.Id),
                    ArchiveBaseUrl = hubProject.ContentUrl,
                    Compressed = false
                };

                return;
            }

            // When the asset is null, the out value is the type's default.
            projectArchive = default;
        }

        public async Task DownloadFromDesignStorageUrlAsync(AutodeskBim360ProjectArchive projectArchive, Action<DownloadProgressEventArgs> callback)
        {
            using (var tracker = ServiceTelemetryTracker.StartNew(nameof(AutodeskBim360Client), nameof(this.DownloadFromDesignStorageUrlAsync)))
            {
                if (projectArchive is AutodeskBim360ProjectArchive)
                {
                    // Every failure below, including a missing project directory, missing length
                    // or non-OK status, is logged and swallowed, so callers see no exception.
                    try
                    {
                        var projectDirectory = this.storage.ProjectDirectory ?? throw new InvalidOperationException();
                        // A null ArchiveName falls back to Constants.ProjectArchiveName.
                        var localPath = Path.Combine(projectDirectory, projectArchive.ArchiveName ?? Constants.ProjectArchiveName);
                        System.Net.Http.HttpResponseMessage result = await this.objectsApi.Value.DownloadOssObjectAsync(projectArchive.ArchiveBaseUrl);

                        if (result.StatusCode == HttpStatusCode.OK)
                        {
                            var contentLength = result.Content.Headers.ContentLength;

                            if (!contentLength.HasValue)
                            {
                                // A known length is required because buffer sizing and completion
                                // both depend on it.
                                throw new ArgumentException();
                            }

                            var totalSize = contentLength.Value;
                            var stream = await result.Content.ReadAsStreamAsync();
                            const int bufferSize = DownloadChunkSize;
                            const long largeBufferSize = bufferSize << 1;
                            const long hugeBufferSize = largeBufferSize << 1;
                            // Files up to DownloadChunkSize get an exact-size buffer; larger ones
                            // get one chunk, two chunks above twice the chunk size, and four
                            // chunks above four times it. With a chunk of 100 and 300 bytes: 100 <
                            // 300, 200 < 300, 400 is not below 300, so the buffer is 200.
                            var buffer = new byte[bufferSize < totalSize ? largeBufferSize < totalSize ? hugeBufferSize < totalSize ? hugeBufferSize : largeBufferSize : bufferSize : totalSize];

                            using (var fileStream = new FileStream(localPath, FileMode.Create))
                            {
                                var totalRead = 0L;
                                int count = 0;
                                var complete = false;

                                do
                                {
                                    if (stream.CanRead)
                                    {
                                        count = await stream.ReadAsync(buffer, 0, buffer.Length);
                                        if (count > 0 && fileStream.CanWrite)
                                        {
                                            await fileStream.WriteAsync(buffer, 0, count);
                                        }
                                    }

                                    // The callback fires after every read, including the final
                                    // zero-byte read that ends the loop.
                                    totalRead += count;
                                    callback(new DownloadProgressEventArgs(count, totalRead, totalSize, complete));

                                    // Complete is set after the callback, so only a later call
                                    // reports it. With 300 bytes read as 200, 100, 0, the first
                                    // two calls send false and the zero-byte call sends true.
                                    if (totalRead >= totalSize)
                                    {
                                        complete = true;
                                    }
                                }
                                while (count > 0);
                            }

                            // Decompression runs after the file stream has been disposed.
                            this.storage.DecompressIfCompressed(localPath);
                        }
                        else
                        {
                            throw new WebException();
                        }
                    }
                    catch (Exception error)
                    {
                        this.log.Error(error);
                    }
                }
            }
        }

        private async Task Lock()
        {
            // Missing authorization is fetched; existing authorization only causes a wait of
            // BracketDelaySeconds.
            if (this.authorizationInfo == null)
            {
                await this.UpdateAuthorization();
            }
            else
            {
                await Task.Delay(TimeSpan.FromSeconds(BracketDelaySeconds));
            }
        }
    }
}
