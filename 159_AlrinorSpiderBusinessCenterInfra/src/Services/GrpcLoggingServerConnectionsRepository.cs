/*
 * Opens a new gRPC-Web channel over HTTP/1.1 to a reporting host for each call, wraps it in a
 * raw-connection or subscription-counter reporting client, runs the caller's delegate against that
 * client and then disposes the channel. Each override builds its client inside a lambda and passes
 * it to one of three private channel helpers. The helpers resolve the address from the hostname
 * through WcfSettings.GetReportingUrl, set up the handler and own the channel's lifetime, so no
 * channel or client is shared between calls.
 */
using Alrinor.Spider.BusinessCenter.Core.Services;
using Alrinor.Spider.LoggingServer.Reporting.RawConnectionReporting;
using Alrinor.Spider.LoggingServer.Reporting.SubscriptionCounterReporting;
using Grpc.Net.Client;
using Grpc.Net.Client.Web;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Services
{
    internal sealed class GrpcLoggingServerConnectionsRepository : GrpcLoggingServerConnectionsRepositoryBase
    {
        public GrpcLoggingServerConnectionsRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider) : base(sbcContextProvider, dateProvider)
        {
        }

        /// <summary>
        /// The delegate must finish all of its work with the client before it returns, because the
        /// channel is disposed as soon as ReportingCallUsingChannel returns.
        /// </summary>
        protected override TResult RawReportingCall<TResult>(Func<RawConnectionReportingClient, TResult> action, string reportingHostname)
        {
            TResult result = ReportingCallUsingChannel(channel =>
            {
                RawConnectionReportingClient rawConnectionReportingClient = new RawConnectionReportingClient(channel);
                return action(rawConnectionReportingClient);
            }, reportingHostname);

            return result;
        }

        /// <summary>
        /// Returns the helper's task without awaiting it here. The helper itself awaits the action
        /// inside its using scope, so the channel stays open until the returned task completes.
        /// </summary>
        protected override Task RawReportingCallAsync(Func<RawConnectionReportingClient, Task> asyncAction, string reportingHostname)
        {
            Task result = ReportingCallUsingChannelAsync(channel =>
            {
                RawConnectionReportingClient rawConnectionReportingClient = new RawConnectionReportingClient(channel);
                return asyncAction(rawConnectionReportingClient);
            }, reportingHostname);

            return result;
        }

        /// <summary>
        /// Awaiting inside the lambda makes the client call complete before the helper leaves its
        /// using scope and disposes the channel.
        /// </summary>
        protected override async Task<TResult> RawReportingCallAsync<TResult>(Func<RawConnectionReportingClient, Task<TResult>> asyncAction, string reportingHostname)
        {
            TResult result = await ReportingCallUsingChannelAsync(async channel =>
            {
                RawConnectionReportingClient rawConnectionReportingClient = new RawConnectionReportingClient(channel);
                return await asyncAction(rawConnectionReportingClient);
            }, reportingHostname);

            return result;
        }

        /// <summary>
        /// Follows the same pattern with the subscription-counter client. Only a synchronous
        /// overload exists for this client in this class.
        /// </summary>
        protected override TResult RawReportingCall<TResult>(Func<SubscriptionCounterReportingClient, TResult> action, string reportingHostname)
        {
            TResult result = ReportingCallUsingChannel(channel =>
            {
                SubscriptionCounterReportingClient rawConnectionReportingClient = new SubscriptionCounterReportingClient(channel);
                return action(rawConnectionReportingClient);
            }, reportingHostname);

            return result;
        }

        private static TResult ReportingCallUsingChannel<TResult>(Func<GrpcChannel, TResult> action, string reportingHostname)
        {
            string serviceAddress = WCFInterfaces.WcfSettings.GetReportingUrl(reportingHostname);
            // GrpcWebHandler wraps the HttpClientHandler so that calls are sent as gRPC-Web. With
            // HttpVersion set to 1.1, they can travel over HTTP/1.1 rather than HTTP/2.
            GrpcChannelOptions channelOptions = new GrpcChannelOptions
            {
                HttpHandler = new GrpcWebHandler(new HttpClientHandler())
                {
                    HttpVersion = HttpVersion11
                }
            };
            // The using declaration disposes the channel when the method exits, which is after
            // action has returned its result.
            using var channel = GrpcChannel.ForAddress(serviceAddress, channelOptions);

            var result = action(channel);
            return result;
        }

        private static async Task ReportingCallUsingChannelAsync(Func<GrpcChannel, Task> asyncAction, string reportingHostname)
        {
            string serviceAddress = WCFInterfaces.WcfSettings.GetReportingUrl(reportingHostname);
            GrpcChannelOptions channelOptions = new GrpcChannelOptions
            {
                HttpHandler = new GrpcWebHandler(new HttpClientHandler())
                {
                    HttpVersion = HttpVersion11
                }
            };
            // The await must happen before the method leaves. Without it, the using scope would
            // dispose the channel while the async action was still running.
            using var channel = GrpcChannel.ForAddress(serviceAddress, channelOptions);

            await asyncAction(channel);
        }

        private static async Task<TResult> ReportingCallUsingChannelAsync<TResult>(Func<GrpcChannel, Task<TResult>> asyncAction, string reportingHostname)
        {
            string serviceAddress = WCFInterfaces.WcfSettings.GetReportingUrl(reportingHostname);
            GrpcChannelOptions channelOptions = new GrpcChannelOptions
            {
                HttpHandler = new GrpcWebHandler(new HttpClientHandler())
                {
                    HttpVersion = HttpVersion11
                }
            };
            using var channel = GrpcChannel.ForAddress(serviceAddress, channelOptions);

            var result = await asyncAction(channel);
            return result;
        }

        /// <summary>
        /// A single instance is shared by the handler setup in all three channel helpers.
        /// </summary>
        private static readonly Version HttpVersion11 = new Version(1, 1);
    }
}
