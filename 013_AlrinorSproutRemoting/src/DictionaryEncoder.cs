using System;
using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// Writes a dictionary as its entries (count, then each key and value as a length-prefixed
    /// serialized blob), not as the dictionary's inner fields, whose cached key and value views
    /// point back at the dictionary.
    /// </summary>
    internal static class DictionaryEncoder
    {
        public static void Register<TKey, TValue>(IPersistenceSerializer serializer, int typeCode)
        {
            serializer.RegisterSerializer(
                typeCode,
                typeof(Dictionary<TKey, TValue>),
                (writer, value) =>
                {
                    var dictionary = (Dictionary<TKey, TValue>)value;
                    writer.Write(dictionary.Count);
                    foreach (var entry in dictionary)
                    {
                        WriteBlob(writer, serializer.Serialize<object>(entry.Key));
                        WriteBlob(writer, serializer.Serialize<object>(entry.Value));
                    }
                },
                reader =>
                {
                    var count = reader.ReadInt32();
                    var dictionary = new Dictionary<TKey, TValue>(count);
                    for (var i = 0; i < count; i++)
                    {
                        var key = (TKey)serializer.Deserialize<object>(ReadBlob(reader));
                        dictionary.Add(key, (TValue)serializer.Deserialize<object>(ReadBlob(reader)));
                    }

                    return dictionary;
                });
        }

        private static void WriteBlob(BinaryWriter writer, byte[] blob)
        {
            writer.Write(blob.Length);
            writer.Write(blob);
        }

        private static byte[] ReadBlob(BinaryReader reader)
        {
            return reader.ReadBytes(reader.ReadInt32());
        }
    }
}
