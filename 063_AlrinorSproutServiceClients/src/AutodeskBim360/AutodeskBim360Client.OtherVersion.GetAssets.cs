/*
 * Fetches the assets of one job from a REST endpoint, turns each returned group of field records
 * into an Asset holding an item id and an optional hub id, and records telemetry for the call. The
 * request is recorded, executed, summarised and checked before its JSON body is parsed.
 */
using Autodesk.Forge;
using Autodesk.Forge.Model;
using Alrinor.Sprout.Core.Diagnostics;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Storage;
using Alrinor.Sprout.Workspace;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Deserializers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Service.Clients.AutodeskBim360
{
    internal sealed partial class AutodeskBim360Client : IAutodeskBim360Client
    {
        /// <summary>
        /// Nothing is awaited, so the whole request runs on the caller's thread and the returned
        /// task is already complete.
        /// </summary>
        public async Task<IList<Contracts.AutodeskBim360.Asset>> GetAssets(string jobId)
        {
            IList<Contracts.AutodeskBim360.Asset> assets = new List<Contracts.AutodeskBim360.Asset>();

            // Created outside the try so both the catch and the finally blocks can use it.
            var telemetryTracker = new ServiceTelemetryTracker(Telemetry, ACTION_GETASSETS, Url.ABSOLUTE);
            try
            {
                var restClient = new RestClient(Url.ABSOLUTE);


                var restRequest = new RestRequest($"jobs/{jobId}/assets", Method.GET);

                // Request parameters section
                restRequest.AddParameter("Accept-Encoding", "gzip");

                telemetryTracker.SetRequest(restRequest);

                IRestResponse restResponse = restClient.Execute(restRequest);

                telemetryTracker.SetResponseSummary(restResponse.ToResponseSummary());

                RestResponseCheck(restResponse);


                dynamic result = JsonConvert.DeserializeObject(restResponse.Content);
                // The body must be a JSON array of arrays; each inner array is one asset's field
                // records.
                System.Collections.IEnumerator enumerator = ((IEnumerable<dynamic>)result).GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        var partRevision = (IEnumerable<dynamic>)enumerator.Current;
                        Contracts.AutodeskBim360.Asset currAsset = new Contracts.AutodeskBim360.Asset();
                        // The first record supplies the item id; an empty inner array makes First
                        // throw, which the catch below records and rethrows.
                        currAsset.ItemId = (string)partRevision.First().id;



                        // The loop also visits the first record; the first "Hub-id" match wins,
                        // and without one HubId keeps its default.
                        if (partRevision.Count()>1)
                        {
                            foreach(var fieldParts in partRevision)
                            {
                                if(fieldParts.name == "Hub-id")
                                {
                                    currAsset.HubId = fieldParts.value;
                                    break;
                                }
                            }
                        }
                        assets.Add(currAsset);
                    }
                }
                finally
                {
                    // A manual while loop does not dispose the enumerator, so it is disposed here.
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                telemetryTracker.SetResponseException(e, jobId);
                // A bare throw keeps the original stack trace.
                throw;
            }
            finally
            {
                // Runs on both success and failure, so each call is tracked once.
                telemetryTracker.TrackTelemetry();
            }

            // An empty outer array yields an empty list.
            return assets;
        }
    }
}
