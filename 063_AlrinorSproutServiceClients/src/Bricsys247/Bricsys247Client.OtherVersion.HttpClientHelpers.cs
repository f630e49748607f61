/*
 * Talks to the Bricsys247 REST API to list folders and folder contents, upload files and share
 * folders, and download documents to disk. Most methods build a fresh InternalHttpClient from
 * HttpClientFactory with either network-credential or bearer-token authentication, while
 * DownloadDocument uses the shared restClient field. Uploads flow from UploadFolder to UploadItem
 * for each file, then to UploadFile, which does a two-step form-then-multipart exchange. Downloads
 * flow from the dictionary overload of Download to the single-document overload, then to
 * DownloadDocument, whose bytes are written to the target path. Most failures become empty lists,
 * false, log entries or failed telemetry rather than exceptions; GetFolders is the exception and
 * rethrows.
 */
using Alrinor.Sprout.Service.Clients.TermsOfService;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Service.Contracts.Serialization;
using Alrinor.Sprout.Telemetry.Contracts;
using Microsoft.CSharp.RuntimeBinder;
using NLog;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Clients.Authentication;
using Alrinor.Sprout.Service.Contracts.Bricsys247.Response;
using Alrinor.Sprout.Telemetry;

namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
    internal sealed partial class Bricsys247Client : IBricsys247Client
    {
        /// <summary>
        /// Retrieves a list of folders based on provided RestSharp properties.
        /// </summary>
        /// <param name="parameters">Properties used to fill the request endpoint.</param>
        /// <param name="cancellationToken">Token created by <see cref="CancellationTokenSource"/>.</param>
        private async Task<List<Asset>> GetFolders(IEnumerable<Parameter> parameters, CancellationToken cancellationToken)
        {
            // Starts empty and is returned unchanged when the response fails or carries no folder
            // list.
            List<Asset> allFolders = new List<Asset>();

            using (ServiceTelemetryTracker.StartNew(Constants.GetFoldersTelemetryName, Constants.ApsServiceName))
            {
                InternalHttpClient internalHttpClient = HttpClientFactory.CreateRestClient(AuthenticationType.NetworkCredential);

                // The base address comes from the parameter named Constants.UriName. If it is
                // absent, UriBuilder receives null and throws ArgumentNullException, which happens
                // outside the try block and so is not logged here.
                var uriBuilder = new UriBuilder(parameters.FirstOrDefault(x => x.Name == Constants.UriName)?.Value as string);
                // Setting Path replaces any path in the supplied address, so only its scheme, host
                // and port carry over.
                uriBuilder.Path = $"api/rest/v1/sites/247/folders";

                var request = new RestRequest(uriBuilder.Uri.ToString(), Method.GET, DataFormat.Json);
                request.AddHeader(Constants.RestSharpContentType, Constants.ApplicationJsonContentType);
                // The null-conditional operator makes a missing ID or API key parameter yield a
                // null value instead of throwing.
                request.AddParameter(Constants.ID, parameters.FirstOrDefault(x => x.Name == Constants.ID)?.Value.ToString());
                request.AddParameter(Constants.BricsysAPIKey, parameters.FirstOrDefault(x => x.Name == Constants.BricsysAPIKey)?.Value.ToString());
                request.AddParameter(Constants.RestSharpContentType, Constants.ApplicationJsonContentType);

                try
                {
                    var response = await internalHttpClient.ExecuteAsync<ListFoldersResponse>(request, cancellationToken);

                    // A successful status alone does not guarantee that the folder list was
                    // deserialized, so both conditions are checked.
                    if (response.IsSuccessful && response.Data.Folders != null)
                    {
                        allFolders = response.Data.Folders;
                    }
                    else
                    {
                        return allFolders;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged at debug level and rethrown, unlike the other
                    // methods here, which turn failures into empty or false results.
                    Logger.Debug(ex);
                    throw ex;
                }
            }
            return allFolders;
        }

        /// <summary>
        /// Retrieves a list of documents based on provided RestSharp properties.
        /// </summary>
        private async Task<List<Asset>> GetDocuments(string folderId, string documentName, CancellationToken cancellationToken)
        {
            List<Asset> allDocuments = new List<Asset>();
            ServiceResult<object> serviceResult = new ServiceResult<object>();

            using (ServiceTelemetryTracker.StartNew(Constants.GetFoldersTelemetryName, Constants.ApsServiceName))
            {
                // Uses bearer-token authentication, whereas the folder listing uses network
                // credentials.
                InternalHttpClient restClient = HttpClientFactory.CreateRestClient(AuthenticationType.BearerToken, serviceResult);

                // The path is relative, so the host comes from the client the factory configured;
                // folderId is inserted as given.
                var request = new RestRequest($"/api/rest/v1/sites/247/folders/{folderId}/contents/", Method.GET, DataFormat.Json);
                request.AddParameter(Constants.ContentType, Constants.ApplicationJsonContentType);
                request.AddParameter(Constants.Version, Constants.Version02);

                // There is no try/catch here, so transport exceptions reach the caller, while an
                // unsuccessful response yields the empty list.
                var response = await restClient.ExecuteAsync<DocumentList>(request, cancellationToken);

                if(response.IsSuccessful && response.Data.Documents != null)
                {
                    allDocuments = response.Data.Documents;
                }
            }

            return allDocuments;
        }

        /// <summary>
        /// Uploads a file to Upload Service and retrieves a response information.
        /// </summary>
        /// <param name="fileName">Path and name of the file to be uploaded.</param>
        /// <param name="cancellationToken">Token created by <see cref="CancellationTokenSource"/>.</param>
        private async Task<bool> UploadFile(string fileName, CancellationToken cancellationToken)
        {
            InternalHttpClient restClient = HttpClientFactory.CreateRestClient(AuthenticationType.NetworkCredential);
            // Step one of the upload: this POST returns the form target and fields needed for the
            // actual file transfer.
            var request = new RestRequest(Constants.UploadProofFileApiUrl, Method.POST, DataFormat.Json);

            request.AddParameter(Constants.ContentType, Constants.ApplicationJsonContentType);
            request.AddParameter(Constants.BricsysAPIKey, Constants.BricsysAPIKeyValue);
            request.AddParameter(Constants.FileName, fileName);
            request.AddParameter(Constants.Version, Constants.Version02);

            var response = await restClient.ExecuteAsync<FormUploadResponse>(request, cancellationToken);
            if (response.IsSuccessful)
            {
                // Step two sends the file as a multipart form to the FormAction address with the
                // returned Fields, and its outcome becomes the method's result.
                bool isFileUploaded = await restClient.UploadFileWithMultipartFormAsync(response.Data.Data.FormAction, response.Data.Data.Fields, fileName, cancellationToken);
                return isFileUploaded;
            }

            // Reached when step one fails, in which case no file transfer is attempted.
            return false;
        }

        /// <summary>
        /// Uploads all files in the directory to a folder on Upload Service.
        /// </summary>
        /// <param name="directoryInfo">Directory where proof files are located.</param>
        /// <param name="folderId">Folder indentifier.</param>
        /// <param name="cancellationToken">Token created by <see cref="CancellationTokenSource"/>.</param>
        private async Task UploadFolder(DirectoryInfo directoryInfo, string folderId, CancellationToken cancellationToken)
        {
            var tasks = new List<Task>();
            // EnumerateFiles lists only the top level of the directory. Each upload task is
            // started before any is awaited, so the uploads run concurrently, all with
            // checkForLatestVersion set to false.
            foreach (var fileInfo in directoryInfo.EnumerateFiles())
            {
                tasks.Add(UploadItem(fileInfo.FullName, folderId, false, cancellationToken));
            }

            // If any UploadItem throws, the exception surfaces here and the sharing step is
            // skipped. Items that return early after a warning do not count as failures, so
            // sharing still proceeds.
            await Task.WhenAll(tasks);

            var restClientShareFolder = HttpClientFactory.CreateRestClient(AuthenticationType.NetworkCredential);
            var requestForShareFolder = new RestRequest($"/documents/share/folders/{folderId}/users", Method.POST, DataFormat.Json);
            requestForShareFolder.AddParameter(Constants.ContentType, Constants.ApplicationJsonContentType);
            requestForShareFolder.AddParameter(Constants.BricsysAPIKey, Constants.BricsysAPIKeyValue);
            // The same constant body is sent for every folder.
            requestForShareFolder.AddParameterWithBody(Constants.ShareFolderBody);

            var shareFolderResponse = await restClientShareFolder.ExecuteAsync(requestForShareFolder, cancellationToken);
            // The sharing outcome is only logged; the method returns normally either way.
            if (shareFolderResponse.IsSuccessful)
            {
                Logger.Debug(Constants.ShareFolderSuccessMessage, folderId);
            }
            else
            {
                Logger.Warn("Sharing folder " + folderId + " did not succeed");
            }
        }

        /// <summary>
        /// Uploads the file to Upload Service and retrieves document id.
        /// </summary>
        /// <param name="fileName">File path.</param>
        /// <param name="folderId">Folder indentifier.</param>
        /// <param name="checkForLatestVersion">DB Load JSON flag.</param>
        /// <param name="cancellationToken">Token created by <see cref="CancellationTokenSource"/>.</param>
        private async Task UploadItem(string fileName, string folderId, bool checkForLatestVersion, CancellationToken cancellationToken)
        {
            // If the file being passed to the Upload services does not exist in their correct path, the upload fails with 400 Bad Request.
            var fileInfo2 = new FileInfo(fileName);
            var fileDirInfo = fileInfo2.Directory;
            // For example, "C:\proofs\part.obj" checks for "C:\proofs\part.stl". A file that
            // already ends in .stl checks itself.
            var chkPath = Path.Combine(fileDirInfo.ToString(), Path.GetFileNameWithoutExtension(fileName) + ".stl");

            if (!File.Exists(chkPath))
            {
                Logger.Warn(fileName + " does not exist in the directory");
                return;
            }
            
            // Returns false both when the form request fails and when the multipart upload fails.
            bool isFileUploaded = await UploadFile(fileName, cancellationToken);
            if (!isFileUploaded)
            {
                Logger.Warn(fileName + " - Warning to debug in the Upload Service");
                return;
            }

            var vmShareRestClient = HttpClientFactory.CreateRestClient(AuthenticationType.BearerToken);
            // The route is built by concatenation: the bool renders as "True" or "False", followed
            // by Constants.FileParameter and the full file path as passed in.
            var uploadFileRequest = new RestRequest(Constants.UploadServicesPath + checkForLatestVersion + Constants.FileParameter + fileName, Method.GET, DataFormat.Json);
            uploadFileRequest.AddParameter(Constants.ContentType, Constants.ApplicationJsonContentType);
            uploadFileRequest.AddParameter(Constants.VmShareScope, Constants.VmShareScopeValue);
            // The response is deserialized into an ExpandoObject so that its fields can be read
            // dynamically below.
            var uploadResponse = await vmShareRestClient.ExecuteAsync<ExpandoObject>(uploadFileRequest, cancellationToken);

            if (uploadResponse.IsSuccessful)
            {
                dynamic document = uploadResponse.Data;
                // The body must contain a document object with an id. A missing member throws
                // RuntimeBinderException, which is not caught here and reaches the Task.WhenAll in
                // UploadFolder.
                document = document.document;
                // The document id is only written to the console, not returned.
                Console.WriteLine("documentId is " + document.id);
            }
        }

        /// <summary>
        /// Downloads a file from Bricsys247 as a binary stream and writes it to a given path. 
        /// </summary>
        /// <param name="documentId">Identifier of the document.</param>
        /// <param name="fileName">Path of the file to be written.</param>
        /// <param name="overwriteExistingFile">Delegate that represents the method to overwrite the file.</param>
        private async Task Download(string documentId, string fileName, Func<string, bool> overwriteExistingFile)
        {
            // Captured by the continuation lambda, so a failure inside it is visible to the
            // finally block.
            bool isFailure = false;

            using (var telemetryTracker = ServiceTelemetryTracker.StartNew(Constants.DownloadDocumentTelemetryName, Constants.ApsServiceName))
            {
                try
                {
                    // Download the file from Bricsys247.
                    using (ServiceTelemetryTracker.StartNew(Constants.DownloadFileBoltTelemetryName, Constants.ApsServiceName))
                    {
                        // ContinueWith with an async lambda yields a nested task. Unwrap makes the
                        // await wait for the whole lambda, including the file write, and lets its
                        // exceptions reach the catch below. Without it, the await would finish as
                        // soon as the lambda hit its first await.
                        await DownloadDocument(documentId)
                            .ContinueWith(async t =>
                        {
                            string directory = Path.GetDirectoryName(fileName);
                            TermsOfServiceOperationParameters telemetryParameters = new TermsOfServiceOperationParameters
                            {
                                CallerService = Constants.BricsysClientName
                            };

                            // Get or Create a directory if it doesn't already exist.
                            var folderStructureExists = await fileOperation.TryGetTargetFolderOrCreate(directory, telemetryParameters);
                            if (folderStructureExists)
                            {
                                // Check whether the file exists at the given path and delete it if confirmed.
                                if (File.Exists(fileName) && overwriteExistingFile(fileName))
                                {
                                    File.Delete(fileName);
                                }

                                // Copy file to the disk.
                                using (Stream sourceStream = new MemoryStream(t.Result.Result),
                                    destinationStream = new FileStream(fileName, FileMode.CreateNew, FileAccess.ReadWrite))
                                {
                                    await sourceStream.CopyToAsync(destinationStream);
                                }
                            }
                            else
                            {
                                Logger.Debug($"Unable to create folder structure for {fileName}");
                                // No exception is raised on this path, so the failure shows up
                                // only in telemetry and the debug log.
                                isFailure = true;
                            }
                        }).Unwrap();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and reported to telemetry but not rethrown. The
                    // per-file catch in the dictionary overload therefore sees only exceptions
                    // raised outside this try.
                    isFailure = true;
                    Logger.Debug(ex);
                }
                finally
                {
                    // Runs in finally so that telemetry is posted on both the success and failure
                    // paths.
                    telemetryTracker.StopAndPost(isFailure);
                }
            }
        }

        /// <summary>
        /// Downloads files one by one from a collection.
        /// </summary>
        /// <param name="assets">Map of files to be downloaded.</param>
        /// <param name="overwriteExistingFile">Delegate that represents the method to overwrite the file.</param>
        private async Task Download(Dictionary<Asset, string> assets, Func<string, bool> overwriteExistingFile)
        {
            ServiceTelemetryTracker telemetryTracker = null;
            try
            {
                // A null or empty map returns before any tracker starts, so no telemetry is
                // posted.
                if (assets == null || assets.Count == 0)
                {
                    return;
                }

                telemetryTracker = ServiceTelemetryTracker.StartNew(Constants.DownloadSetTelemetryName, Constants.ApsServiceName);
                bool isSuccess = true;
                // Downloads run one at a time, each awaited before the next, and a failing entry
                // does not stop the rest.
                foreach (var file in assets)
                {
                    try
                    {
                        // The key's Id is the document id, and the value is the target file path.
                        await Download(file.Key.Id, file.Value, overwriteExistingFile);
                    }
                    catch (Exception ex)
                    {
                        Logger.Debug(ex);
                        Logger.Debug(Constants.ProcessingAssetForDownloadMessage, file.Key.Name);
                        isSuccess = false;
                    }
                }

                telemetryTracker.StopAndPost(isSuccess);
            }
            catch (Exception ex)
            {
                // The null-conditional is needed because the exception may occur before the
                // tracker is assigned.
                telemetryTracker?.StopAndPost(false);
                Logger.Debug(ex);
            }
        }

        /// <summary>
        /// Retrieves the Bricsys247 file
        /// </summary>
        /// <param name="documentId">Identifier of the document.</param>
        private Task<ServiceResult<byte[]>> DownloadDocument(string documentId)
        {
            // The relative URI is resolved against the base address of the shared restClient
            // field.
            var request = new RestRequest(new Uri("/api/rest/v1/sites/247/documents/dl", UriKind.Relative), Method.GET);
            request.AddParameter("type", "hdl");
            request.AddParameter("id", documentId);

            // Bridges RestSharp's callback-style ExecuteAsync to a Task the caller can await.
            var taskCompletion = new TaskCompletionSource<ServiceResult<byte[]>>();
            restClient.ExecuteAsync(request, response =>
            {
                // Only SetResult is called, so the task completes successfully even on HTTP
                // failure. Callers must inspect the ServiceResult, which carries either the raw
                // bytes or the status code and error message.
                taskCompletion.SetResult(response.IsSuccessful ? ServiceResult<byte[]>.Success(response.RawBytes) : ServiceResult<byte[]>.FailureOn(response.StatusCode, response.ErrorMessage));
            });

            return taskCompletion.Task;
        }
    }
}
