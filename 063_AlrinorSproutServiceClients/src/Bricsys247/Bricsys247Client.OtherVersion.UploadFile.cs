/*
 * Uploads a local file in two steps: first its content through the two-argument UploadFile
 * overload, then a POST that creates a document named after the file in the given folder. When
 * checkForLatestVersion is set, it looks up documents with the same name in that folder and sends
 * the first match's Id as revisionId. A failure in either step is logged at Info and not thrown,
 * while exceptions are logged and rethrown.
 */
namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    using Alrinor.Sprout.Extensions.Net;
    using Alrinor.Sprout.Service.Contracts.Bricsys247;
    using Alrinor.Sprout.Utility.Logging;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using NLog;

    using RestSharp;

    internal sealed partial class Bricsys247Client : IBricsys247Client
    {
        /// <summary>
        /// Uploads the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="folderId">The folder identifier.</param>
        /// <param name="checkForLatestVersion">if set to <c>true</c> [check for latest version].</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// Awaitable task
        /// </returns>
        public async Task UploadFile(
            string fileName,
            string folderId,
            bool checkForLatestVersion,
            CancellationToken cancellationToken)
        {
            // A missing name, a missing folder id or an absent file ends the call silently, with
            // no log and no exception.
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(folderId) || !File.Exists(fileName))
            {
                return;
            }

            try
            {
                // Only the file name without its directory is used, both for the lookup and as the
                // document name.
                string name = Path.GetFileName(fileName);

                bool isUploaded = await this.UploadFile(fileName, cancellationToken);

                // If the content upload returns false, no document is created.
                if (!isUploaded)
                {
                    Logger.Info("Bricsys file upload failed for {0}.", fileName);
                    return;
                }

                Asset asset;
                if (checkForLatestVersion)
                {
                    var items = await this.GetDocuments(folderId, name, cancellationToken);
                    // With no match, asset stays null and the body carries only the name.
                    asset = items.FirstOrDefault();
                }
                else
                {
                    asset = null;
                }

                RestRequest restRequest = new RestRequest(
                    new Uri("/api/folders/" + folderId + "/documents", UriKind.Relative),
                    Method.POST);

                restRequest.AddHeader("content-type", "application/json");
                // Doubled braces are literal braces, so name "a.dwg" with asset Id "42" gives
                // {"name": "a.dwg","revisionId" : "42"}, and without an asset gives {"name":
                // "a.dwg"}.
                restRequest.Parameters.Add(new Parameter
                    {
                        ContentType = "application/json",
                        Name = "application/json",
                        Type = ParameterType.RequestBody,
                        Value = string.Format(
                            CultureInfo.InvariantCulture,
                            "{{\"name\": \"{1}\"{0}}}",
                            asset != null ? ",\"revisionId\" : \"" + asset.Id + "\"" : string.Empty,
                            name)
                    });

                var restResponse = await this.restClient.ExecutePostTaskAsync(restRequest, cancellationToken);

                // Any status other than 200 OK, including other 2xx codes, is only logged as a
                // failure.
                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    Logger.Info("Bricsys document upload failed for {0}.", fileName);
                }
            }
            catch (System.Exception value)
            {
                // Every exception, including cancellation, is logged at Debug level and rethrown
                // to the caller.
                Logger.Debug(value);
                throw;
            }
        }
    }
}
