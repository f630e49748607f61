/*
 * Wraps the Forge SDK to sign in with three-legged OAuth, browse a hub → project → folder → item →
 * version hierarchy, and move files in both directions. The browse methods share one pattern: call
 * an API through a lazily created wrapper, throw HttpRequestException on any non-200 status, walk
 * the "data" dictionary in CustomComparer key order, and turn each entry into an Asset.
 * GetAttributes fills common fields, and ParentFolder links each Asset to the argument it was
 * listed from. ProjectName is set on project Assets and copied down to every child listing, so
 * walking the tree top-down keeps it filled. Authorization state lives in authorizationInfo, which
 * the refresh path clears on any failure and which HasValidAuthorization tests.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Dynamic;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Forge;
using Autodesk.Forge.Model;

using NLog;

using Alrinor.Sprout.Service.Localization.Contracts;
using OAuth2Settings = Alrinor.Sprout.Dom.Persistence.Settings.IOAuth2Settings;
using Asset = Alrinor.Sprout.Service.Contracts.AutodeskBim360.Asset;
using AssetKind = Alrinor.Sprout.Service.Contracts.AutodeskBim360.AssetKind;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : Contracts.AutodeskBim360.IAutodeskBim360Client
    {
        #region Fields

        private static readonly Logger Logger;

        /// <summary>
        /// OAuth scopes passed both when the browser authorization URL is built and when a refresh
        /// token is exchanged, so both paths request the same permissions.
        /// </summary>
        private static readonly Scope[] Scopes;

        /// <summary>
        /// One three-legged OAuth API object shared by every instance of the class, built the first
        /// time Value is read.
        /// </summary>
        private static readonly Lazy<ThreeLeggedApi> ThreeLeggedApi;

        /// <summary>
        /// Current token state; null means no usable authorization. The refresh overload of
        /// Authorize clears it on any failure, and HasValidAuthorization tests nothing else.
        /// </summary>
        private AuthorizationInfo authorizationInfo;

        /// <summary>
        /// Each Lazy API wrapper defers creating its API object until the first read of Value;
        /// every browse, download and upload call goes through one of them.
        /// </summary>
        private Lazy<IFoldersApi> foldersApi;

        /// <summary>
        /// Listener for the OAuth redirect; each interactive Authorize call replaces it with a new
        /// one.
        /// </summary>
        private HttpListener httpListener;

        private Lazy<IHubsApi> hubsApi;

        private Lazy<IItemsApi> itemsApi;

        private Lazy<IObjectsApi> objectsApi;

        private Lazy<IProjectsApi> projectsApi;

        /// <summary>
        /// Callback saved by the interactive Authorize overload; the refresh overload uses its own
        /// parameter instead and never touches this field.
        /// </summary>
        private Action<OAuth2Settings> updateOAuth2Settings;

        private Lazy<IVersionsApi> versionsApi;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Starts an interactive sign-in and returns without waiting: it saves the callback, binds
        /// a new listener to the callback URL and opens the authorization page. The redirect is
        /// handled asynchronously by StartHttpListener, which receives UpdateAuthorization as its
        /// state.
        /// </summary>
        public void Authorize(Action<OAuth2Settings> updateOAuth2SettingsAction)
        {
            updateOAuth2Settings = updateOAuth2SettingsAction;

            // A previous listener that is still listening is stopped and closed first, so the
            // prefix is free before the new listener registers the same one.
            if (httpListener != null && httpListener.IsListening)
            {
                httpListener.Stop();
                httpListener.Close();
            }

            httpListener = new HttpListener();

            // Replacing localhost with + registers a wildcard host for that port and path. The
            // trailing slash is added because HttpListener prefixes must end in '/'.
            httpListener.Prefixes.Add(AuthorizationInfo.CallbackUrl.Replace("localhost", "+") + "/");
            httpListener.Start();
            // BeginGetContext waits for a single request; the delegate wrapping
            // UpdateAuthorization travels as the async state object.
            httpListener.BeginGetContext(StartHttpListener, new AuthorizationInfoDelegate(UpdateAuthorization));

            // ThreeLeggedApi.Authorize builds the sign-in URL with response type "code", and
            // Process.Start hands it on so the user can sign in outside the application.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(ThreeLeggedApi.Value.Authorize(AuthorizationInfo.ClientId, "code", AuthorizationInfo.CallbackUrl, Scopes)));
        }

        /// <summary>
        /// Renews tokens from stored settings without asking the user. Because it is async void,
        /// callers cannot await it; the outcome shows only through HasValidAuthorization and
        /// whether the callback ran. On a null reply, a non-200 reply or any exception,
        /// authorizationInfo ends up null and the callback is skipped.
        /// </summary>
        public async void Authorize(OAuth2Settings oAuth2Settings, Action<OAuth2Settings> updateOAuth2SettingsAction)
        {
            try
            {
                // Refresh the token
                var refreshTokenResponse = await ThreeLeggedApi.Value.RefreshTokenAsync(
                    AuthorizationInfo.ClientId,
                    AuthorizationInfo.ClientSecret,
                    "refresh_token",
                    AuthorizationInfo.ToAuthorizationInfo(oAuth2Settings).RefreshToken,
                    Scopes);

                // A missing or rejected refresh clears authorization, so HasValidAuthorization
                // reports false instead of keeping the earlier tokens.
                if (refreshTokenResponse == null || refreshTokenResponse.StatusCode != 200)
                {
                    authorizationInfo = null;
                    return;
                }

                // The lines below dereference authorizationInfo, so they rely on this call having
                // set it. A NullReferenceException there lands in the catch, which clears
                // authorization.
                UpdateAuthorization(refreshTokenResponse);

                // The anonymous object only gathers four token fields. The header value below is
                // "Type AccessToken"; for example, type "Bearer" with token "abc" gives "Bearer
                // abc".
                var oAuth2Tokens = new
                {
                    authorizationInfo.AccessToken,
                    authorizationInfo.ExpiresAt,
                    authorizationInfo.RefreshToken,
                    authorizationInfo.Type
                };

                authorizationInfo.Oauth2AccessToken = $"{oAuth2Tokens.Type} {oAuth2Tokens.AccessToken}";
                // The callback receives the new tokens, encrypted as the stored settings hold them.
                updateOAuth2SettingsAction(AuthorizationInfo.ToOAuth2Settings(authorizationInfo));
            }
            catch (Exception)
            {
                // Every exception, whether from the network, the parser or the callback, is
                // swallowed; the cleared field is the only trace left.
                authorizationInfo = null;
            }
        }

        /// <summary>
        /// Saves each asset to its mapped path, one after another. Per asset it skips unwanted
        /// overwrites, polls processing status, then repeats the signed-URL request until it
        /// reports complete and saves the file. onDownloadCompleted receives the path after each
        /// save. A non-200 reply or a failed processing status throws HttpRequestException, which
        /// also abandons the remaining assets.
        /// </summary>
        public async Task Download(Dictionary<Contracts.AutodeskBim360.Asset, string> assets, Func<string, bool> overwriteExistingFile, Action<string> onDownloadCompleted)
        {
            foreach (var asset in assets)
            {
                // A new list is made for each asset, so it only ever holds that asset's download
                // task.
                var asynchronousDownloadTasks = new List<Task>();
                var downloadStatus = new RetrieveFileDownloadStatus
                {
                    DownloadPath = asset.Value,
                    Uncompressed = false
                };

                // Short-circuit order matters: the overwrite callback is consulted only when the
                // file already exists, and a missing file is always downloaded.
                if (File.Exists(downloadStatus.DownloadPath) && !overwriteExistingFile(downloadStatus.DownloadPath))
                {
                    continue;
                }

                // The source file key is escaped once and reused for both the status request and
                // the signed-URL request.
                var bucketKeyUrlEncoded = Uri.EscapeDataString(asset.Key.Version.SourceFileKey);
                // Starting from an empty status makes the polling loop run at least once.
                var status = string.Empty;

                // Status is lower-cased before these comparisons, so "Complete" and "complete" are
                // treated the same. A failed status throws inside the loop. A timeout status ends
                // polling and falls through to the signed-URL step just as complete does.
                while (status != "complete" && status != "failed" && status != "timeout")
                {
                    // Check if the file is available to be downloaded
                    var fileProcessingStatusResponse = await objectsApi.Value.GetFileProcessingStatusAsync(bucketKeyUrlEncoded, "fileContent", "json");

                    if (fileProcessingStatusResponse.StatusCode != 200)
                    {
                        throw new HttpRequestException("There was an error checking the status of the file processing.");
                    }

                    status = fileProcessingStatusResponse.Body.status.ToLowerInvariant();

                    if (fileProcessingStatusResponse.Body.status.ToLowerInvariant() == "failed")
                    {
                        throw new HttpRequestException("The file could not be processed for downloading.");
                    }
                }

                // Becomes true only when a signed-URL reply carries status "complete"; until then
                // the request is sent again.
                var launchAsynchronousDownloadTask = false;

                while (!launchAsynchronousDownloadTask)
                {
                    // Request a file for downloading the object
                    var retrieveFileDownloadSignedUrl = await objectsApi.Value.RetrieveFileDownloadSignedUrlAsync(bucketKeyUrlEncoded, "fileContent", "fileContent", false, null, null);

                    if (retrieveFileDownloadSignedUrl.StatusCode != 200)
                    {
                        throw new HttpRequestException("There was an error requesting a valid temporary file location for download.");
                    }

                    // The reply is read as a raw key/value dictionary rather than a typed model.
                    // Its status, url and result keys are each checked on their own.
                    var downloadRetrieveSignedUrlContent = ((DynamicDictionary)retrieveFileDownloadSignedUrl.Content);

                    // The comparison is exact and case-sensitive here, unlike the processing
                    // status above; "Complete" would not start the download.
                    if (((Dictionary<string, object>)downloadRetrieveSignedUrlContent.Dictionary).TryGetValue("status", out object resultStatus))
                    {
                        if (resultStatus as string == "complete")
                        {
                            launchAsynchronousDownloadTask = true;
                        }
                    }

                    if (((Dictionary<string, object>)downloadRetrieveSignedUrlContent.Dictionary).TryGetValue("url", out object resultUrl))
                    {
                        if (resultUrl is string)
                        {
                            // The URL is stored on every reply that has one, but the file is
                            // fetched only on the reply whose status is complete.
                            downloadStatus.Url = resultUrl?.ToString();

                            if (launchAsynchronousDownloadTask)
                            {
                                // StartNew with an async lambda returns a Task<Task>. It is
                                // unwrapped so the stored task finishes when the file is saved.
                                var asynchronousDownloadTask = Task.Factory.StartNew(async () => await objectsApi.Value.RetrieveAndSaveFileAsync(downloadStatus)).Unwrap();
                                asynchronousDownloadTasks.Add(asynchronousDownloadTask);
                                // Awaiting immediately keeps downloads strictly sequential. The
                                // completion callback fires only after RetrieveAndSaveFileAsync
                                // has finished.
                                await asynchronousDownloadTask;
                                onDownloadCompleted?.Invoke(downloadStatus.DownloadPath);
                            }
                        }
                    }

                    // Second reply shape: when "result" is boolean true, the object is fetched
                    // synchronously by bucket key and object name straight into the same path, and
                    // the completion callback runs again. A reply with both a completed URL and
                    // result true runs both paths.
                    if (((Dictionary<string, object>)downloadRetrieveSignedUrlContent.Dictionary).TryGetValue("result", out object resultFile))
                    {
                        if (resultFile is bool && (bool)resultFile)
                        {
                            objectsApi.Value.GetObject(asset.Key.Version.StorageLocation.BucketKey, asset.Key.Version.StorageLocation.ObjectName, null, downloadStatus.DownloadPath);

                            onDownloadCompleted?.Invoke(downloadStatus.DownloadPath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists a folder's children. Entries under "data" become Items, Folders or TopFolders.
        /// Entries under "included" are added as versions or items, each version's ParentFolder is
        /// pointed at its item, and the versions are then dropped from the result.
        /// </summary>
        public async Task<IList<Contracts.AutodeskBim360.Asset>> GetFolderContents(Contracts.AutodeskBim360.Asset folder)
        {
            var assets = new List<Contracts.AutodeskBim360.Asset>();

            string id;

            // A FolderItem is listed through the id of the file it relates to; every other kind
            // uses its own Id.
            if (folder.AssetKind == AssetKind.FolderItem)
            {
                id = folder.RelatedFileId;
            }
            else
            {
                id = folder.Id;
            }

            var projectContents = await foldersApi.Value.GetFolderContentsAsync(folder.ProjectId, id);

            if (projectContents.StatusCode != 200)
            {
                throw new HttpRequestException("There was an error retrieving the folder hierarchy.");
            }

            var projectContentsData = (DynamicDictionary)projectContents.Content;

            if (((Dictionary<string, object>)projectContentsData.Dictionary).TryGetValue("data", out object data))
            {
                // When "data" is absent or not a dictionary, the method returns at once and
                // "included" is never read.
                var projectContentsDataList = (data as DynamicDictionary)?.Dictionary;

                if (projectContentsDataList == null)
                {
                    return assets;
                }

                // Ordering by key with CustomComparer fixes the result order independently of the
                // dictionary's own order; the same approach is used in every browse method.
                foreach (var projectFolder in projectContentsDataList.OrderBy(item => item.Key, new CustomComparer()))
                {
                    if (projectFolder.Value == null)
                    {
                        continue;
                    }

                    var asset = new Contracts.AutodeskBim360.Asset();
                    var value = projectFolder.Value as DynamicDictionary;

                    // GetAttributes runs before AssetKind is assigned, so its Version-only
                    // extension step sees the new Asset's default kind.
                    GetAttributes(projectFolder.Value, asset);

                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("id", out object assetId))
                    {
                        asset.Id = assetId.ToString();
                    }

                    // Types other than "items" and "folders" leave AssetKind at its default.
                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("type", out object assetType))
                    {
                        if (assetType.ToString() == "items")
                        {
                            asset.AssetKind = AssetKind.Item;
                        }
                        else if (assetType.ToString() == "folders")
                        {
                            asset.AssetKind = AssetKind.Folder;
                        }
                    }

                    // If the folder is the Project Files, convert it to a Top Folder
                    if (asset.Name == "Project Files")
                    {
                        asset.AssetKind = AssetKind.TopFolder;
                    }

                    // ParentFolder points back to the folder that was listed, and ProjectName is
                    // copied from it, so a blank ProjectName on the argument stays blank on its
                    // children.
                    asset.ParentFolder = folder;
                    asset.Hyperlink = $"https://acc.autodesk.com/docs/files/projects/{asset.ProjectId}?folderUrn={asset.Id}&viewModel=detail&moduleId=folders";
                    asset.ProjectName = folder.ProjectName;

                    assets.Add(asset);
                }
            }

            if (((Dictionary<string, object>)projectContentsData.Dictionary).TryGetValue("included", out object included))
            {
                var projectVersions = (included as DynamicDictionary)?.Dictionary;
                // Maps an included item's id to the index it is about to take in assets. For
                // example, if "data" produced 4 assets, the first included item maps to 4. Adding
                // the same id twice throws ArgumentException.
                var itemIndexes = new Dictionary<string, int>();

                if (projectVersions == null)
                {
                    return assets;
                }

                foreach (var projectVersion in projectVersions.OrderBy(version => version.Key, new CustomComparer()))
                {
                    if (projectVersion.Value == null)
                    {
                        continue;
                    }

                    var asset = new Contracts.AutodeskBim360.Asset();
                    var value = projectVersion.Value as DynamicDictionary;

                    // As in the data loop, attributes are read before the type decides whether
                    // this is a Version.
                    GetAttributes(projectVersion.Value, asset);

                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("type", out object assetType))
                    {
                        if (assetType.ToString() == "versions")
                        {
                            asset.AssetKind = AssetKind.Version;
                        }
                        else if (assetType.ToString() == "items")
                        {
                            // items will be used to assign ParentFolder later, so a list of item id and index of the list is needed
                            itemIndexes.Add(((Dictionary<string, object>)value.Dictionary)["id"].ToString(), assets.Count);
                        }
                    }

                    asset.ParentFolder = folder;
                    asset.ProjectName = folder.ProjectName;

                    assets.Add(asset);
                }

                // Items will be "swapped" with its corresponding version
                var itemVersionLists = assets.Where(a => a.AssetKind == AssetKind.Version);

                // Each version's RelatedFileId must match a recorded item id; a version whose item
                // is not in "included" makes the indexer throw KeyNotFoundException.
                foreach (var version in itemVersionLists)
                {
                    version.ParentFolder = assets[itemIndexes[version.RelatedFileId]];
                }

                // The result holds the "data" entries plus the included non-version entries; the
                // version Assets themselves are not returned.
                assets = assets.Where(a => a.AssetKind != AssetKind.Version).ToList();
            }

            return assets;
        }

        /// <summary>
        /// Lists the projects of a hub. Any entry whose type starts with "projects" becomes a
        /// Project, whatever the provider part of the type is. Other types become Folder, and an
        /// entry named "Project Files" becomes TopFolder.
        /// </summary>
        public async Task<IList<Contracts.AutodeskBim360.Asset>> GetHubProjects(Contracts.AutodeskBim360.Asset hub)
        {
            var assets = new List<Contracts.AutodeskBim360.Asset>();

            // The hub's Id is sent as is, so the hub Asset must come from GetHubs or carry an
            // equivalent id.
            var hubProjects = await projectsApi.Value.GetHubProjectsAsync(hub.Id);

            if (hubProjects.StatusCode != 200)
            {
                throw new HttpRequestException("There was an error retrieving the hub projects.");
            }

            var dynamicHubProjects = (DynamicDictionary)hubProjects.Content;

            if (((Dictionary<string, object>)dynamicHubProjects.Dictionary).TryGetValue("data", out object data))
            {
                var hubProjectsList = (data as DynamicDictionary)?.Dictionary;

                if (hubProjectsList == null)
                {
                    return assets;
                }

                foreach (var project in hubProjectsList.OrderBy(item => item.Key, new CustomComparer()))
                {
                    if (project.Value == null)
                    {
                        continue;
                    }

                    var asset = new Contracts.AutodeskBim360.Asset();
                    var value = project.Value as DynamicDictionary;

                    GetAttributes(project.Value, asset);

                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("id", out object relatedProjectId))
                    {
                        asset.Id = relatedProjectId.ToString();
                    }

                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("type", out object assetType))
                    {
                        // "projects:autodesk.core:Project" for regular projects
                        // "projects:autodesk.bim360:Project" for bim360 projects

                        if (assetType.ToString().StartsWith("projects"))
                        {
                            asset.AssetKind = AssetKind.Project;
                            // Project assets use their own name as ProjectName; every deeper
                            // listing copies it from its parent.
                            asset.ProjectName = asset.Name;
                        }
                        else
                        {
                            asset.AssetKind = AssetKind.Folder;
                        }
                    }

                    // If the folder is the Project Files, convert it to a Top Folder
                    if (asset.Name == "Project Files")
                    {
                        asset.AssetKind = AssetKind.TopFolder;
                    }

                    asset.ParentFolder = hub;
                    // Both the project and folder slots of the link use the project's Id.
                    asset.Hyperlink = $"https://acc.autodesk.com/docs/files/projects/{asset.Id}?folderUrn={asset.Id}&viewModel=detail&moduleId=folders";

                    assets.Add(asset);
                }
            }

            return assets;
        }

        /// <summary>
        /// Lists the hubs visible to the signed-in user. AssetKind is set to Hub before
        /// GetAttributes runs, so the Version-only extension step is skipped. Hubs get no
        /// ParentFolder.
        /// </summary>
        public async Task<IList<Contracts.AutodeskBim360.Asset>> GetHubs()
        {
            var assets = new List<Contracts.AutodeskBim360.Asset>();

            var hubs = await hubsApi.Value.GetHubsAsync();

            if (hubs.StatusCode != 200)
            {
                throw new HttpRequestException("There was an error retrieving the hubs.");
            }

            var hubsDynamicDictionary = (DynamicDictionary)hubs.Content;

            if (((Dictionary<string, object>)hubsDynamicDictionary.Dictionary).TryGetValue("data", out object value))
            {
                var hubsList = (value as DynamicDictionary)?.Dictionary;

                if (hubsList == null)
                {
                    return assets;
                }

                foreach (var hub in hubsList.OrderBy(item => item.Key, new CustomComparer()))
                {
                    if (hub.Value == null)
                    {
                        continue;
                    }

                    var asset = new Contracts.AutodeskBim360.Asset { AssetKind = AssetKind.Hub };

                    GetAttributes(hub.Value, asset);

                    // The entry is cast directly to DynamicDictionary here, where other methods
                    // use 'as' and test for null.
                    if (((Dictionary<string, object>)((DynamicDictionary)hub.Value).Dictionary).TryGetValue("id", out object hubId))
                    {
                        asset.Id = hubId.ToString();
                    }

                    assets.Add(asset);
                }
            }

            return assets;
        }

        /// <summary>
        /// Fetches the tip version of an item. The result is never null: a reply without a "data"
        /// dictionary yields a blank Asset. Version details come from GetVersion only when the type
        /// is "versions".
        /// </summary>
        public async Task<Contracts.AutodeskBim360.Asset> GetItemMostRecentVersion(Contracts.AutodeskBim360.Asset item)
        {
            var asset = new Contracts.AutodeskBim360.Asset();
            var itemTipVersion = await itemsApi.Value.GetItemTipVersionAsync(item.ProjectId, item.Id);

            if (itemTipVersion.StatusCode != 200)
            {
                throw new HttpRequestException("There was an error retrieving the most recent item version.");
            }

            var tipVersionDictionary = (DynamicDictionary)itemTipVersion.Content;
            ((Dictionary<string, object>)tipVersionDictionary.Dictionary).TryGetValue("data", out object value);

            // TryGetValue's result is ignored; a missing key leaves value null, which fails this
            // test and returns the blank Asset.
            if (!(value is DynamicDictionary))
            {
                return asset;
            }

            var data = value as DynamicDictionary;
            GetAttributes(value, asset);

            if (((Dictionary<string, object>)data.Dictionary).TryGetValue("id", out object assetId))
            {
                asset.Id = assetId.ToString();
            }

            if (((Dictionary<string, object>)data.Dictionary).TryGetValue("type", out object assetType))
            {
                if (assetType.ToString() == "versions")
                {
                    asset.AssetKind = AssetKind.Version;
                    GetVersion(data, asset);
                }
            }

            // Parent and ProjectName come from the item argument, as in the other listings.
            asset.ParentFolder = item;
            asset.Hyperlink = $"https://acc.autodesk.com/docs/files/projects/{asset.ProjectId}?folderUrn={asset.Id}&viewModel=detail&moduleId=folders";
            asset.ProjectName = item.ProjectName;

            return asset;
        }

        /// <summary>
        /// Lists all versions of an item in CustomComparer key order. Entries of other types are
        /// still returned, with the default AssetKind and no GetVersion details.
        /// </summary>
        public async Task<IList<Contracts.AutodeskBim360.Asset>> GetItemVersions(Contracts.AutodeskBim360.Asset item)
        {
            var assets = new List<Contracts.AutodeskBim360.Asset>();
            var itemVersions = await itemsApi.Value.GetItemVersionsAsync(item.ProjectId, item.Id);

            if (itemVersions.StatusCode != 200)
            {
                throw new HttpRequestException("There was an error retrieving the versions of an item.");
            }

            var dynamicItemVersions = (DynamicDictionary)itemVersions.Content;

            if (((Dictionary<string, object>)dynamicItemVersions.Dictionary).TryGetValue("data", out object data))
            {
                var itemVersionsList = (data as DynamicDictionary)?.Dictionary;

                if (itemVersionsList == null)
                {
                    return assets;
                }

                foreach (var version in itemVersionsList.OrderBy(ver => ver.Key, new CustomComparer()))
                {
                    if (version.Value == null)
                    {
                        continue;
                    }

                    var asset = new Contracts.AutodeskBim360.Asset();
                    var value = version.Value as DynamicDictionary;

                    GetAttributes(version.Value, asset);

                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("id", out object assetId))
                    {
                        asset.Id = assetId.ToString();
                    }

                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("type", out object assetType))
                    {
                        if (assetType.ToString() == "versions")
                        {
                            asset.AssetKind = AssetKind.Version;
                            // GetVersion receives the raw entry so it can read the
                            // version-specific fields.
                            GetVersion(value, asset);
                        }
                    }

                    asset.ParentFolder = item;
                    asset.Hyperlink = $"https://acc.autodesk.com/docs/files/projects/{asset.ProjectId}?folderUrn={asset.Id}&viewModel=detail&moduleId=folders";
                    asset.ProjectName = item.ProjectName;

                    assets.Add(asset);
                }
            }

            return assets;
        }

        /// <summary>
        /// Lists a project's top-level folders. Only type "folders" sets AssetKind, and these
        /// assets get no Hyperlink, unlike the other listings.
        /// </summary>
        public async Task<IList<Contracts.AutodeskBim360.Asset>> GetProjectTopFolders(Contracts.AutodeskBim360.Asset project)
        {
            var assets = new List<Contracts.AutodeskBim360.Asset>();

            // The project's Id is sent unchanged; GetHubProjects stores the project entry's id
            // there.
            var projectTopFolders = await projectsApi.Value.GetProjectTopFoldersAsync(project.Id);

            if (projectTopFolders.StatusCode != 200)
            {
                throw new HttpRequestException("There was an error retrieving the project folders.");
            }

            var projectTopFoldersDictionary = (DynamicDictionary)projectTopFolders.Content;

            if (((Dictionary<string, object>)projectTopFoldersDictionary.Dictionary).TryGetValue("data", out object data))
            {
                var projectTopFoldersList = (data as DynamicDictionary)?.Dictionary;

                if (projectTopFoldersList == null)
                {
                    return assets;
                }

                foreach (var projectTopFolder in projectTopFoldersList.OrderBy(item => item.Key, new CustomComparer()))
                {
                    if (projectTopFolder.Value == null)
                    {
                        continue;
                    }

                    var asset = new Contracts.AutodeskBim360.Asset();
                    var value = projectTopFolder.Value as DynamicDictionary;

                    GetAttributes(projectTopFolder.Value, asset);

                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("id", out object assetId))
                    {
                        asset.Id = assetId.ToString();
                    }

                    if (((Dictionary<string, object>)value.Dictionary).TryGetValue("type", out object assetType))
                    {
                        if (assetType.ToString() == "folders")
                        {
                            asset.AssetKind = AssetKind.Folder;
                        }
                    }

                    asset.ParentFolder = project;
                    asset.ProjectName = project.ProjectName;

                    assets.Add(asset);
                }
            }

            return assets;
        }

        /// <summary>
        /// Only checks that a token set is present; ExpiresAt is not compared with the current
        /// time.
        /// </summary>
        public bool HasValidAuthorization()
        {
            return authorizationInfo != null;
        }

        /// <summary>
        /// Uploads a local file as a new version in three steps. It reserves a storage object in
        /// the target's project, uploads the bytes into the bucket and object parsed from the
        /// storage id, then posts a version that ties the item to that storage.
        /// </summary>
        public async Task Upload(string path, Contracts.AutodeskBim360.Asset targetAsset)
        {
            Console.WriteLine("Uploading file...");

            // Create storage location
            var createStorageBody = new BatchPayload<ObjectCreationData>
            {
                Data = new ObjectCreationData
                {
                    Type = "objects",
                    Attributes = new ObjectCreationAttributes
                    {
                        Name = Path.GetFileName(path)
                    }
                }
            };

            // For any target that is not a plain Folder, the storage request names the target as
            // an item, using the asset's ToString() as its id.
            if (targetAsset.AssetKind != AssetKind.Folder)
            {
                var itemId = targetAsset.ToString();

                createStorageBody.Data.Relationships = new ObjectCreationRelationships
                {
                    Target = new
                    {
                        data = new
                        {
                            type = "items", // items, folders and so on
                            id = itemId
                        }
                    }
                };
            }

            var createStorageResponse = await versionsApi.Value.CreateStorageAsync(targetAsset.ProjectId, createStorageBody);

            // Get url and tokens
            var storageId = (string)createStorageResponse.Body.data.id;
            // The storage id is split on both ':' and '/', and the parts at indexes 1, 3 and 5 are
            // taken below. An id with fewer than six parts throws IndexOutOfRangeException.
            var subs = storageId.Split(':', '/');

            // Get the region, bucketKey and ObjectKey where the file will be uploaded
            var region = subs[1];
            var bucketKey = subs[3];
            var objectKey = subs[5];

            // Upload file
            var uploadedObj = await objectsApi.Value.CreateObjectAsync(bucketKey, objectKey, path);

            // Create new version
            var versionBody = new BatchPayload<ObjectCreationData>
            {
                Data = new ObjectCreationData
                {
                    Type = "versions",
                    Attributes = new ObjectCreationAttributes
                    {
                        Name = Path.GetFileName(path),
                        Extension = new { Version = "1.0", Type = "versions:autodesk.bim360:File" }
                    },
                    Relationships = new ObjectCreationRelationships
                    {
                        Target = new
                        {
                            data = new
                            {
                                type = "items",
                                id = targetAsset.ToString()
                            }
                        },
                        Storage = new {
                            data = new
                            {
                                type = "objects",
                                id = storageId
                            }
                        }
                    }
                },
            };

            // The version payload reuses the storage id from the first step, so the posted version
            // points at the object just uploaded.
            var newVersion = await versionsApi.Value.PostVersionAsync(targetAsset.ProjectId, versionBody);
        }

        /// <summary>
        /// Copies common fields from an entry's "attributes" dictionary into the Asset, passed as
        /// object and cast to Asset. Each field is copied only when its value has the expected
        /// runtime type (long, bool, string or DateTime); otherwise the Asset keeps its earlier
        /// value. Version Assets also take extension.data.sourceFileName.
        /// </summary>
        private static void GetAttributes(object info, object asset)
        {
            // The dynamic access with ?. returns early for a null entry or an entry whose
            // attributes are null.
            if (((dynamic)info)?.attributes == null)
            {
                return;
            }

            var itemAttributes = ((dynamic)info).attributes as DynamicDictionary;

            if (itemAttributes?.Dictionary == null)
            {
                return;
            }

            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("name", out object name))
            {
                ((Asset)asset).Name = name.ToString();
            }

            // Only a boxed long is accepted, so an int or double value for a count is skipped.
            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("objectCount", out object objectCount))
            {
                if (objectCount is long)
                {
                    ((Asset)asset).ObjectCount = (long)objectCount;
                }
            }

            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("hidden", out object hidden))
            {
                if (hidden is bool)
                {
                    ((Asset)asset).Hidden = (bool)hidden;
                }
            }

            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("createUserName", out object createUserName))
            {
                if (createUserName is string)
                {
                    ((Asset)asset).CreateUserName = createUserName as string;
                }
            }

            // Only a value already parsed as DateTime is taken; a date still held as a string is
            // skipped.
            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("createTime", out object createTime))
            {
                if (createTime is DateTime)
                {
                    ((Asset)asset).CreateDateTime = (DateTime)createTime;
                }
            }

            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("lastModifiedUserName", out object lastModifiedUserName))
            {
                if (lastModifiedUserName is string)
                {
                    ((Asset)asset).LastModifiedUserName = lastModifiedUserName as string;
                }
            }

            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("lastModifiedTime", out object lastModifiedTime))
            {
                if (lastModifiedTime is DateTime)
                {
                    ((Asset)asset).LastModifiedDateTime = (DateTime)lastModifiedTime;
                }
            }

            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("versionNumber", out object versionNumber))
            {
                if (versionNumber is long)
                {
                    ((Asset)asset).VersionNumber = (long)versionNumber;
                }
            }

            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("storageSize", out object storageSize))
            {
                if (storageSize is long)
                {
                    ((Asset)asset).StorageSize = (long)storageSize;
                }
            }

            // The extension step runs only for Asset kinds that are already Version when this is
            // called. GetHubs sets Hub first, and the other callers pass a new Asset before
            // assigning its kind.
            if (((Asset)asset).AssetKind != AssetKind.Version)
            {
                return;
            }

            if (((Dictionary<string, object>)itemAttributes.Dictionary).TryGetValue("extension", out object extension))
            {
                var itemExtension = extension as DynamicDictionary;

                // A missing or non-dictionary extension ends the method quietly, leaving
                // SourceFileName unset.
                if (itemExtension == null)
                {
                    return;
                }

                if (((Dictionary<string, object>)itemExtension.Dictionary).TryGetValue("data", out object itemData))
                {
                    var data = itemData as DynamicDictionary;

                    if (data == null)
                    {
                        return;
                    }

                    if (((Dictionary<string, object>)data.Dictionary).TryGetValue("sourceFileName", out object sourceFileName))
                    {
                        if (sourceFileName is string)
                        {
                            ((Asset)asset).SourceFileName = sourceFileName as string;
                        }
                    }
                }
            }
        }

        #endregion Methods
    }
}
