/*
 * Lists, uploads and downloads assets through the shared restClient against the "images" resource.
 * Alo requests one page of assets and maps the dynamic JSON reply into Asset objects. UploadAsync
 * posts a single file as multipart form data and reports success only on HTTP 200.
 * UploadDirectoryAsync walks a directory tree and calls UploadAsync for each file.
 * DownloadAssetAsync makes no request and returns an empty array.
 */
using Alrinor.Sprout.Diagnostics;
using Alrinor.Sprout.ExceptionHandling;
using Alrinor.Sprout.Service.Clients.Exceptions;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;

#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed. Consider applying the 'await' operator to the result of the call.
namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
    /// <summary>
    /// Represents an implementation of <see cref="IBricsys247Client"/>.
    /// </summary>
    internal sealed partial class Bricsys247Client : IBricsys247Client
    {
        private async Task<List<Asset>> Alo()
        {
            RestRequest request = new RestRequest("images", Method.GET);

            request.AddParameter("includeRoot", "false");
            request.AddParameter("fileUploadedDate", "999");
            request.AddParameter("kPageNum", "1");
            request.AddParameter("sortOrder", "desc");

            IRestResponse response = await restClient.ExecuteGetAsync(request);
            // The reply is parsed without a schema, so member access such as abc.Assets is
            // resolved at runtime and a change in the JSON shape only surfaces when this line
            // runs.
            dynamic abc = JsonConvert.DeserializeObject(response.Content);
            List<Asset> list = new List<Asset>();
            // Each entry in Assets becomes one Asset; both time fields are read from UpdatedAt,
            // while Versions and Favorite are fixed values rather than taken from the reply.
            foreach (var item in abc.Assets)
            {
                list.Add(new Asset()
                {
                    Name = item.Name,
                    Id = item.AssetId,
                    CreatedTime = item.UpdatedAt,
                    UpdatedTime = item.UpdatedAt,
                    Size = item.AssetSizeInKb,
                    Versions = int.MaxValue,
                    Favorite = false
                });
            }
            return list;
        }

        /// <summary>
        /// Uploads a file to the given Bricsys247 folder.
        /// </summary>
        /// <param name="fileName">The file path.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task representing the asynchronous upload operation.</returns>
        public async Task<bool> UploadAsync(string fileName, CancellationToken cancellationToken)
        {
            // A null, empty or nonexistent path returns false before any request is built.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return false;
            }

            try
            {
                var request = new RestRequest("images", Method.POST)
                {
                    AlwaysMultipartFormData = true
                };
                // The form field is named after the bare file name, while the content is read from
                // the full path.
                request.AddFile(Path.GetFileName(fileName), fileName, null);
                var response = await restClient.ExecutePostTaskAsync(request, cancellationToken);
                // Only 200 counts as success, so a 201 or 204 reply also yields false.
                return response.StatusCode == System.Net.HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                // Any exception thrown while building or sending the request is logged at debug
                // level, and the method then returns false instead of rethrowing.
                Logger.Debug(ex);
            }

            return false;
        }

        /// <summary>
        /// Uploads a directory to the given Bricsys247 folder.
        /// </summary>
        /// <param name="directoryInfo">The directory.</param>
        /// <param name="folderId">The target Bricsys folder id.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task representing the asynchronous upload operation.</returns>
        public async Task UploadDirectoryAsync(DirectoryInfo directoryInfo, string folderId, CancellationToken cancellationToken)
        {
            // Files are uploaded one at a time before any subdirectory, and each Boolean result is
            // discarded, so one failed file does not stop the walk.
            foreach (var file in directoryInfo.EnumerateFiles())
            {
                await UploadAsync(file.FullName, cancellationToken);
            }

            foreach (var subDirectory in directoryInfo.EnumerateDirectories())
            {
                // Recursion covers the whole tree depth first, passing an empty string as the
                // folder id at every nested level; the token reaches only UploadAsync, and the
                // loops do not check it.
                await UploadDirectoryAsync(subDirectory, "", cancellationToken);
            }
        }

        public async Task<byte[]> DownloadAssetAsync(string assetId, CancellationToken cancellationToken)
        {
            // Returns an already completed task holding a zero-length array.
            return await Task.FromResult(new byte[] { });
        }
    }
}
