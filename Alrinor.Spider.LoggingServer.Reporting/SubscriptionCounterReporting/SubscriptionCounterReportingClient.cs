/*
 * gRPC client of the subscription counter reporting service with one blocking call. The method
 * named by the caller is sent as a unary JSON call under ServiceName, and the reply is
 * deserialized into the requested type.
 */
using Grpc.Core;

namespace Alrinor.Spider.LoggingServer.Reporting.SubscriptionCounterReporting
{
    /// <summary>
    /// Client of the logging server's subscription usage counters.
    /// </summary>
    public class SubscriptionCounterReportingClient : ClientBase<SubscriptionCounterReportingClient>
    {
        public const string ServiceName = "SubscriptionCounterReporting";

        public SubscriptionCounterReportingClient(ChannelBase channel) : base(channel)
        {
        }

        protected SubscriptionCounterReportingClient(ClientBaseConfiguration configuration) : base(configuration)
        {
        }

        protected override SubscriptionCounterReportingClient NewInstance(ClientBaseConfiguration configuration)
        {
            return new SubscriptionCounterReportingClient(configuration);
        }

        public TResponse Call<TRequest, TResponse>(string methodName, TRequest request)
            where TRequest : class where TResponse : class
        {
            // Default call options set no deadline and no cancellation token, so the calling
            // thread waits for the reply.
            return CallInvoker.BlockingUnaryCall(JsonMethods.Create<TRequest, TResponse>(ServiceName, methodName), null, new CallOptions(), request);
        }
    }
}
