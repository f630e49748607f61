using Autodesk.Forge;
using Autodesk.Forge.Client;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Dom.Persistence.IO;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Logging;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360 {
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client {
        public AutodeskBim360Client() {
        }

        /// <summary>
        /// Create an item from the storage.
        /// If there already exists a file with the same name, the contentRange byte error occurs.
        /// </summary>
        private async Task PostItem(string fileName, string projectId, string folderId, string storageId, string type) {
            // The item and its first version are created in one request. The tip relationship and
            // the included version share the local id "1", which ties them together inside this
            // payload only.
            Dictionary<string, dynamic> itemInfos = new Dictionary<string, dynamic> {
                {
                    "jsonapi",
                    new Dictionary<string, object> {
                        { "version", "1.0" }
                    }
                },
                {
                    "data",
                    new Dictionary<string, object> {
                        { "type", "items" },
                        { "attributes", new Dictionary<string, object> {
                            { "extension", new Dictionary<string, object> {
                                { "type", $"items:{type}" },
                                { "version", "1.0" }
                            }},
                            { "name", fileName }
                        }},
                        { "relationships", new Dictionary<string, object> {
                            { "tip", new Dictionary<string, object> {
                                { "data", new Dictionary<string, object> {
                                    { "type", "versions" },
                                    { "id", "1" }
                                }}
                            }},
                            { "parent", new Dictionary<string, object> {
                                { "data", new Dictionary<string, object> {
                                    { "type", "folders" },
                                    { "id", folderId }
                                }}
                            }}
                        }}
                    }
                },
                {
                    "included",
                    new[] {
                        new Dictionary<string, object> {
                            { "type", "versions" },
                            { "id", "1" },
                            { "attributes", new Dictionary<string, object> {
                                { "name", fileName },
                                { "extension", new Dictionary<string, object> {
                                    { "type", $"versions:{type}" },
                                    { "version", "1.0" }
                                }}
                            }},
                            { "relationships", new Dictionary<string, object> {
                                { "storage", new Dictionary<string, object> {
                                    { "data", new Dictionary<string, object> {
                                        { "type", "objects" },
                                        { "id", storageId }
                                    }}
                                }}
                            }}
                        }
                    }
                }
            };

            IRestResponse response = null;

            RestClient client = new RestClient($"https://developer.api.autodesk.com/data/v1/projects/{projectId}/items");
            RestRequest request = new RestRequest(Method.POST);

            // The token is read at call time, so a refresh must happen before this method is
            // entered.
            request.AddHeader("Authorization", "Bearer " + authorizationInfo.AccessToken);

            request.AddJsonBody(itemInfos);

            // RestSharp's synchronous Execute is moved onto the thread pool so the caller can
            // await it.
            response = await Task.Run(() => client.Execute(request));

            // Only 201 Created counts as success. Every other status, including other 2xx codes,
            // becomes an exception that carries the response.
            switch (response.StatusCode) {
                case System.Net.HttpStatusCode.Created:
                    return;

                default:
                    throw new AutodeskBim360ClientException(response);
            }
        }

        /// <summary>
        /// Create storage to upload on.
        /// </summary>
        /// <returns>The storage. The "storage" property value is the storage id.</returns>
        private async Task<object> PostStorage(string fileName, string projectId, string folderId) {
            Dictionary<string, dynamic> storageInfos = new Dictionary<string, dynamic> {
                {
                    "jsonapi",
                    new Dictionary<string, object> {
                        { "version", "1.0" }
                    }
                },
                {
                    "data",
                    new Dictionary<string, object> {
                        { "type", "objects" },
                        { "attributes", new Dictionary<string, object> {
                            { "name", fileName }
                        }},
                        { "relationships", new Dictionary<string, object> {
                            { "target", new Dictionary<string, object> {
                                { "data", new Dictionary<string, object> {
                                    { "type", "folders" },
                                    { "id", folderId }
                                }}
                            }}
                        }}
                    }
                }
            };

            IRestResponse response = null;

            RestClient client = new RestClient($"https://developer.api.autodesk.com/data/v1/projects/{projectId}/storage");
            RestRequest request = new RestRequest(Method.POST);

            request.AddHeader("Authorization", "Bearer " + authorizationInfo.AccessToken);

            request.AddJsonBody(storageInfos);

            response = await Task.Run(() => client.Execute(request));

            switch (response.StatusCode) {
                // The id is parsed only after a 201. Any other status throws before the body is
                // read.
                case System.Net.HttpStatusCode.Created:
                    break;

                default:
                    throw new AutodeskBim360ClientException(response);
            }

            dynamic jsonObject = JObject.Parse(response.Content);
            dynamic storageIdObject = jsonObject["data"]["id"];
            // The response id is a longer URN-style string. Only the first run of 36 letters,
            // digits or dashes is kept as the storage id, and an empty string is returned when
            // none matches.
            dynamic storageId = Regex.Match(storageIdObject.Value, "$?[a-zA-Z0-9-]{36}").Value;

            return storageId;
        }

        /// <summary>
        /// Create a version to create a new file version or to overwrite an existing file.
        /// </summary>
        private async Task PostVersion(string fileName, string projectId, string itemId, string storageId, string type) {
            // Adds a version to an existing item: the item relationship names the item, and
            // storage points at the uploaded object.
            Dictionary<string, dynamic> itemInfos = new Dictionary<string, dynamic> {
                {
                    "jsonapi",
                    new Dictionary<string, object> {
                        { "version", "1.0" }
                    }
                },
                {
                    "data",
                    new Dictionary<string, object> {
                        { "type", "versions" },
                        { "attributes", new Dictionary<string, object> {
                            { "extension", new Dictionary<string, object> {
                                { "type", $"versions:{type}" },
                                { "version", "1.0" }
                            }},
                            { "name", fileName },
                        }},
                        { "relationships", new Dictionary<string, object> {
                            { "item", new Dictionary<string, object> {
                                { "data", new Dictionary<string, object> {
                                    { "type", "items" },
                                    { "id", itemId }
                                }}
                            }},
                            { "storage", new Dictionary<string, object> {
                                { "data", new Dictionary<string, object> {
                                    { "type", "objects" },
                                    { "id", storageId }
                                }}
                            }}
                        }}
                    }
                }
            };

            IRestResponse response = null;

            RestClient client = new RestClient($"https://developer.api.autodesk.com/data/v1/projects/{projectId}/versions");
            RestRequest request = new RestRequest(Method.POST);

            request.AddHeader("Authorization", "Bearer " + authorizationInfo.AccessToken);

            request.AddJsonBody(itemInfos);

            response = await Task.Run(() => client.Execute(request));

            switch (response.StatusCode) {
                // As with item creation, only 201 Created is accepted.
                case System.Net.HttpStatusCode.Created:
                    return;

                default:
                    throw new AutodeskBim360ClientException(response);
            }
        }

        /// <summary>
        /// Update the current authorization via Autodesk OAuth 3-Legged.
        /// </summary>
        /// <returns>"true" in the case of a refreshed authorization, "false" otherwise.</returns>
        private async Task<bool> UpdateAuthorization() {
            // Returns false while the token is still inside its lifetime, so no refresh happens.
            // If authorizationInfo is null the comparison is null, not true, so a refresh is
            // attempted with a null argument.
            if (authorizationInfo?.Issued.AddSeconds(authorizationInfo.ExpiresIn) >= DateTime.Now) {
                return false;
            }

            // The refresh result replaces the stored authorization even when it is null, which
            // clears it.
            var response = await ForgeUtility.RefreshAccessToken(authorizationInfo);

            UpdateAuthorization(response);
            return true;
        }

        /// <summary>
        /// Update the current authorization via Autodesk OAuth 3-Legged authorization code flow.
        /// </summary>
        /// <param name="info">JSON string of refreshed authorization data.</param>
        private void UpdateAuthorization(dynamic info) {
            // A null refresh result clears the stored token, pushes null settings to the listener
            // and rebuilds the accessors. Later calls that read authorizationInfo.AccessToken will
            // then throw until a new sign-in happens.
            if (info == null) {
                authorizationInfo = null;
                updateOAuth2Settings?.Invoke(null);
                InitializeAccessors();
                return;
            }

            var refreshedAuthorizationInfo = new AuthorizationInfo();
            refreshedAuthorizationInfo.AccessToken = info["access_token"];
            refreshedAuthorizationInfo.RefreshToken = info["refresh_token"];
            // Issued is set to the local time at which the refresh was received, not the server's
            // issue time. Expiry is therefore measured from here: with ExpiresIn = 3600, a token
            // received at 10:00:00 counts as valid until 11:00:00 local time.
            refreshedAuthorizationInfo.Issued = DateTime.Now;
            refreshedAuthorizationInfo.ExpiresIn = info["expires_in"];
            authorizationInfo = refreshedAuthorizationInfo;

            // Persists the new tokens through the settings callback before the API accessors are
            // rebuilt, so both see the same token.
            updateOAuth2Settings?.Invoke(AuthorizationInfo.ToOAuth2Settings(authorizationInfo));
            // The accessors copy the access token when they are built, so they must be rebuilt
            // after every token change.
            InitializeAccessors();
        }

        /// <summary>
        /// Upload a folder with files.
        /// </summary>
        /// <param name="directoryInfo">The DirectoryInfo instance.</param>
        /// <param name="projectId">The linked project id.</param>
        /// <param name="folderId">The linked folder id.</param>
        /// <param name="type">The type of the BIM source file.</param>
        private async Task UploadFolder(DirectoryInfo directoryInfo, string projectId, string folderId, string type) {
            // Create the project folder, if necessary.

            string folderName = directoryInfo.Name;
            await CreateFolderIfNotExists(folderName, projectId, folderId);

            // Upload all files.

            FileInfo[] fileInfos = directoryInfo.GetFiles();

            // Consolidation is deferred until every file in the folder has been uploaded. It is
            // queued once per matching file, so N such files cause N consolidation calls on the
            // same folder.
            var consolidateActions = new List<Func<Task>>();

            foreach (FileInfo fileInfo in fileInfos) {
                // The extension is lower-cased before lookup, so "A.IFC" and "a.ifc" are treated
                // alike. Files without a listed extension are only logged.
                if (ExternalConstants.UploadExtensions.Contains(Path.GetExtension(fileInfo.Name).ToLower())) {
                    string path = fileInfo.FullName;

                    // Files are uploaded one after another, in the order GetFiles returns them.
                    await UploadItem(path, projectId, folderId, type);

                    if (ExternalConstants.UploadExtensions.SFCExtensions.Contains(Path.GetExtension(path).ToLower())) {
                        // The lambda captures projectId and folderId, which are the same for every
                        // entry in this loop.
                        consolidateActions.Add(async () => await ConsolidateFolder(projectId, folderId));
                    }
                } else {
                    Log.Trace($"AutodeskBim360Client.UploadFolder skips {fileInfo.Name}");
                }
            }

            foreach (var consolidate in consolidateActions) {
                await consolidate();
            }
        }

        /// <summary>
        /// Upload an item into the project folder.
        /// </summary>
        /// <param name="path">Path to the item to upload.</param>
        /// <param name="projectId">The linked project id.</param>
        /// <param name="folderId">The linked folder id.</param>
        /// <param name="type">The type of the BIM source file.</param>
        /// <param name="checkIfItemExists">If true check if the item exists and if true, upload a new version otherwise.
        /// If false always create a new version.</param>
        private async Task UploadItem(string path, string projectId, string folderId, string type, bool checkIfItemExists = false) {
            // Storage is created first, then its id is passed to UploadObject as the target name.
            // Consolidation and item creation start only after the upload has finished. Each step
            // is awaited, so errors thrown there reach this method's caller, and the item is
            // created with the object id returned by the upload.
            object objectId = await UploadObject(path, await PostStorage(Path.GetFileName(path), projectId, folderId));
            await ConsolidateFolder(projectId, folderId);
            await PostItem(Path.GetFileName(path), projectId, folderId, objectId.ToString(), type);
        }

        /// <summary>
        /// Upload an object to Autodesk Constructionhub and return the object identification.
        /// </summary>
        /// <param name="path">Path to the item to be uploaded.</param>
        /// <param name="storage">Storage that the item belongs to.</param>
        /// <returns>The object identification string.</returns>
        private async Task<object> UploadObject(string path, object storage) {
            // The upload is run through CallApiAsync with 4 as its count argument and a timeout
            // message. The objects API is built with the current access token and the settings
            // callback.
            ApiResponse<Object> response =
                await ForgeUtility.CallApiAsync(() => ForgeUtility.GetBim360HubObjectsApi(authorizationInfo.AccessToken,
                                                                                           updateOAuth2Settings).
                                                             UploadObjectAsync(Path.GetFileName(Path.GetFileName(storage.ToString())), (int)new FileInfo(path).Length, path),
                                                4, "Object upload timeout").ConfigureAwait(false);
            // A small file is uploaded successfully in a single call; the api-call returns code 200
            // and the response contains the objectId as JObject.
            // For a big file, "ForgeUtility.UploadLargeObjectAsync()" is called and, after successful complete (-> code 200),
            // the api-call returns code 303 with an objectId as string in the response header (although the type of the response is "Object").
            object respContent = response.Headers == null ?
                                 ((JObject)response.Data)["objectId"].Value<string>() :
                                 response.Headers["Location"];

            return respContent;
        }

        private IHubsApi GetHubsApi() {
            // A fresh API instance is built on each call, so it always carries the token current
            // at that moment. It holds a copy that a later refresh will not update.
            HubsApi hubsApi = new HubsApi(default(Configuration));
            hubsApi.Configuration.AccessToken = authorizationInfo.AccessToken;
            return hubsApi;
        }

        private IProjectsApi GetProjectsApi() {
            ProjectsApi projectsApi = new ProjectsApi(default(Configuration));
            projectsApi.Configuration.AccessToken = authorizationInfo.AccessToken;
            return projectsApi;
        }

        private IFoldersApi GetFoldersApi() {
            FoldersApi foldersApi = new FoldersApi(default(Configuration));
            foldersApi.Configuration.AccessToken = authorizationInfo.AccessToken;
            return foldersApi;
        }

        private IItemsApi GetItemsApi() {
            ItemsApi itemsApi = new ItemsApi(default(Configuration));
            itemsApi.Configuration.AccessToken = authorizationInfo.AccessToken;
            return itemsApi;
        }

        private IVersionsApi GetVersionsApi() {
            VersionsApi versionsApi = new VersionsApi(default(Configuration));
            versionsApi.Configuration.AccessToken = authorizationInfo.AccessToken;
            return versionsApi;
        }

        private IObjectsApi GetObjectsApi() {
            ObjectsApi objectsApi = new ObjectsApi(default(Configuration));
            objectsApi.Configuration.AccessToken = authorizationInfo.AccessToken;
            return objectsApi;
        }
    }

    public class AutodeskBim360ClientException : Exception {
        public IRestResponse Response { get; internal set; }

        /// <summary>
        /// The response body becomes the exception message, so a null response throws here instead.
        /// </summary>
        public AutodeskBim360ClientException(IRestResponse response) : base(response.Content) {
            Response = response;
        }
    }
}
