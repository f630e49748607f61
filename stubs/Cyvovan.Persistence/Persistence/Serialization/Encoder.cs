// Stand-in for the Cyvovan.Persistence type-code registry (type codes, optionally with custom write/read
// delegates), its settings and the primitive writers that custom encoders call.
using System;
using System.Collections.Generic;
using System.IO;
using Cyvovan.Persistence.Serialization.Delegates;

namespace Cyvovan.Persistence.Serialization
{
    public static class Encoder
    {
        static readonly object SyncRoot = new object();
        static readonly Dictionary<int, Entry> ByCode = new Dictionary<int, Entry>();
        static readonly Dictionary<Type, Entry> ByType = new Dictionary<Type, Entry>();

        /// <summary>The settings of serializers made without their own.</summary>
        public static EncoderConfiguration Configuration { get; } = new EncoderConfiguration();

        /// <summary>Registers a type code with its own write and read delegates; false if the code
        /// or the type is registered already.</summary>
        public static bool Register(int typeCode, Type type, Serialize serialize, Deserialize deserialize)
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

        /// <summary>Writes the type code registered for the type; false (and nothing written) when the
        /// type has none.</summary>
        public static bool TryWriteTypeCode(BinaryWriter writer, Type type, bool noLookback)
        {
            Entry entry;
            lock (SyncRoot)
            {
                if (type == null || !ByType.TryGetValue(type, out entry))
                {
                    return false;
                }
            }

            writer.Write(entry.Code);
            return true;
        }

        // The primitive writers. noLookback asks the store not to refer back to an equal value written
        // before; the stand-in never refers back, so every value is written in full.
        public static void WriteBool(BinaryWriter writer, bool value, bool noLookback = false) => writer.Write(value);

        public static void WriteByte(BinaryWriter writer, byte value, bool noLookback = false) => writer.Write(value);

        public static void WriteUShort(BinaryWriter writer, ushort value, bool noLookback = false) => writer.Write(value);

        public static void WriteInt(BinaryWriter writer, int value, bool noLookback = false) => writer.Write(value);

        public static void WriteUInt(BinaryWriter writer, uint value, bool noLookback = false) => writer.Write(value);

        public static void WriteDouble(BinaryWriter writer, double value, bool noLookback = false) => writer.Write(value);

        public static void WriteTimeSpan(BinaryWriter writer, TimeSpan value, bool noLookback = false) => writer.Write(value.Ticks);

        /// <summary>Writes a string; null is kept apart from the empty string.</summary>
        public static void WriteString(BinaryWriter writer, string value, bool noLookback = false)
        {
            writer.Write(value != null);
            if (value != null)
            {
                writer.Write(value);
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
            internal Serialize Serialize;
            internal Deserialize Deserialize;
        }
    }
}
