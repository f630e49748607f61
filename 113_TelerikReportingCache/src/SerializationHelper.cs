/*
 * Converts objects to and from byte arrays with BinaryFormatter; the file cache uses it to pack
 * its directory contents. A null object gives a null array, and a null array gives the default of
 * T.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


namespace Telerik.Reporting.Cache
{
    class SerializationHelper
    {
        /// <summary>
        /// Serializes an object.
        /// </summary>
        public static byte[] Serialize(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            BinaryFormatter formatter = new BinaryFormatter();

            MemoryStream memoryStream = new MemoryStream();
            // BinaryFormatter throws if any object in the graph is not serializable.
            formatter.Serialize(memoryStream, obj);
            memoryStream.Flush();

            return memoryStream.ToArray();
        }

        /// <summary>
        /// Deserializes into an object.
        /// </summary>
        public static T Deserialize<T>(byte[] bytes)
        {
            if (bytes == null)
            {
                return default(T);
            }

            BinaryFormatter formatter = new BinaryFormatter();

            MemoryStream memoryStream = new MemoryStream(bytes);

            // The cast throws InvalidCastException when the stored object is not a T.
            return (T)formatter.Deserialize(memoryStream);
        }
    }
}
