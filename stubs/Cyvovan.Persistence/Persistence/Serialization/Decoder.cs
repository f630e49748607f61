// Stand-in for the Cyvovan.Persistence primitive readers that custom decoders call; they read what the
// Encoder's writers write.
using System;
using System.IO;

namespace Cyvovan.Persistence.Serialization
{
    public static class Decoder
    {
        /// <summary>Reads a type written by name; when unset, an assembly name and a type name are read and bound
        /// by the configuration's binder.</summary>
        public static Func<BinaryReader, Type> TypeReader { get; set; }

        public static bool ReadBool(BinaryReader reader) => reader.ReadBoolean();

        public static byte ReadByte(BinaryReader reader) => reader.ReadByte();

        public static ushort ReadUShort(BinaryReader reader) => reader.ReadUInt16();

        public static int ReadInt(BinaryReader reader) => reader.ReadInt32();

        public static uint ReadUInt(BinaryReader reader) => reader.ReadUInt32();

        public static double ReadDouble(BinaryReader reader) => reader.ReadDouble();

        public static TimeSpan ReadTimeSpan(BinaryReader reader) => TimeSpan.FromTicks(reader.ReadInt64());

        public static string ReadString(BinaryReader reader, bool noLookback = false)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }
    }
}
