namespace Alrinor.Sprout.Persistence.KeyValue
{
    using Cyvovan.Persistence.Serialization;
    using Alrinor.Sprout.Persistence.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;

    /// <summary>
    /// Cyvovan implementation of the <see cref="IPersistenceSerializer"/>
    /// interface. Can serialize values with <see cref="Cyvovan.Persistence.Serialization.Serializer.Serialize"/>
    /// or <see cref="Cyvovan.Persistence.Serialization.Serializer.Deserialize"/>.
    /// You can compress serialized values with GZip by specifying
    /// <see cref="PersistenceSerializerEncoding.GZip"/>.
    /// </summary>
    public sealed class PersistenceSerializer : IPersistenceSerializer
    {
        /// <summary>
        /// The list is static, so every instance shares one set of resolvers, and adding through
        /// any instance affects all of them.
        /// </summary>
        private static readonly List<Func<object, string, object, bool>> ObsoletePropertyResolversField = new List<Func<object, string, object, bool>>();
        /// <summary>
        /// Exposes the shared static list directly rather than a copy, so callers mutate the same
        /// collection other instances see.
        /// </summary>
        public ICollection<Func<object, string, object, bool>> ObsoletePropertyResolvers { get; } = PersistenceSerializer.ObsoletePropertyResolversField;

