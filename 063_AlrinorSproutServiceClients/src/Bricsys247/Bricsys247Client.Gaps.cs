/*
 * Works with a document web service through one RestSharp client: Logon opens a cookie session,
 * the item, download and upload calls run inside it, and Logoff closes it. Every data call goes
 * through Send, which turns any status other than 200 into a ServiceException, so callers see
 * failures as exceptions. The static constructor sets the logger and base address once for the
 * type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Alrinor.Sprout.Service.Contracts.Configuration;
using NLog;
using RestSharp;

namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
    internal sealed partial class Bricsys247Client
    {
        static Bricsys247Client()
        {
            Logger = LogManager.GetCurrentClassLogger();

            // The service's address is the "Bricsys247" endpoint of the services configuration.
            string address = ServicesConfiguration.Instance.ServiceEndpoints.OfType<ServiceEndpointConfiguration>().SingleOrDefault(ep => ep.ServiceName == "Bricsys247")?.EndpointAddress;
            ApiBaseUri = string.IsNullOrEmpty(address) ? null : new Uri(address);
        }

        /// <summary>
        /// Opens a session (kept as the service's cookies); false when the service refuses the credentials.
        /// </summary>
        private async Task<bool> Logon(string user, string password)
        {
            // A new container for each logon drops any earlier session's cookies and collects the
            // session cookie from this POST for later requests on the client.
            restClient.CookieContainer = new CookieContainer();
            IRestResponse response = await restClient.ExecuteTaskAsync(new RestRequest("session", Method.POST).AddParameter("user", user).AddParameter("password", password));
            Logger.Debug("Logon {0}: {1}", user, response.StatusCode);
            // Only 200 means logged on; the user name and status go to the debug log.
            return response.StatusCode == HttpStatusCode.OK;
        }

        private async Task<bool> Logoff()
        {
            IRestResponse response = await restClient.ExecuteTaskAsync(new RestRequest("session", Method.DELETE));
            // Cookies are dropped whatever the status, so a failed logoff still ends the session
            // on this side.
            restClient.CookieContainer = null;
            return response.StatusCode == HttpStatusCode.OK;
        }

        /// <summary>
        /// The projects, folders or documents that the service lists under <paramref name="resource"/> ("items": id, name,
        /// type code).
        /// </summary>
        private async Task<List<Asset>> GetItems(string resource, CancellationToken cancellationToken)
        {
            IRestResponse response = await Send(new RestRequest(resource, Method.GET), cancellationToken);
            var items = new List<Asset>();
            foreach (dynamic item in deserializer.Deserialize<dynamic>(response)["items"])
            {
                // Each item's "type" code is mapped by ToItemType before CreateItem builds the
                // Asset, and items keep the service's order.
                items.Add(CreateItem(item, ToItemType(item["type"])));
            }

            return items;
        }

        /// <summary>
        /// Writes each document's content to its path; an existing file is kept unless <paramref name="overwriteExistingFile"/>
        /// allows it.
        /// </summary>
        private async Task DownloadDocuments(Dictionary<Asset, string> assets, CancellationToken cancellationToken, Func<string, bool> overwriteExistingFile)
        {
            foreach (KeyValuePair<Asset, string> asset in assets)
            {
                // The overwrite callback is asked only for paths that already exist: a new path is
                // always written, and an existing one is skipped when the callback returns false.
                if (File.Exists(asset.Value) && !overwriteExistingFile(asset.Value))
                {
                    continue;
                }

                IRestResponse response = await Send(new RestRequest($"documents/{asset.Key.Id}/contents", Method.GET), cancellationToken);
                // Creates any missing parent folders of the target path; existing folders are left
                // as they are.
                Directory.CreateDirectory(Path.GetDirectoryName(asset.Value));
                // Documents are fetched one at a time, and each body is held in memory as RawBytes
                // before it replaces any existing file.
                File.WriteAllBytes(asset.Value, response.RawBytes);
            }
        }

        /// <summary>
        /// Adds the file as a document of the folder.
        /// </summary>
        private async Task UploadDocument(string path, Asset folder, CancellationToken cancellationToken)
        {
            var request = new RestRequest($"folders/{folder.Id}/documents", Method.POST);
            // Only the file name, not its local folder, names the document; the content goes as a
            // multipart file part named "file".
            request.AddQueryParameter("name", Path.GetFileName(path));
            request.AddFile("file", path);
            await Send(request, cancellationToken);
        }

        private async Task<IRestResponse> Send(IRestRequest request, CancellationToken cancellationToken)
        {
            IRestResponse response = await restClient.ExecuteTaskAsync(request, cancellationToken);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // For example, a missing document gives "GET documents/42/contents: 404 Not
                // Found"; 201 or 204 fail too, because only 200 passes.
                throw new ServiceException($"{request.Method} {request.Resource}: {(int)response.StatusCode} {response.StatusDescription}");
            }

            return response;
        }
    }
}
