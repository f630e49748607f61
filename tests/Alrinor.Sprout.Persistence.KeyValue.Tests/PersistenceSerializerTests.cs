/*
 * Checks that serialized blobs begin with a byte equal to the chosen encoding, and that generic
 * and Type-based Deserialize read the same blob back. Empty or null input gives null, while an
 * unknown leading byte or encoding value is refused. A type can get a bare type code, or a code
 * plus writer and reader delegates. Repeating a bare type-code binding is accepted, but binding a
 * used code to another type, or registering a serializer twice, throws.
 */
using System;
using System.IO;
using Alrinor.Sprout.Persistence.Contracts;
using Xunit;

namespace Alrinor.Sprout.Persistence.KeyValue.Tests
{
    public class PersistenceSerializerTests
    {
        public sealed class Fix
        {
            public double East;
            public double North;
        }

        public sealed class Tagged
        {
            public string Label;
        }

        /// <summary>
        /// Runs once per encoding, so both the plain path and the GZip path write and read the same
        /// station array.
        /// </summary>
        [Theory]
        [InlineData(PersistenceSerializerEncoding.None)]
        [InlineData(PersistenceSerializerEncoding.GZip)]
        public void ValuesRoundTripInEitherEncoding(PersistenceSerializerEncoding encoding)
        {
            IPersistenceSerializer serializer = new PersistenceSerializer();
            var blob = serializer.Serialize(new[] { new Station { Id = "s1", Height = 3.5 } }, encoding);

            // The header byte is the enum value itself, so a stored blob names its own encoding
            // and Deserialize needs no encoding argument.
            Assert.Equal((byte)encoding, blob[0]);
            Assert.Equal(3.5, serializer.Deserialize<Station[]>(blob)[0].Height);
            Assert.Equal("s1", ((Station[])serializer.Deserialize(typeof(Station[]), blob))[0].Id);
        }

        [Fact]
        public void EmptyAndForeignBlobsAreHandled()
        {
            var serializer = new PersistenceSerializer();
            Assert.Null(serializer.Deserialize<Station>(new byte[0]));
            Assert.Null(serializer.Deserialize(typeof(Station), null));
            // A first byte of 7 is not accepted as an encoding when reading, which surfaces as
            // InvalidDataException. The same value cast to the enum is refused by Serialize as
            // ArgumentException.
            Assert.Throws<InvalidDataException>(() => serializer.Deserialize<Station>(new byte[] { 7, 0 }));
            Assert.Throws<ArgumentException>(() => serializer.Serialize(1, (PersistenceSerializerEncoding)7));
        }

        [Fact]
        public void RegisteredSerializerWritesAndReadsTheType()
        {
            var serializer = new PersistenceSerializer();
            // The writer and reader must handle the fields in the same order, East then North,
            // because the reader rebuilds the object from raw doubles with no field names.
            serializer.RegisterSerializer(
                48001,
                typeof(Fix),
                (writer, value) => { writer.Write(((Fix)value).East); writer.Write(((Fix)value).North); },
                reader => new Fix { East = reader.ReadDouble(), North = reader.ReadDouble() });

            var fix = serializer.Deserialize<Fix>(serializer.Serialize(new Fix { East = 1, North = 2 }, PersistenceSerializerEncoding.GZip));
            Assert.Equal(2, fix.North);
            // A second serializer registration for a bound code throws even for the same type,
            // unlike the repeated RegisterTypeCode in the next test.
            Assert.Throws<InvalidOperationException>(() => serializer.RegisterSerializer(48001, typeof(Fix), (w, v) => { }, r => null));
        }

        [Fact]
        public void TypeCodeMayBeRepeatedButNotRebound()
        {
            var serializer = new PersistenceSerializer();
            serializer.RegisterTypeCode(48002, typeof(Tagged));
            serializer.RegisterTypeCode(48002, typeof(Tagged));
            Assert.Throws<InvalidOperationException>(() => serializer.RegisterTypeCode(48002, typeof(Station)));
            Assert.Equal("x", serializer.Deserialize<Tagged>(serializer.Serialize(new Tagged { Label = "x" }, PersistenceSerializerEncoding.None)).Label);
        }
    }
}
