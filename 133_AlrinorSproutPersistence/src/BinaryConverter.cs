using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// A type converter that supports converting instances from and to a byte array.
    /// </summary>
    public abstract class BinaryConverter
    {
        /// <summary>
        /// Holds the cached persistence provider.
        /// </summary>
        private static readonly Lazy<IPersistenceProvider> PersistenceProvider = new Lazy<IPersistenceProvider>(
            () => ServiceProvider.Current.GetExport<IPersistenceProvider>().Value);

        /// <summary>
        /// Converts the specified binary data <paramref name="bytes"/> into a managed object instance of the
        /// appropriate type.
        /// </summary>
        /// <typeparam name="T">the expected result type</typeparam>
        /// <param name="bytes">the binary data</param>
        /// <returns>the managed object instance</returns>
        /// <exception cref="ArgumentNullException">
        /// The specified <paramref name="bytes"/> is <see langword="null" />.
        /// </exception>
        /// <exception cref="SerializationException">
        /// The specified stream is corrupted because the CRC is invalid or missing.
        /// -Or-
        /// There is a type load exception while deserializing the object graph. The exception is nested within this
        /// exception. The partially deserialized object is discarded and not returned.
        /// -Or-
        /// A serializable object returns a null reference.
        /// -Or-
        /// A type in the object graph is abstract and no serialization constructor exists.
        /// </exception>
        public static T FromByteArray<T>(byte[] bytes)
        {
            // A null array is rejected here, before the serializer is resolved or called, so
            // callers get an ArgumentNullException naming the parameter.
            if (bytes == null)
            {
                throw new ArgumentNullException(nameof(bytes));
            }

            // The provider is looked up from the service locator only once, on first use, and the
            // Lazy default mode makes that lookup thread-safe. If the export is missing, the
            // failure surfaces here and Lazy caches the exception, so every later call rethrows
            // it.
            return PersistenceProvider.Value.GetSerializer().Deserialize<T>(bytes);
        }

        /// <summary>
        /// Converts the specified object <paramref name="value"/> into an array of bytes.
        /// </summary>
        /// <typeparam name="T">the type of the object</typeparam>
        /// <param name="value">the managed object instance</param>
        /// <param name="encoding">the serializer encoding</param>
        /// <returns>the binary data</returns>
        /// <exception cref="SerializationException">
        /// The specified <paramref name="value"/> is not serializable.
        /// </exception>
        public static byte[] ToByteArray<T>(T value, PersistenceSerializerEncoding encoding = PersistenceSerializerEncoding.None)
        {
            // No null check is made here, so a null value goes to the serializer unchanged. The
            // encoding only affects how bytes are written; reading does not take one.
            return PersistenceProvider.Value.GetSerializer().Serialize(value, encoding);
        }
    }
}
