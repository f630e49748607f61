namespace Alrinor.Sprout.Persistence
{
    using Alrinor.Sprout.Utility;
    using System;
    /// <summary>
    /// This class offers byte[] conversion of serializable instances.
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// The provider is built on first use and then shared by every conversion for the life of
        /// the process.
        /// </summary>
        static readonly Lazy<IPersistenceProvider> persistenceProvider = new Lazy<IPersistenceProvider>(DefaultProviderFactory);

        /// <summary>
        /// The Lazy above calls DefaultProviderFactory directly, so assigning this field does not
        /// change the provider used by the conversions.
        /// </summary>
        static Func<IPersistenceProvider> persistenceProviderFactory = DefaultProviderFactory;

        /// <summary>
        /// Converts the specified byte[] back to its representation as an instance.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the item to deserialize.
        /// </typeparam>
        /// <param name="bytes">
        /// The serialized instance.
        /// </param>
        /// <returns>
        /// The deserialized value representation.
        /// </returns>
        public static T FromByteArray<T>(byte[] bytes)
        {
            return persistenceProvider.Value.UnSerialize<T>(bytes);
        }

        /// <summary>
        /// Converts an instance to its byte[]-representation.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the value to serialize.
        /// </typeparam>
        /// <param name="value">
        /// The instance to serialize.
        /// </param>
        /// <param name="encoding">
        /// The <see cref="PersistenceSerializerEncoding"/> to be used during serialization.
        /// </param>
        /// <returns>
        /// The serialized value representation.
        /// </returns>
        public static byte[] ToByteArray<T>(T value, PersistenceSerializerEncoding encoding)
        {
            return persistenceProvider.Value.Serialize(value, encoding);
        }

        private static IPersistenceProvider DefaultProviderFactory()
        {
            return new PersistenceProvider();
        }
    }
}