        /// <summary>
        /// Deserializes an instance of <typeparamref name="T"/> from the
        /// specified <paramref name="value"/> using
        /// <see cref="Cyvovan.Persistence.Serialization.Serializer.Deserialize"/>.
        /// </summary>
        /// <typeparam name="T">Determines the type to deserialize.</typeparam>
        /// <param name="value">Specifies the raw data to deserialize.</param>
        /// <returns>Returns the deserialized value, or null, if the
        /// serialized value was null.</returns>
        public T Deserialize<T>(byte[] value)
        {
            // A null or empty blob has no encoding byte to read, so it maps to the default of T
            // rather than throwing.
            if ((value == null) || (value.Length == 0))
            {
                return default(T);
            }

            // The first byte always holds the encoding written by Serialize; the payload starts at
            // offset 1.
            PersistenceSerializerEncoding encoding = (PersistenceSerializerEncoding)value[0];
            switch (encoding)
            {
                case PersistenceSerializerEncoding.None:
                    // Offset 1 skips the encoding byte so the deserializer sees only the
                    // serialized payload.
                    return Deserializer.FromByteArray<T>(value, 1);
                case PersistenceSerializerEncoding.GZip:
                    {
                        Serializer serializer = new Serializer();
                        // The stream covers value.Length - 1 bytes from offset 1, so a blob of 10
                        // bytes hands 9 compressed bytes to GZip.
                        using (MemoryStream memory = new MemoryStream(value, 1, value.Length - 1))
                        using (GZipStream gzip = new GZipStream(memory, CompressionMode.Decompress))
                        using (BufferedStream buffered = new BufferedStream(gzip))
                        {
                            return serializer.Deserialize<T>(buffered);
                        }
                    }
                // Any first byte that is not a known encoding means the blob was not written by
                // this serializer, so it is rejected as invalid data.
                default:
                    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, Strings.InvalidDataExceptionEncoding, encoding));
            }
        }

        /// <summary>
        /// Deserializes an instance of <paramref name="destinationType"/> from
        /// the specified <paramref name="value"/> using
        /// <see cref="Cyvovan.Persistence.Serialization.Serializer.Deserialize"/>.
        /// </summary>
        /// <param name="destinationType">Determines the type to deserialize.</param>
        /// <param name="value">Specifies the raw data to deserialize.</param>
        /// <returns>Returns the deserialized value, or null, if the
        /// serialized value was null.</returns>
        public object Deserialize(Type destinationType, byte[] value)
        {
            // Mirrors the generic overload: no encoding byte means no value, so null is returned.
            if ((value == null) || (value.Length == 0))
            {
                return null;
            }

            // The branch order differs from the generic overload but both read the same one-byte
            // header.
            PersistenceSerializerEncoding encoding = (PersistenceSerializerEncoding)value[0];
            switch (encoding)
            {
                case PersistenceSerializerEncoding.GZip:
                    {
                        using (MemoryStream memory = new MemoryStream(value, 1, value.Length - 1))
                        using (GZipStream gzip = new GZipStream(memory, CompressionMode.Decompress))
                        using (BufferedStream buffered = new BufferedStream(gzip))
                        {
                            Serializer serializer = new Serializer();
                            return serializer.Deserialize(destinationType, buffered);
                        }
                    }
                case PersistenceSerializerEncoding.None:
                    // Offset 1 again skips the encoding header byte.
                    return Deserializer.FromByteArray(destinationType, value, 1);
                default:
                    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, Strings.InvalidDataExceptionEncoding, encoding));
            }
        }

        /// <summary>
        /// Registers a serializer method for a given type and type code.
        /// </summary>
        /// <param name="typeCode">The type code.</param>
        /// <param name="type">The type to serialize / deserialize.</param>
        /// <param name="serialize">The serializer function.</param>
        /// <param name="deserialize">The deserializer function.</param>
        /// <exception cref="InvalidOperationException">On an attempt to register
        /// the same serialization handler twice.</exception>
        /// <remarks>
        /// This is a pass through call to <see cref="Cyvovan.Persistence.Serialization.Encoder.Register"/>. See
        /// its documentation for more details.
        /// </remarks>
        public void RegisterSerializer(int typeCode, Type type, Action<BinaryWriter, object> serialize, Func<BinaryReader, object> deserialize)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (serialize == null)
            {
                throw new ArgumentNullException(nameof(serialize));
            }

            if (deserialize == null)
            {
                throw new ArgumentNullException(nameof(deserialize));
            }

            // The adapters unwrap the Cyvovan serializer and deserializer to the plain
            // BinaryWriter and BinaryReader the caller's delegates expect, which keeps callers
            // independent of the Cyvovan types.
            if (!Encoder.Register(typeCode, type, (Serializer serializer, object any) => serialize.Invoke(serializer.BinaryWriter, any), (Deserializer deserializer) => deserialize.Invoke(deserializer.BinaryReader)))
            {
                // A false result from Encoder.Register is turned into an exception so a failed
                // registration cannot go unnoticed.
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, string.Format(Strings.TransferNoSerializerAvailable, type)));
            }
        }

        /// <summary>
        /// Registers a type for a type code
        /// </summary>
        /// <param name="typeCode">Typecode</param>
        /// <param name="type">Type</param>
        /// <exception cref="ArgumentNullException">On an attempt to register
        /// a null type.</exception>
        /// <exception cref="InvalidOperationException">If the <paramref name="typeCode"/>
        /// has been registered for a <see cref="Type"/> that is equal to the
        /// <paramref name="type"/> parameter.</exception>
        /// <remarks>
        /// If a type code has already been registered for a type the specified <paramref name="typeCode"/>
        /// should be registered for an exception will be thrown (<see cref="InvalidOperationException"/>).
        /// It's ok, to register a type code for a type as often as <paramref name="typeCode"/> parameter
        /// and <paramref name="type"/> parameter belong together each time. The suggested configuration
        /// would be to call the <see cref="RegisterTypeCode"/> method directly at application start up,
        /// and don't call <see cref="Encoder.Register"/> to register types for using the static constructor
        /// attribute, since this may introduce error situations. We suggest to use the static constructor
        /// attribute only for a problem type - types without the default constructors - if you can assume
        /// their static constructors were called before deserializing instances of these types occur.
        /// </remarks>
        public void RegisterTypeCode(int typeCode, Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // Registration is rejected when the code conflicts with an earlier registration;
            // repeating the same pair does not throw, as the remarks above describe.
            if (!Encoder.Register(typeCode, type))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, string.Format(Strings.TransferNoSerializerAvailable, type)));
            }
        }

        /// <summary>
        /// Serializes the specified <paramref name="value"/> to a blob
        /// using <see cref="Cyvovan.Persistence.Serialization.Serializer.Serialize"/>.
        /// </summary>
        /// <param name="value">Specifies the value to serialize or null.</param>
        public byte[] Serialize<T>(T value, PersistenceSerializerEncoding encoding)
        {
            // Strict explicit type codes are off, so types without a registered code can still be
            // serialized.
            Serializer serializer = new Serializer(new EncoderConfiguration
            {
                StrictExplicitTypeCodes = false
            });

            // 4096 is only an initial capacity; the stream grows as needed.
            using (MemoryStream memory = new MemoryStream(4096))
            {
                // The encoding byte is written uncompressed before any payload, so Deserialize can
                // read it without decompressing.
                memory.WriteByte((byte)encoding);
                switch (encoding)
                {
                    case PersistenceSerializerEncoding.None:
                        serializer.Serialize(memory, value);
                        break;
                    case PersistenceSerializerEncoding.GZip:
                        // The GZip and buffered streams must be disposed before ToArray so the
                        // buffered data and the GZip trailer reach the memory stream; otherwise
                        // the blob would be truncated.
                        using (GZipStream gzip = new GZipStream(memory, CompressionMode.Compress))
                        using (BufferedStream buffered = new BufferedStream(gzip))
                        {
                            serializer.Serialize(buffered, value);
                        }

                        break;
                    default:
                        // The header byte was already written, but throwing discards the stream so
                        // no partial blob is returned.
                        throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Strings.ArgumentExceptionInvalidEncoding, encoding), nameof(encoding));
                }

                // ToArray still works after the GZip stream has closed the memory stream, which is
                // why the compressed branch can dispose it first.
                return memory.ToArray();
            }
        }
    }
}
