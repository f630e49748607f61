/*
 * gRPC client of the raw connection reporting service, whose methods are named at call time. Each
 * call builds a unary JSON method descriptor from ServiceName and the given method name and sends
 * it through the base class's call invoker. Call blocks the calling thread until the reply
 * arrives, while CallAsync returns the reply as a task. Both accept a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;

namespace Alrinor.Spider.LoggingServer.Reporting.RawConnectionReporting
{
    /// <summary>
    /// Client of the logging server's connection reports.
    /// </summary>
    public class RawConnectionReportingClient : ClientBase<RawConnectionReportingClient>
    {
        public const string ServiceName = "RawConnectionReporting";

        public RawConnectionReportingClient(ChannelBase channel) : base(channel)
        {
        }

        protected RawConnectionReportingClient(ClientBaseConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Lets the base class create configured copies of this client, for example with
        /// interceptors.
        /// </summary>
        protected override RawConnectionReportingClient NewInstance(ClientBaseConfiguration configuration)
        {
            return new RawConnectionReportingClient(configuration);
        }

        public TResponse Call<TRequest, TResponse>(string methodName, TRequest request, CancellationToken cancellationToken = default)
            where TRequest : class where TResponse : class
        {
            return CallInvoker.BlockingUnaryCall(JsonMethods.Create<TRequest, TResponse>(ServiceName, methodName), null, new CallOptions(cancellationToken: cancellationToken), request);
        }

        public Task<TResponse> CallAsync<TRequest, TResponse>(string methodName, TRequest request, CancellationToken cancellationToken = default)
            where TRequest : class where TResponse : class
        {
            // Only the response task is kept; the call's response headers, status and trailers are
            // not exposed.
            return CallInvoker.AsyncUnaryCall(JsonMethods.Create<TRequest, TResponse>(ServiceName, methodName), null, new CallOptions(cancellationToken: cancellationToken), request).ResponseAsync;
        }
    }
}
