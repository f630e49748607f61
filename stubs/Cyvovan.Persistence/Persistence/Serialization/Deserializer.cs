// Stand-in for the Cyvovan.Persistence deserializer: reads what the stand-in Serializer writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Cyvovan.Persistence.Serialization
{
    public sealed class Deserializer
    {
        const string BackingField = ">k__BackingField";

        /// <summary>The objects, arrays and dictionaries read so far, in the order they were written.</summary>
        readonly List<object> read = new List<object>();

        internal Deserializer(BinaryReader reader)
        {
            this.BinaryReader = reader;
        }

        /// <summary>The reader of the value being deserialized, for custom decoders.</summary>
        public BinaryReader BinaryReader { get; }

        public static T FromByteArray<T>(byte[] value, int offset)
        {
            return (T)FromByteArray(typeof(T), value, offset);
        }

        public static object FromByteArray(Type type, byte[] value, int offset)
        {
            using (var memory = new MemoryStream(value, offset, value.Length - offset))
            using (var reader = new BinaryReader(memory, Encoding.UTF8))
            {
                return new Deserializer(reader).Read();
            }
        }

        /// <summary>Reads one value, for custom decoders that read nested values.</summary>
        public T ReadObject<T>()
        {
            return (T)this.Read();
        }

        /// <summary>Reads one value, for custom decoders that read nested values.</summary>
        public object Read()
        {
            var reader = this.BinaryReader;
            var tag = (Tags)reader.ReadByte();
            switch (tag)
            {
                case Tags.Null:
                    return null;
                case Tags.Reference:
                    return this.read[reader.ReadInt32()];
                case Tags.Custom:
                    return Encoder.Get(reader.ReadInt32()).Deserialize(this);
                case Tags.Enum:
                    var enumType = this.ReadType();
                    return Enum.ToObject(enumType, this.Read());
                case Tags.Primitive:
                    return this.ReadPrimitive();
                case Tags.Bytes:
                    return reader.ReadBytes(reader.ReadInt32());
                case Tags.Guid:
                    return new Guid(reader.ReadBytes(16));
                case Tags.Array:
                    var elementType = this.ReadType();
                    var array = Array.CreateInstance(elementType, reader.ReadInt32());
                    this.read.Add(array);
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(this.Read(), i);
                    }

                    return array;
                case Tags.MultiArray:
                    var itemType = this.ReadType();
                    var lengths = new int[reader.ReadInt32()];
                    for (int d = 0; d < lengths.Length; d++)
                    {
                        lengths[d] = reader.ReadInt32();
                    }

                    var grid = Array.CreateInstance(itemType, lengths);
                    this.read.Add(grid);
                    var indices = new int[lengths.Length];
                    for (int i = 0; i < grid.Length; i++)
                    {
                        grid.SetValue(this.Read(), indices);
                        for (int d = lengths.Length - 1; d >= 0 && ++indices[d] == lengths[d]; d--)
                        {
                            indices[d] = 0;
                        }
                    }

                    return grid;
                case Tags.Dictionary:
                    var dictionary = (IDictionary)Members.CreateInstance(this.ReadType());
                    this.read.Add(dictionary);
                    int entries = reader.ReadInt32();
                    for (int i = 0; i < entries; i++)
                    {
                        object key = this.Read();
                        dictionary.Add(key, this.Read());
                    }

                    return dictionary;
                case Tags.Object:
                    var type = this.ReadType();
                    var result = Members.CreateInstance(type);
                    if (!type.IsValueType)
                    {
                        this.read.Add(result);
                    }

                    var fields = Members.GetFields(type);
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string name = reader.ReadString();
                        object value = this.Read();
                        var field = fields.FirstOrDefault(f => f.Name == name) ?? Resolve(type, fields, name, result, value);
                        field?.SetValue(result, value);
                    }

                    return result;
                default:
                    throw new InvalidDataException("Unknown value tag " + tag);
            }
        }

        /// <summary>
        /// A stored field the type no longer has: its property name is mapped by the resolver to the
        /// current one; if none, the value is handed to the obsolete-property resolver.
        /// </summary>
        static FieldInfo Resolve(Type type, IList<FieldInfo> fields, string storedName, object instance, object value)
        {
            string property = storedName.StartsWith("<", StringComparison.Ordinal) && storedName.EndsWith(BackingField, StringComparison.Ordinal)
                ? storedName.Substring(1, storedName.Length - BackingField.Length - 1)
                : storedName;
            string current = Resolver.PropertyNameResolver?.Invoke(type, property);
            if (current != null)
            {
                return fields.FirstOrDefault(f => f.Name == current || f.Name == "<" + current + BackingField);
            }

            Resolver.ObsoletePropertyResolver?.Invoke(instance, property, value);
            return null;
        }

        Type ReadType()
        {
            if (this.BinaryReader.ReadBoolean())
            {
                return Encoder.Get(this.BinaryReader.ReadInt32()).Type;
            }

            var type = Decoder.TypeReader != null
                ? Decoder.TypeReader(this.BinaryReader)
                : Encoder.Configuration.Binder.BindToType(Decoder.ReadString(this.BinaryReader), Decoder.ReadString(this.BinaryReader));
            if (type == null)
            {
                throw new InvalidDataException("A stored type can't be loaded");
            }

            return type;
        }

        object ReadPrimitive()
        {
            var reader = this.BinaryReader;
            var code = (TypeCode)reader.ReadByte();
            switch (code)
            {
                case TypeCode.Boolean: return reader.ReadBoolean();
                case TypeCode.Char: return reader.ReadChar();
                case TypeCode.SByte: return reader.ReadSByte();
                case TypeCode.Byte: return reader.ReadByte();
                case TypeCode.Int16: return reader.ReadInt16();
                case TypeCode.UInt16: return reader.ReadUInt16();
                case TypeCode.Int32: return reader.ReadInt32();
                case TypeCode.UInt32: return reader.ReadUInt32();
                case TypeCode.Int64: return reader.ReadInt64();
                case TypeCode.UInt64: return reader.ReadUInt64();
                case TypeCode.Single: return reader.ReadSingle();
                case TypeCode.Double: return reader.ReadDouble();
                case TypeCode.Decimal: return reader.ReadDecimal();
                case TypeCode.DateTime: return DateTime.FromBinary(reader.ReadInt64());
                case TypeCode.String: return reader.ReadString();
                default: throw new InvalidDataException("Unknown primitive type code " + code);
            }
        }
    }
}
