/*
 * Turns RPC messages into bytes and back using the persistence serializer from
 * RemotingServiceProvider. Encoders are registered once, before the first formatter is built.
 */
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// Represents an RPC message formatter that uses the serialization provided by Sprout.
    /// </summary>
    public sealed class RpcMessageFormatter : IRpcMessageFormatter
    {
        private readonly IPersistenceSerializer persistenceSerializer;

        static RpcMessageFormatter()
        {
            // The type initializer runs once, before the first instance exists, so every
            // serializer call below already has the encoders registered.
            Serialization.RegisterEncoders();
        }

        public RpcMessageFormatter()
        {
            // Each formatter takes its serializer from the provider when it is constructed and
            // keeps that one for its whole life.
            persistenceSerializer = RemotingServiceProvider.GetPersistenceSerializer();
        }

        /// <summary>
        /// Deserializes the binary data into a .NET objet.
        /// </summary>
        /// <param name="serialized">The serialized data.</param>
        /// <returns>
        /// The deserialized object.
        /// </returns>
        public object Deserialize(byte[] serialized)
        {
            // Reads the payload as a plain object; callers cast it to the message type they
            // expect.
            return persistenceSerializer.Deserialize<object>(serialized);
        }

        /// <summary>
        /// Serializes the given .Net object into a binary form.
        /// </summary>
        /// <param name="any">Any object.</param>
        /// <returns>
        /// The serialized data.
        /// </returns>
        public byte[] Serialize(object any)
        {
            // Always writes with the default encoding value; no other encoding can be chosen
            // through this method.
            return persistenceSerializer.Serialize<object>(any, default(PersistenceSerializerEncoding));
        }
    }
}
