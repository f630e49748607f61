/*
 * Completes an asynchronous login request and downloads files from authorized URLs to local disk.
 * The login callback turns the finished request into a success or failure notification. The
 * download method uses the stored access token as a bearer header and streams the response into a
 * file. All download errors are logged rather than returned, so callers only see that the task
 * completed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using Autodesk.Forge;
using Autodesk.Forge.Client;
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360 {
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client {
        /// <summary>
        /// Finishes the pending request through endRequestAsync. Only a 200 status with Hashtable
        /// data counts as success, and the refresh token is stored before the UI is notified.
        /// </summary>
        private async void onAsyncResult(IAsyncResult asyncResult) {
            ApiResponse<object> result = await Task.Factory.FromAsync(asyncResult, new Func<IAsyncResult, ApiResponse<object>>(endRequestAsync));

            if ((result.StatusCode == 200) && (result.Data is Hashtable)) {
                ExtractRefreshTokenData(result.Data);

                try { // We expose UI automation objects in the business logic layer, and they expect (welll, require) UI thread
                    InvokeOnUiThreadIfRequired(() => onLoginSuccessful(result.Data));
                }
                catch (Exception ex) {
                    onLoginFailed(ex.Message);
                }
            }
            else {
                // A 401 gets the localized credentials message; any other failure passes the
                // server's error text through.
                if (result.StatusCode == 401) {
                    onLoginFailed(LocalizedResources.AutodeskBim360UserNameOrPasswordFailedEx);
                }
                else {
                    onLoginFailed(result.ErrorText);
                }
            }
        }

        internal async Task DownloadAssetAsync(string href, string path, string assetKind,
                                               Func<string, bool> overwriteExistingFile = null) {
            if (string.IsNullOrEmpty(path)) {
                return;
            }

            // Missing input or missing or invalid authorization ends the call silently, with no
            // log entry.
            if (string.IsNullOrEmpty(href) || (authorizationInfo == null) || !authorizationInfo.IsValid) {
                return;
            }

            try {
                // Borrows the URL's extension when the target has none, for example "C:\dl\model"
                // with ".../file.rvt" becomes "C:\dl\model.rvt".
                if (!Path.HasExtension(path) && Path.HasExtension(href)) {
                    path += Path.GetExtension(href);
                }

                var handler = new HttpClientHandler();
                handler.UseProxy = false;
                handler.Proxy = null;
                var httpClient = new HttpClient(handler);

                string directoryPath = Path.GetDirectoryName(path);

                // A bare file name such as "model.rvt" yields an empty folder and is rejected.
                if (string.IsNullOrEmpty(directoryPath)) {
                    Logger.Error($"Can't download '{href}' => '{path}' because the target folder is invalid");

                    return;
                }

                if (!Directory.Exists(directoryPath)) {
                    Directory.CreateDirectory(directoryPath);
                }

                // The callback is asked only when the file exists; a null callback means it is
                // always overwritten.
                if (File.Exists(path) && (overwriteExistingFile != null) && !overwriteExistingFile(path)) {
                    Logger.Info($"Skipping existing '{href}' => '{path}'");

                    return;
                }

                var request = new HttpRequestMessage(HttpMethod.Get, href);

                request.Headers.Add("Authorization", $"Bearer {authorizationInfo.AccessToken}");

                // ResponseHeadersRead streams the body instead of buffering it. The status check
                // runs before the file is opened, so a failed request leaves any existing file
                // untouched.
                using (HttpResponseMessage responseMessage = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                using (Stream stream = await responseMessage.EnsureSuccessStatusCode().Content.ReadAsStreamAsync())
                using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None)) {
                    Logger.Debug($"Downloading '{href}' => '{path}'");

                    await stream.CopyToAsync(fileStream);
                }
            }
            catch (Exception ex) {
                // Every failure, including non-success status codes, ends here and is only logged.
                Logger.Error(ex);
                Logger.Error($"Can't download '{href}' => '{path}'");
            }
        }
    }
}
