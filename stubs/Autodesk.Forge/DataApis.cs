// Stand-in for the Forge SDK's data management calls (hubs, projects, folders, items, versions, storage objects),
// each a REST call on the configured base address.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Forge.Model;

namespace Autodesk.Forge
{
    /// <summary>
    /// Each call is one REST request through ApiBase, so an error status comes back in the response
    /// rather than as the ApiException that the Forge SDK throws. GetObject ignores range and
    /// always copies the whole object into the file at path, whereas the Forge SDK sends range as a
    /// Range header to fetch only part of the object.
    /// </summary>
    public interface IHubsApi
    {
        Task<DynamicJsonResponse> GetHubsAsync();
    }

    public interface IProjectsApi
    {
        Task<DynamicJsonResponse> GetHubProjectsAsync(string hubId);

        Task<DynamicJsonResponse> GetProjectTopFoldersAsync(string projectId);
    }

    public interface IFoldersApi
    {
        Task<DynamicJsonResponse> GetFolderContentsAsync(string projectId, string folderId);
    }

    public interface IItemsApi
    {
        Task<DynamicJsonResponse> GetItemTipVersionAsync(string projectId, string itemId);

        Task<DynamicJsonResponse> GetItemVersionsAsync(string projectId, string itemId);
    }

    public interface IVersionsApi
    {
        Task<DynamicJsonResponse> CreateStorageAsync(string projectId, BatchPayload<ObjectCreationData> body);

        Task<DynamicJsonResponse> PostVersionAsync(string projectId, BatchPayload<ObjectCreationData> body);
    }

    public interface IObjectsApi
    {
        Task<DynamicJsonResponse> GetFileProcessingStatusAsync(string fileKey, string content, string format);

        Task<DynamicJsonResponse> RetrieveFileDownloadSignedUrlAsync(string fileKey, string content, string disposition, bool uncompressed, string region, int? minutesExpiration);

        Task RetrieveAndSaveFileAsync(RetrieveFileDownloadStatus status);

        void GetObject(string bucketKey, string objectName, string range, string path);

        Task<DynamicJsonResponse> CreateObjectAsync(string bucketKey, string objectName, string path);
    }

    public class HubsApi : ApiBase, IHubsApi
    {
        public HubsApi(Configuration configuration) : base(configuration)
        {
        }

        public Task<DynamicJsonResponse> GetHubsAsync() => GetAsync("project/v1/hubs");
    }

    public class ProjectsApi : ApiBase, IProjectsApi
    {
        public ProjectsApi(Configuration configuration) : base(configuration)
        {
        }

        public Task<DynamicJsonResponse> GetHubProjectsAsync(string hubId) => GetAsync("project/v1/hubs/" + Uri.EscapeDataString(hubId) + "/projects");

        public Task<DynamicJsonResponse> GetProjectTopFoldersAsync(string projectId) => GetAsync("data/v1/projects/" + Uri.EscapeDataString(projectId) + "/topFolders");
    }

    public class FoldersApi : ApiBase, IFoldersApi
    {
        public FoldersApi(Configuration configuration) : base(configuration)
        {
        }

        public Task<DynamicJsonResponse> GetFolderContentsAsync(string projectId, string folderId) =>
            GetAsync("data/v1/projects/" + Uri.EscapeDataString(projectId) + "/folders/" + Uri.EscapeDataString(folderId) + "/contents");
    }

    public class ItemsApi : ApiBase, IItemsApi
    {
        public ItemsApi(Configuration configuration) : base(configuration)
        {
        }

        public Task<DynamicJsonResponse> GetItemTipVersionAsync(string projectId, string itemId) =>
            GetAsync("data/v1/projects/" + Uri.EscapeDataString(projectId) + "/items/" + Uri.EscapeDataString(itemId) + "/tip");

        public Task<DynamicJsonResponse> GetItemVersionsAsync(string projectId, string itemId) =>
            GetAsync("data/v1/projects/" + Uri.EscapeDataString(projectId) + "/items/" + Uri.EscapeDataString(itemId) + "/versions");
    }

    public class VersionsApi : ApiBase, IVersionsApi
    {
        public VersionsApi(Configuration configuration) : base(configuration)
        {
        }

        public Task<DynamicJsonResponse> CreateStorageAsync(string projectId, BatchPayload<ObjectCreationData> body) =>
            PostJsonAsync("data/v1/projects/" + Uri.EscapeDataString(projectId) + "/storage", body);

        public Task<DynamicJsonResponse> PostVersionAsync(string projectId, BatchPayload<ObjectCreationData> body) =>
            PostJsonAsync("data/v1/projects/" + Uri.EscapeDataString(projectId) + "/versions", body);
    }

    public class ObjectsApi : ApiBase, IObjectsApi
    {
        public ObjectsApi(Configuration configuration) : base(configuration)
        {
        }

        public Task<DynamicJsonResponse> GetFileProcessingStatusAsync(string fileKey, string content, string format) =>
            GetAsync("oss/v2/files/" + fileKey + "/status?content=" + content + "&format=" + format);

        public Task<DynamicJsonResponse> RetrieveFileDownloadSignedUrlAsync(string fileKey, string content, string disposition, bool uncompressed, string region, int? minutesExpiration) =>
            GetAsync("oss/v2/files/" + fileKey + "/signeddownload?content=" + content + "&disposition=" + disposition + "&uncompressed=" + uncompressed.ToString().ToLowerInvariant());

        public async Task RetrieveAndSaveFileAsync(RetrieveFileDownloadStatus status)
        {
            using (var http = new HttpClient())
            using (Stream source = await http.GetStreamAsync(status.Url).ConfigureAwait(false))
            using (Stream target = File.Create(status.DownloadPath))
            {
                await source.CopyToAsync(target).ConfigureAwait(false);
            }
        }

        public void GetObject(string bucketKey, string objectName, string range, string path)
        {
            using (Stream source = GetStreamAsync("oss/v2/buckets/" + Uri.EscapeDataString(bucketKey) + "/objects/" + Uri.EscapeDataString(objectName)).Result)
            using (Stream target = File.Create(path))
            {
                source.CopyTo(target);
            }
        }

        public Task<DynamicJsonResponse> CreateObjectAsync(string bucketKey, string objectName, string path) =>
            SendAsync(HttpMethod.Put, "oss/v2/buckets/" + Uri.EscapeDataString(bucketKey) + "/objects/" + Uri.EscapeDataString(objectName), new ByteArrayContent(File.ReadAllBytes(path)));
    }
}
