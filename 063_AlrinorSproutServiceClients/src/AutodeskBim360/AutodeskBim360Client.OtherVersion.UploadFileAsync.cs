namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using Alrinor.Sprout.Service.Clients.Utilities;
    using Alrinor.Sprout.Service.Contracts;
    using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
    using Newtonsoft.Json.Linq;
    using NLog;

    /// <summary>
    /// This is the client class for autodesk-bim360
    /// </summary>
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        /// <summary>
        /// The login
        /// </summary>
        private readonly Login login;

        /// <summary>
        /// The autodesk bim360 endpoints
        /// </summary>
        private readonly AutodeskBim360Endpoints autodeskBim360Endpoints = new AutodeskBim360Endpoints();

        /// <summary>
        /// Initializes a new instance of the <see cref="AutodeskBim360Client" /> class.
        /// </summary>
        public AutodeskBim360Client()
        {
            this.login = new Login();
        }

        /// <summary>
        /// Upploads the file asynchronous.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="type">The type.</param>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="folderId">The folder identifier.</param>
        /// <param name="checkIfItemExists">if set to <c>true</c> [check if item exists].</param>
        public async Task UpploadFileAsync(string path, string type, string projectId, string folderId, bool checkIfItemExists = false)
        {
            var nlog = LogService.Logger;

            // check if the current authorized-user is having write access to that folder
            var hasWriteAccessTask = this.HasWriteAccess(folderId, projectId, path, type);

            // check if the item already exists and user wants to override the version.
            if (checkIfItemExists && await this.CheckItemExists(path, projectId, folderId) is string id && !this.FileExistsInFolder(id, path))
            {
                // This returns only when CheckItemExists yields a string id and FileExistsInFolder
                // is false for it. Nothing is uploaded in that case.
                return;
            }

            // register the file with the storage server (just login to the server and area)
            string fileNameForUrl = this.GetFileNameForUrl(path, type);
            string endpoint = this.CreateEndpointForStorage(projectId, folderId, fileNameForUrl);
            string jsonObj = this.CreateJsonForStorage(path);
            // The result is dynamic, so Token and StorageId are resolved at runtime. A response
            // without them fails on first use, outside the try block.
            dynamic blob = await this.MakePostCallAsync(endpoint, jsonObj);

            // put the file on the blob storage
            await this.UploadFileOnStorage(path, projectId, blob.Token);

            // upload reference
            if (!await hasWriteAccessTask)
            {
                // The write-access check has been running since the start of the method and is
                // awaited only here, so the file is already in storage when this returns. A user
                // without write access gets no registration and no log entry.
                return;
            }

            // Registration uses the StorageId returned by the storage reservation above, so it
            // must follow that call.
            string uploadEndpoint = this.CreateEndpointForUploadReferencBim360(projectId);
            string uploadJson = this.CreateJsonForUploadReferenceBim360(folderId, path, blob.StorageId);
            try
            {
                dynamic uploadResult = await this.MakePostCallAsync(uploadEndpoint, uploadJson);
            }
            catch (Exception ex)
            {
                // Registration errors are logged and swallowed, so the caller's task completes
                // normally even though the stored file is never placed in the folder.
                nlog.Error($"Upload not successfull for the file :- {path} and url :- {uploadEndpoint}", ex.Message);
            }
        }
    }
}
