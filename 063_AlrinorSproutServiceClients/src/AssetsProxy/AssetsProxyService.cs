/*
 * Fetches news and tutorial video item lists from relative REST endpoints through an injected
 * RestSharp client, running each call on a thread-pool task. Both methods follow the same path:
 * build a GET request, execute it through ServiceTelemetryTracker with an operation and category
 * name, require HTTP 200, then deserialize the JSON body with one deserializer created in the
 * constructor and shared by both. Non-200 statuses and exceptions are logged and never reach the
 * caller; they become a ServiceResult with null items and the flag set to true.
 */
namespace Alrinor.Sprout.Service.Clients.AssetsProxy
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Alrinor.Sprout.Service.Contracts;
    using Alrinor.Sprout.Service.Contracts.AssetsProxy;

    using NLog;

    using RestSharp;

    /// <summary>
    /// Defines the <see cref="AssetsProxyService" />
    /// </summary>
    internal sealed class AssetsProxyService : IAssetsProxyService
    {
        /// <summary>
        /// Define the logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Defines the restClient.
        /// </summary>
        private readonly RestSharp.IRestClient restClient;

        /// <summary>
        /// Defines the NewsItemsEndPoint.
        /// </summary>
        private static readonly Uri NewsItemsEndPoint = new Uri("/api/assetsproxy/v1/NewsItems", UriKind.Relative);

        /// <summary>
        /// Defines the VideoItemsEndPoint.
        /// </summary>
        private static readonly Uri VideoItemsEndPoint = new Uri("/api/assetsproxy/v1/VideoItems", UriKind.Relative);

        /// <summary>
        /// Defines the deserializer.
        /// </summary>
        private readonly RestSharp.Serialization.Json.JsonDeserializer deserializer;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetsProxyService"/> class.
        /// </summary>
        /// <param name="restClient">The restClient<see cref="IRestClient"/></param>
        public AssetsProxyService(IRestClient restClient)
        {
            // A null client is rejected here so both methods can use it later without checking.
            this.restClient = restClient ?? throw new ArgumentNullException("restClient");
            this.deserializer = new RestSharp.Serialization.Json.JsonDeserializer();
        }

        /// <summary>
        /// The GetNewsItems.
        /// </summary>
        /// <returns>The <see cref="Task{ServiceResult{List{NewsItem}}}"/></returns>
        public Task<ServiceResult<List<NewsItem>>> GetNewsItems()
        {
            // Task.Run moves the blocking Execute call off the caller's thread, and the catch
            // inside means the returned task completes normally instead of faulting.
            return Task.Run(() =>
           {
               try
               {
                   var request = new RestRequest(NewsItemsEndPoint, Method.GET);
                   // The telemetry wrapper receives the request as a delegate so it can run it and
                   // track it under the given names.
                   var response = ServiceTelemetryTracker.ExecuteAndTrack(() => this.restClient.Execute(request), "GetNewsItems", "Assets");

                   // A null response would throw on this line; the catch below then returns the
                   // same null-items result.
                   if (response.StatusCode != HttpStatusCode.OK)
                   {
                       Logger.Error($"Returned status code is {response.StatusCode}");
                       return new ServiceResult<List<NewsItem>>(null, true);
                   }

                   // Any exception thrown while deserializing the body is also handled by the
                   // catch below.
                   var items = this.deserializer.Deserialize<List<NewsItem>>(response);
                   // The string cast selects the constructor overload whose second parameter is a
                   // string.
                   return new ServiceResult<List<NewsItem>>(items, (string)null);
               }
               catch (Exception ex)
               {
                   Logger.Error(ex);
                   return new ServiceResult<List<NewsItem>>(null, true);
               }
           });
        }

        /// <summary>
        /// The GetTutorialVideoItems.
        /// </summary>
        /// <returns>The <see cref="Task{ServiceResult{List{VideoItem}}}"/></returns>
        public Task<ServiceResult<List<VideoItem>>> GetTutorialVideoItems()
        {
            return Task.Run(() =>
            {
                try
                {
                    var request = new RestRequest(VideoItemsEndPoint, Method.GET);
                    var response = ServiceTelemetryTracker.ExecuteAndTrack(() => this.restClient.Execute(request), "GetNewsItems", "AssetsVideos");

                    // The null-conditional sends a null response into this branch, where the
                    // logged status is empty, rather than into the catch.
                    if (response?.StatusCode != HttpStatusCode.OK)
                    {
                        Logger.Error($"Returned status code is {response?.StatusCode}");
                        return new ServiceResult<List<VideoItem>>(null, true);
                    }

                    var items = this.deserializer.Deserialize<List<VideoItem>>(response);
                    return new ServiceResult<List<VideoItem>>(items, (string)null);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    return new ServiceResult<List<VideoItem>>(null, true);
                }
            });
        }
    }
}
