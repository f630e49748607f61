/*
 * Uploads local files, and whole directory trees, into a project through a three-step flow. First
 * an upload record is created. Then the file bytes are posted as a multipart form to the URL that
 * record returns, along with its fields. Finally a file item is created from the record.
 * UploadDirectory finds or creates a folder for each directory, uploads its files into it, and
 * recurses into subdirectories. Failures are logged and reported as false instead of being thrown.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

using Alrinor.Sprout.Service.Contracts.Procore;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class ProcoreClient : IProcoreClient
    {
        /// <summary>
        /// Runs the three steps in order and stops with false at the first one that fails.
        /// parentFolderId and checkIfItemExists only reach the final creation step.
        /// </summary>
        public async Task<bool> UploadFile(
            string projectId,
            string fileName,
            CancellationToken cancellationToken,
            string parentFolderId = default,
            bool checkIfItemExists = default)
        {
            try
            {
                // Create the upload record
                var procoreUploadResponse = await CreateUpload(projectId, fileName, cancellationToken);
                if (procoreUploadResponse == null)
                {
                    return false;
                }

                // Upload the file to the returned upload URL
                var isUploadSuccess = await UploadFile(fileName, procoreUploadResponse, cancellationToken);
                if (!isUploadSuccess)
                {
                    return false;
                }

                // Create the file in Procore
                var isSuccess = await CreateFileImpl(projectId, parentFolderId, fileName, procoreUploadResponse, cancellationToken, checkIfItemExists);
                return isSuccess;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Returns false without sending anything if the upload record is null, the name is empty,
        /// or the file does not exist locally.
        /// </summary>
        private static async Task<bool> UploadFile(string fileName, ProcoreUploadResponse procoreUploadResponse, CancellationToken cancellationToken)
        {
            var isSuccess = default(bool);

            if (procoreUploadResponse == null || string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return isSuccess;
            }

            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The boundary is a run of dashes followed by a 32-character hex GUID, so each
                    // request gets its own boundary.
                    var formData = new MultipartContent("form-data", "-----------------------------" + Guid.NewGuid().ToString("N"));

                    // Each field from the upload record becomes its own form part. They are added
                    // before the file part, because S3 form posts ignore fields that come after
                    // the file.
                    foreach (var keyValuePair in procoreUploadResponse.Fields)
                    {
#pragma warning disable IDISP007
                        var stringContent = new StringContent(keyValuePair.Value, null, null);
#pragma warning restore IDISP007
                        stringContent.Headers.TryAddWithoutValidation("Content-Disposition", $"form-data; name=\"{keyValuePair.Key}\";");
                        formData.Add(stringContent);
                    }

                    // File needs to be uploaded in the below format.
                    // If the name is anything other than "file" S3 upload fails.
#pragma warning disable IDISP007
                    var content = new ByteArrayContent(File.ReadAllBytes(fileName));
                    // Only the name part of the path is sent, so local directories never reach the
                    // server.
                    content.Headers.TryAddWithoutValidation("Content-Disposition", $"form-data; name=\"file\"; filename=\"{Path.GetFileName(fileName)}\";");
                    formData.Add(content);
#pragma warning restore IDISP007

                    var response = await httpClient.PostAsync(procoreUploadResponse.Url, formData, cancellationToken);
                    // Success means a 2xx status only; the response body is not read.
                    isSuccess = response.IsSuccessStatusCode;
                }
            }
            catch (Exception e)
            {
                Logger.Debug(e);
                isSuccess = false;
            }

            return isSuccess;
        }

        public async Task<bool> UploadDirectory(
            DirectoryInfo directoryInfo,
            string projectId,
            string parentFolderId,
            CancellationToken cancellationToken)
        {
            try
            {
                // The folder's Id becomes the parent for every file and subfolder below. A null
                // asset makes the next use throw, which is caught and returns false.
                var asset = await CreateFolderIfNotExistsByName(projectId, parentFolderId, directoryInfo.Name, cancellationToken);

                foreach (var fileInfo in directoryInfo.EnumerateFiles())
                {
                    // Each file upload's result is ignored, so one failed file neither stops the
                    // loop nor changes the result.
                    await UploadFile(projectId, fileInfo.FullName, cancellationToken, asset.Id, true);
                }

                foreach (var info in directoryInfo.EnumerateDirectories())
                {
                    // Nested results are ignored too. True therefore only means that no exception
                    // escaped at this level.
                    await UploadDirectory(info, projectId, asset.Id, cancellationToken);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Debug(e);
                return false;
            }
        }
    }
}
