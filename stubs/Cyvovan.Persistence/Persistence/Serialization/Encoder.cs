// Stand-in for the Cyvovan.Persistence type-code registry: type codes, optionally with custom write/read delegates.
using System;
using System.Collections.Generic;

namespace Cyvovan.Persistence.Serialization
{
    public static class Encoder
    {
        static readonly object SyncRoot = new object();
        static readonly Dictionary<int, Entry> ByCode = new Dictionary<int, Entry>();
        static readonly Dictionary<Type, Entry> ByType = new Dictionary<Type, Entry>();

        /// <summary>Registers a type code with its own write and read delegates; false if the code
        /// or the type is registered already.</summary>
        public static bool Register(int typeCode, Type type, Action<Serializer, object> serialize, Func<Deserializer, object> deserialize)
        {
            lock (SyncRoot)
            {
                if (ByCode.ContainsKey(typeCode) || ByType.ContainsKey(type))
                {
                    return false;
                }

                Add(new Entry { Code = typeCode, Type = type, Serialize = serialize, Deserialize = deserialize });
                return true;
            }
        }

        /// <summary>Registers a type code for a type; repeating the same pair is accepted, while a
        /// code or type already bound otherwise gives false.</summary>
        public static bool Register(int typeCode, Type type)
        {
            lock (SyncRoot)
            {
                if (ByCode.TryGetValue(typeCode, out var entry))
                {
                    return entry.Type == type;
                }

                if (ByType.ContainsKey(type))
                {
                    return false;
                }

                Add(new Entry { Code = typeCode, Type = type });
                return true;
            }
        }

        internal static Entry Get(Type type)
        {
            lock (SyncRoot)
            {
                return ByType.TryGetValue(type, out var entry) ? entry : null;
            }
        }

        internal static Entry Get(int typeCode)
        {
            lock (SyncRoot)
            {
                if (!ByCode.TryGetValue(typeCode, out var entry))
                {
                    throw new InvalidOperationException("Unknown type code " + typeCode);
                }

                return entry;
            }
        }

        static void Add(Entry entry)
        {
            ByCode.Add(entry.Code, entry);
            ByType.Add(entry.Type, entry);
        }

        internal sealed class Entry
        {
            internal int Code;
            internal Type Type;
            internal Action<Serializer, object> Serialize;
            internal Func<Deserializer, object> Deserialize;
        }
    }
}
