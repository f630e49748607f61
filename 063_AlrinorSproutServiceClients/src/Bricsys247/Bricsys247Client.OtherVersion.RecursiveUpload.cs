/*
 * Creates a remote folder object for a local directory under the given parent folder id, then
 * uploads the directory's contents into it. A POST names the new object after the directory, and
 * the reply's "data" array yields the first item of type Object as the new folder's asset. Its id
 * becomes the parent for each file, sent through UploadItem, and each subdirectory, handed to
 * UploadFolder. Every step is awaited in turn, and failures are logged rather than thrown.
 */
using Alrinor.Sprout.Service.Contracts.Bricsys247;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.Bricsys247
{
    /// <summary>
    /// Defines a client to talk to the Bricsys247 interface.
    /// </summary>
    /// <seealso cref="IBricsys247Client"/>
    internal sealed partial class Bricsys247Client : IBricsys247Client
    {
        public async Task RecusiveUpload(DirectoryInfo directoryInfo, string folderId, CancellationToken cancellationToken)
        {
            try
            {
                // A null directory or an empty folder id ends the call silently, before any
                // request is sent.
                if (directoryInfo == null || string.IsNullOrEmpty(folderId))
                    return;
                var restRequest = new RestRequest(new Uri($"buckets/{BricsysBucket}/objects/{folderId}", UriKind.Relative), RestSharp.Method.POST);
                //Content-Type: application/vnd.autodesk.reality-capture.local+json
                restRequest.AddHeader("Content-Type", "application/vnd.autodesk.reality-capture.local+json");
                // The body is a JSON object with a one-element privatePath array built from the
                // directory name. The doubled braces escape literal braces for string.Format.
                restRequest.Parameters.Add(new Parameter
                {
                    Name = "application/vnd.autodesk.reality-capture.local+json",
                    ContentType = "application/vnd.autodesk.reality-capture.local+json",
                    Type = ParameterType.RequestBody,
                    Value = string.Format(CultureInfo.InvariantCulture, "{{ \"privatePath\" : [\"${0}\"]}}", directoryInfo.Name)
                });
                var restResponse = await restClient.ExecutePostTaskAsync(restRequest, cancellationToken);
                // Only a 200 status counts as success. Any other status logs the directory name
                // and uploads nothing.
                if (restResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    dynamic bricsysData = deserializer.Deserialize<dynamic>(restResponse);
                    dynamic result = bricsysData["data"];
                    Asset asset = null;
                    // The loop keeps the first item whose type maps to ItemType.Object, and the
                    // break stops it there.
                    foreach (dynamic item in result)
                    {
                        try
                        {
                            dynamic type = GetItemType(item["type"].ToString(CultureInfo.InvariantCulture));
                            if (type != ItemType.Object)
                                continue;
                            asset = ToAsset(item, type);
                            break;
                        }
                        catch (Exception exception)
                        {
                            // An item that fails to parse is logged and skipped, so one bad entry
                            // does not stop the search.
                            Logger.Debug(exception);
                            Logger.Debug("Could not read item {0}.", item);
                        }
                    }
                    // Without an asset or asset id, nothing is uploaded and nothing is logged.
                    if (asset != null && !string.IsNullOrEmpty(asset.Id))
                    {
                        // All files are uploaded before any subdirectory, and each upload finishes
                        // before the next starts.
                        foreach (var file in directoryInfo.EnumerateFiles())
                        {
                            await UploadItem(file.FullName, asset.Id, false, cancellationToken);
                        }
                        foreach (var dir in directoryInfo.EnumerateDirectories())
                        {
                            await UploadFolder(dir, asset.Id, cancellationToken);
                        }
                    }
                }
                else
                {
                    Logger.Debug("Upload folder {0} fail.", directoryInfo.Name);
                }
            }
            catch (Exception exception)
            {
                // Every exception is swallowed here, including cancellation. The caller sees the
                // task complete normally.
                Logger.Debug(exception);
            }
        }
    }
}
