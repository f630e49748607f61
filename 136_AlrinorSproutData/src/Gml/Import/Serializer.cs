using System;
using System.Collections.Concurrent;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.Gml.Import
{
    /// <summary>
    /// Reads a GML element into its schema class.
    /// </summary>
    internal static class Serializer
    {
        private static readonly ConcurrentDictionary<Type, XmlSerializer> Serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        /// <summary>
        /// Deserializes the element into T; false when the element is null or is no T.
        /// </summary>
        public static bool Deserialize<T>(XElement element, out T result)
        {
            result = default(T);
            if (element == null)
            {
                return false;
            }

            var serializer = Serializers.GetOrAdd(typeof(T), type => new XmlSerializer(type));
            using (var reader = element.CreateReader())
            {
                if (!serializer.CanDeserialize(reader))
                {
                    return false;
                }

                result = (T)serializer.Deserialize(reader);
                return result != null;
            }
        }
    }
}
