/*
 * Downloads a file to disk and creates Procore folder and file records through a RestSharp client.
 * Callback-style ExecuteAsync calls are turned into awaitable tasks with TaskCompletionSource.
 * Download checks its inputs and creates the target directory. It asks the caller before replacing
 * an existing file and writes bytes only when the inner download succeeded. UploadFile references
 * the Uuid of an earlier upload response and can look for a same-named item in the parent folder,
 * which it then patches instead of posting a new record.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Procore;
using Newtonsoft.Json;
using RestSharp;

namespace Alrinor.Sprout.Service.Clients.Procore
{
  internal sealed partial class ProcoreClient : IProcoreClient
  {
    #region Download
    /// <summary>
    /// Returns without writing in these cases: an empty url or path, a path with no directory part,
    /// a caller who declines to overwrite, or an inner download that is null or has errors. Only
    /// exceptions are logged and rethrown.
    /// </summary>
    public async Task Download(string url, string filePath, Func<string, bool> overwriteExistingFile, CancellationToken cancellationToken)
    {
      if (string.IsNullOrEmpty(url))
        return;

      if (string.IsNullOrEmpty(filePath))
        return;

      try
      {
        var directory = Path.GetDirectoryName(filePath);
        if (string.IsNullOrEmpty(directory))
          return;

        if (!Directory.Exists(directory))
          Directory.CreateDirectory (directory);

        // A null callback means an existing file is overwritten. If the callback returns false for
        // an existing file, nothing is downloaded.
        if (System.IO.File.Exists(filePath) &&
            overwriteExistingFile != null && !overwriteExistingFile.Invoke(filePath))
          return;

        var result = await this.Download(url, cancellationToken);
        if (result == null || result.HasErrors)
          return;

        File.WriteAllBytes(filePath, result.Result);
      }
      catch (Exception ex)
      {
        Logger.Error(ex);
        throw;
      }
    }
    #endregion
    #region GetFolder
    /// <summary>
    /// Completes with null unless the service answers 200 OK. The query runs against the root
    /// folder only.
    /// </summary>
    public Task<Asset> GetFolder(string projectId, string folderName)
    {
      var cts = new TaskCompletionSource<Asset>();
      var request = new RestRequest(FindFolderEndPoint, Method.GET);
      request.AddQueryParameter("project_id", projectId);
      request.AddUrlSegment("parent_folder_id", "root");
      request.AddUrlSegment("name", folderName);

      // The callback completes the task; any status other than 200 OK gives null instead of an
      // exception.
      this.restClient.ExecuteAsync(request, r =>
      {
        if (r.StatusCode == HttpStatusCode.OK)
        {
          var folderResponse = this.deserializer.Deserialize<ProcoreFolderResponse>(r);
          // The project id is copied onto the response so the Asset created from it carries it.
          folderResponse.ProjectId = projectId;
          var result = new Asset(folderResponse.Id, folderResponse.Name, AssetKind.Folder, folderResponse);
          cts.SetResult(result);
          return;
        }
        cts.SetResult(null);
      });
      return cts.Task;
    }
    #endregion
    #region UploadFolder
    /// <summary>
    /// Completes with null unless the service answers 201 Created.
    /// </summary>
    public Task<ProcoreUploadResponse> UploadFolder(string projectId, string folderId)
    {
      var cts = new TaskCompletionSource<ProcoreUploadResponse>();
      var request = new RestRequest(FilesEndPoint, Method.POST);

      request.AddQueryParameter("project_id", projectId);
      request.AddJsonBody(new { parent_id = folderId, is_file = false, is_private = false });
      this.restClient.ExecuteAsync(request, r =>
      {
        if (r.StatusCode != HttpStatusCode.Created)
        {
          cts.SetResult(null);
          return;
        }

        var response = this.deserializer.Deserialize<ProcoreUploadResponse>(r);

        cts.SetResult(response);
      });
      return cts.Task;
    }
    #endregion
    #region UploadFile
    public async Task<bool> UploadFile(string fileName, string projectId, string parentFolderId, ProcoreUploadResponse upload, bool checkIfItemExists,
      CancellationToken cancellationToken)
    {
      // Only the last path segment is used as the remote name, so "C:\docs\a.pdf" becomes "a.pdf".
      var name = Path.GetFileName(fileName);
      string assetId = null;

      if (checkIfItemExists)
      {
        var response = await this.GetFoldersAndFiles(projectId, parentFolderId, cancellationToken);
        if (response.Result != null)
        {
          // string.Equals is ordinal and case-sensitive, so "A.pdf" does not match "a.pdf". Only
          // the first match is used.
          foreach (var asset in response.Result.Where(x => string.Equals(name, x.Name)))
          {
            assetId = asset.Id;
            break;
          }
        }
      }

      var cts = new TaskCompletionSource<bool>();

      RestRequest request;

      if (!string.IsNullOrEmpty(assetId))
      {
        request = new RestRequest(UpdateFileEndPoint, Method.PATCH);
        request.AddUrlSegment("id", assetId);
      }
      else
      {
        request = new RestRequest(FilesEndPoint, Method.POST);
      }

      request.AddQueryParameter("project_id", projectId);
      request.AddJsonBody(new
      {
        file = new
        {
          parent_id = parentFolderId,
          name = name,
          is_file = false,
          is_private = false,
          upload = upload.Uuid
        }
      });

      var handle = this.restClient.ExecuteAsync(request, r =>
      {
        // Success means 201 Created for the POST request and 200 OK for the PATCH request.
        cts.SetResult(r.StatusCode == (string.IsNullOrEmpty(assetId) ? HttpStatusCode.Created : HttpStatusCode.OK));
      });

      // Cancelling the token aborts the in-flight request through the handle returned by
      // ExecuteAsync.
      cancellationToken.Register(handle.Abort);
      return await cts.Task;
    }
    #endregion
  }
}
