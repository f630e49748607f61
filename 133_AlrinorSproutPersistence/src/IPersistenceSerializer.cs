namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Implementations of this interface are responsible for serializing entity metadata objects for storage persistage.
    /// </summary>
    public interface IPersistenceSerializer
    {
        #region Methods

        /// <summary>
        /// Deserializes a byte array to an entity type of the given instance.
        /// </summary>
        /// <typeparam name="T">the entity type to deserialize</typeparam>
        /// <param name="value">the byte array</param>
        /// <returns>the deserialized object instance</returns>
        T Deserialize<T>(byte[] value);

        /// <summary>
        /// Serializes an entity using the default serializer for the context's entity type.
        /// </summary>
        /// <typeparam name="T">the entity type to serialize</typeparam>
        /// <param name="value">an entity instance to serialize</param>
        /// <returns>a byte array containing a serialization of the given instance.</returns>
        byte[] Serialize<T>(T value, PersistenceSerializerEncoding encoding = PersistenceSerializerEncoding.None);

        #endregion Methods
    }
    /// <summary>
    /// GZip compresses the serialized bytes. Deserialize takes no encoding, so the serializer
    /// itself must handle both forms.
    /// </summary>
    public enum PersistenceSerializerEncoding { None, GZip,
 // Names that 122 (Alrinor.Sprout.Windows.Components.Tools) uses.
 Default,
 Flatbuffer }
}
