using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Persistence.Contracts
{
    public interface IPersistenceSerializer
    {
        /// <summary>
        /// Desrializes Byte[] and converts 
        /// </summary>
        /// <param name="value">Byte[] need to be Desrialized</param>
        /// <returns>returns Desrialized object value of type T</returns>
        T Deserialize<T>(byte[] value);

        /// <summary>
        /// Desrializes Byte[] and converts 
        /// </summary>
        /// <param name="value">Byte[] need to be Desrialized</param>
        /// <param name="destinationType">Type of the object that needs to be Desrialized</param>
        /// <returns>returns Desrialized object value of type destinationType</returns>
        object Deserialize(Type destinationType, byte[] value);

        /// <summary>
        /// Serializes an object and convert it to Byte[]
        /// </summary>
        /// <param name="value">value that require serialization</param>
        /// <param name="encoding">Encoding used for serialization, if not specified none is used</param>
        /// <returns>Returns Serialized value of type T</returns>
        byte[] Serialize<T>(T value, PersistenceSerializerEncoding encoding = PersistenceSerializerEncoding.None);

        /// <summary>
        /// Binds typeCode to type together with custom write and read delegates. The two delegates
        /// must read back exactly what they write, and the code must stay stable because it is
        /// stored with the persisted data.
        /// </summary>
        void RegisterSerializer(int typeCode, Type type, Action<System.IO.BinaryWriter, object> serialize, Func<System.IO.BinaryReader, object> deserialize);

        /// <summary>
        /// Binds typeCode to type without custom delegates. Once data has been written, a code must
        /// not be reassigned to another type.
        /// </summary>
        void RegisterTypeCode(int typeCode, Type type);

        /// <summary>
        /// Resolvers consulted when deserialized data holds a property the current type no longer
        /// has. The boolean result tells whether a resolver handled that property.
        /// </summary>
        ICollection<Func<object, string, object, bool>> ObsoletePropertyResolvers { get; }
    }

    /// <summary>
    /// Compression applied by Serialize. Deserialize takes no encoding argument, so the encoding
    /// has to be detectable from the bytes themselves.
    /// </summary>
    public enum PersistenceSerializerEncoding
    {
        None,
        GZip,
    }
}
