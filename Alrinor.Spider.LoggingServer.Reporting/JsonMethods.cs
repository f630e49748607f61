/*
 * Builds gRPC unary method descriptors whose requests and responses are carried as UTF-8 JSON
 * rather than protobuf, so any class can be sent.
 */
using System.Text.Json;
using Grpc.Core;

namespace Alrinor.Spider.LoggingServer.Reporting
{
    /// <summary>
    /// Unary reporting calls whose request and response travel as JSON.
    /// </summary>
    public static class JsonMethods
    {
        public static Method<TRequest, TResponse> Create<TRequest, TResponse>(string serviceName, string methodName)
            where TRequest : class where TResponse : class
        {
            return new Method<TRequest, TResponse>(MethodType.Unary, serviceName, methodName, Marshaller<TRequest>(), Marshaller<TResponse>());
        }

        /// <summary>
        /// Web defaults: property names are written in camel case and read without regard to case.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions(JsonSerializerDefaults.Web);

        private static Marshaller<T> Marshaller<T>()
        {
            // Each call makes fresh marshallers; they share only these options.
            return Marshallers.Create(value => JsonSerializer.SerializeToUtf8Bytes(value, Options), bytes => JsonSerializer.Deserialize<T>(bytes, Options));
        }
    }
}
