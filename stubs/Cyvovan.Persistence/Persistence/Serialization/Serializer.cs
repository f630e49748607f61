// Stand-in for the Cyvovan.Persistence serializer: writes a value as a tagged binary tree (primitives,
// enums, byte arrays, guids, arrays, dictionaries entry by entry, registered custom encoders, and other
// objects field by field); an object, array or dictionary met again in the graph is written as a
// reference back to its first writing, so graphs with cycles (owner back-references) can be stored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Cyvovan.Persistence.Serialization
{
    public sealed class Serializer
    {
        readonly EncoderConfiguration configuration;
        Dictionary<object, int> written;

        public Serializer()
            : this(Encoder.Configuration)
        {
        }

        public Serializer(EncoderConfiguration configuration)
        {
            this.configuration = configuration ?? new EncoderConfiguration();
        }

        /// <summary>The writer of the value being serialized, for custom encoders.</summary>
        public BinaryWriter BinaryWriter { get; private set; }

        public void Serialize(Stream stream, object value)
        {
            using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                var outer = this.BinaryWriter;
                var outerWritten = this.written;
                this.BinaryWriter = writer;
                this.written = new Dictionary<object, int>(SameInstance.Comparer);
                try
                {
                    this.Write(value);
                }
                finally
                {
                    this.BinaryWriter = outer;
                    this.written = outerWritten;
                }
            }
        }

        public T Deserialize<T>(Stream stream)
        {
            return (T)this.Deserialize(typeof(T), stream);
        }

        public object Deserialize(Type type, Stream stream)
        {
            using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                return new Deserializer(reader).Read();
            }
        }

        /// <summary>Writes one value, for custom encoders that write nested values.</summary>
        public void WriteObject(object value)
        {
            this.Write(value);
        }

        /// <summary>Writes one value, for custom encoders that write nested values.</summary>
        public void Write(object value)
        {
            var writer = this.BinaryWriter;
            if (value == null)
            {
                writer.Write((byte)Tags.Null);
                return;
            }

            var type = value.GetType();
            var custom = Encoder.Get(type);
            if (custom?.Serialize != null)
            {
                writer.Write((byte)Tags.Custom);
                writer.Write(custom.Code);
                custom.Serialize(this, value);
            }
            else if (type.IsEnum)
            {
                writer.Write((byte)Tags.Enum);
                this.WriteType(type);
                this.Write(Convert.ChangeType(value, Enum.GetUnderlyingType(type)));
            }
            else if (value is IntPtr || value is UIntPtr)
            {
                // A native pointer means nothing outside this process (e.g. an exception's trace addresses): stored as null, read as zero.
                writer.Write((byte)Tags.Null);
            }
            else if (type.IsPrimitive || value is string || value is decimal || value is DateTime)
            {
                writer.Write((byte)Tags.Primitive);
                this.WritePrimitive(value);
            }
            else if (value is byte[] bytes)
            {
                writer.Write((byte)Tags.Bytes);
                writer.Write(bytes.Length);
                writer.Write(bytes);
            }
            else if (value is Guid guid)
            {
                writer.Write((byte)Tags.Guid);
                writer.Write(guid.ToByteArray());
            }
            else if (!type.IsValueType && this.written.TryGetValue(value, out int index))
            {
                writer.Write((byte)Tags.Reference);
                writer.Write(index);
            }
            else if (value is IDictionary dictionary)
            {
                this.written.Add(value, this.written.Count);
                writer.Write((byte)Tags.Dictionary);
                this.WriteType(type);
                writer.Write(dictionary.Count);
                foreach (DictionaryEntry entry in dictionary)
                {
                    this.Write(entry.Key);
                    this.Write(entry.Value);
                }
            }
            else if (value is Array array)
            {
                this.written.Add(value, this.written.Count);
                writer.Write((byte)(array.Rank == 1 ? Tags.Array : Tags.MultiArray));
                this.WriteType(type.GetElementType());
                if (array.Rank != 1)
                {
                    // A multi-dimensional array: its rank and lengths, then its items in row-major order.
                    writer.Write(array.Rank);
                    for (int d = 0; d < array.Rank; d++)
                    {
                        writer.Write(array.GetLength(d));
                    }
                }
                else
                {
                    writer.Write(array.Length);
                }

                foreach (var item in array)
                {
                    this.Write(item);
                }
            }
            else
            {
                if (!type.IsValueType)
                {
                    this.written.Add(value, this.written.Count);
                }

                writer.Write((byte)Tags.Object);
                this.WriteType(type);
                var fields = Members.GetFields(type);
                writer.Write(fields.Count);
                foreach (var field in fields)
                {
                    writer.Write(field.Name);
                    this.Write(field.GetValue(value));
                }
            }
        }

        void WriteType(Type type)
        {
            var entry = Encoder.Get(type);
            this.BinaryWriter.Write(entry != null);
            if (entry != null)
            {
                this.BinaryWriter.Write(entry.Code);
            }
            else if (this.configuration.StrictExplicitTypeCodes)
            {
                throw new InvalidOperationException("No type code registered for " + type);
            }
            else
            {
                Encoder.WriteString(this.BinaryWriter, type.Assembly.FullName);
                Encoder.WriteString(this.BinaryWriter, type.FullName);
            }
        }

        void WritePrimitive(object value)
        {
            var writer = this.BinaryWriter;
            var code = Type.GetTypeCode(value.GetType());
            writer.Write((byte)code);
            switch (code)
            {
                case TypeCode.Boolean: writer.Write((bool)value); break;
                case TypeCode.Char: writer.Write((char)value); break;
                case TypeCode.SByte: writer.Write((sbyte)value); break;
                case TypeCode.Byte: writer.Write((byte)value); break;
                case TypeCode.Int16: writer.Write((short)value); break;
                case TypeCode.UInt16: writer.Write((ushort)value); break;
                case TypeCode.Int32: writer.Write((int)value); break;
                case TypeCode.UInt32: writer.Write((uint)value); break;
                case TypeCode.Int64: writer.Write((long)value); break;
                case TypeCode.UInt64: writer.Write((ulong)value); break;
                case TypeCode.Single: writer.Write((float)value); break;
                case TypeCode.Double: writer.Write((double)value); break;
                case TypeCode.Decimal: writer.Write((decimal)value); break;
                case TypeCode.DateTime:
                    var dateTime = (DateTime)value;
                    writer.Write((Encoder.Configuration.DateTimeBehavior == DateTimeBehavior.Utc ? dateTime.ToUniversalTime() : dateTime).ToBinary());
                    break;
                case TypeCode.String: writer.Write((string)value); break;
                default: throw new NotSupportedException("Can't serialize " + value.GetType());
            }
        }

        /// <summary>Compares objects by identity, not by their own equality.</summary>
        sealed class SameInstance : IEqualityComparer<object>
        {
            internal static readonly SameInstance Comparer = new SameInstance();

            bool IEqualityComparer<object>.Equals(object x, object y) => ReferenceEquals(x, y);

            int IEqualityComparer<object>.GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}
