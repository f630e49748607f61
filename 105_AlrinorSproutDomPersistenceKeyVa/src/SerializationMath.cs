/*
 * Converts a set of math values (2D/3D/4D vectors, 2x2/3x3/4x4 matrices, a quaternion, a GPS time
 * and a bucket of two doubles plus a count) to and from a binary stream. Each Write method pushes
 * fields through Encoder in a fixed order, and the matching Read method pulls them back through
 * Decoder in that same order, so each pair defines one wire layout. RegisterEncoders ties each
 * type to a numeric code and to delegates built on the nested Handlers singleton. Handlers adapts
 * the Serializer and Deserializer callbacks to these stream-level methods and caches the delegates
 * in static fields.
 */
namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    using System;
    using System.IO;
    using Cyvovan.Persistence.Serialization;
    using Cyvovan.Persistence.Serialization.Delegates;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Holds only static members and is abstract, so it is never instantiated and serves as a
    /// container for the layout methods.
    /// </summary>
    internal abstract class SerializationMath
    {
        /// <summary>
        /// Reads two doubles and then an int, the order WriteBucket writes LowerBound, UpperBound
        /// and Count. C# evaluates arguments left to right, so stream order equals constructor
        /// argument order.
        /// </summary>
        internal static Alrinor.Sprout.Math.Bucket ReadBucket(BinaryReader br) =>
            new Alrinor.Sprout.Math.Bucket(Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadInt(br));

        /// <summary>
        /// Layout is an int week, followed by a double time of week only when the week is nonzero.
        /// </summary>
        internal static Alrinor.Sprout.Math.Units.GPSTime ReadGPSTime(BinaryReader br)
        {
            int gpsWeek = Decoder.ReadInt(br);
            // Week 0 is the null marker. For example, a stored 2100 is followed by a double such
            // as 345600.0, and both are read. A stored 0 has no double after it.
            if (gpsWeek != 0)
            {
                double timeOfWeek = Decoder.ReadDouble(br);
                return new Alrinor.Sprout.Math.Units.GPSTime(gpsWeek, timeOfWeek);
            }
            // No double is consumed here, which leaves the reader at the start of the next value,
            // just as WriteGPSTime left the writer.
            return null;
        }

        /// <summary>
        /// Passes the four doubles positionally in stream order M11, M12, M21, M22. The round trip
        /// holds only while the constructor takes them in that sequence.
        /// </summary>
        internal static Alrinor.Sprout.Math.Matrix2D ReadMatrix2D(BinaryReader br) =>
            new Alrinor.Sprout.Math.Matrix2D(Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br));

        /// <summary>
        /// Nine doubles, read in the row-by-row order WriteMatrix3D uses.
        /// </summary>
        internal static Alrinor.Sprout.Math.Matrix3D ReadMatrix3D(BinaryReader br) =>
            new Alrinor.Sprout.Math.Matrix3D(Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br));

        /// <summary>
        /// Sixteen doubles, read in the row-by-row order WriteMatrix4D uses, M11 through M44.
        /// </summary>
        internal static Alrinor.Sprout.Math.Matrix4D ReadMatrix4D(BinaryReader br) =>
            new Alrinor.Sprout.Math.Matrix4D(Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br));

        /// <summary>
        /// Reads X, Y, Z, W in the order WriteQuaternionD writes them.
        /// </summary>
        internal static Alrinor.Sprout.Math.Quaternion4D ReadQuaternionD(BinaryReader br) =>
            new Alrinor.Sprout.Math.Quaternion4D(Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br));

        internal static Alrinor.Sprout.Math.Vector2D ReadVector2D(BinaryReader br) =>
            new Alrinor.Sprout.Math.Vector2D(Decoder.ReadDouble(br), Decoder.ReadDouble(br));

        /// <summary>
        /// Reads X, Y, Z in the order WriteVector3D writes them.
        /// </summary>
        internal static Alrinor.Sprout.Math.Vector3D ReadVector3D(BinaryReader br) =>
            new Alrinor.Sprout.Math.Vector3D(Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br));

        internal static Alrinor.Sprout.Math.Vector4D ReadVector4D(BinaryReader br) =>
            new Alrinor.Sprout.Math.Vector4D(Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br), Decoder.ReadDouble(br));

        /// <summary>
        /// Binds each of the nine types to its own code and to a serialize/deserialize delegate
        /// pair whose methods live on Handlers.Instance.
        /// </summary>
        internal static void RegisterEncoders()
        {
            // The ?? assignment builds each delegate on the first call only and stores it in the
            // Handlers field. Later calls pass the same cached instances.
            Encoder.Register(0x10, typeof(Alrinor.Sprout.Math.Vector2D), Handlers.Vector2DSerializer ?? (Handlers.Vector2DSerializer = new Serialize(Handlers.Instance.SerializeVector2D)), Handlers.Vector2DDeserializer ?? (Handlers.Vector2DDeserializer = new Deserialize(Handlers.Instance.DeserializeVector2D)));
            Encoder.Register(0x11, typeof(Alrinor.Sprout.Math.Vector3D), Handlers.Vector3DSerializer ?? (Handlers.Vector3DSerializer = new Serialize(Handlers.Instance.SerializeVector3D)), Handlers.Vector3DDeserializer ?? (Handlers.Vector3DDeserializer = new Deserialize(Handlers.Instance.DeserializeVector3D)));
            Encoder.Register(0x12, typeof(Alrinor.Sprout.Math.Vector4D), Handlers.Vector4DSerializer ?? (Handlers.Vector4DSerializer = new Serialize(Handlers.Instance.SerializeVector4D)), Handlers.Vector4DDeserializer ?? (Handlers.Vector4DDeserializer = new Deserialize(Handlers.Instance.DeserializeVector4D)));
            Encoder.Register(0x13, typeof(Alrinor.Sprout.Math.Matrix2D), Handlers.Matrix2DSerializer ?? (Handlers.Matrix2DSerializer = new Serialize(Handlers.Instance.SerializeMatrix2D)), Handlers.Matrix2DDeserializer ?? (Handlers.Matrix2DDeserializer = new Deserialize(Handlers.Instance.DeserializeMatrix2D)));
            // The decimal 20 equals 0x14, so the codes run consecutively from 0x10 to 0x18 with no
            // gaps or repeats.
            Encoder.Register(20, typeof(Alrinor.Sprout.Math.Matrix3D), Handlers.Matrix3DSerializer ?? (Handlers.Matrix3DSerializer = new Serialize(Handlers.Instance.SerializeMatrix3D)), Handlers.Matrix3DDeserializer ?? (Handlers.Matrix3DDeserializer = new Deserialize(Handlers.Instance.DeserializeMatrix3D)));
            Encoder.Register(0x15, typeof(Alrinor.Sprout.Math.Matrix4D), Handlers.Matrix4DSerializer ?? (Handlers.Matrix4DSerializer = new Serialize(Handlers.Instance.SerializeMatrix4D)), Handlers.Matrix4DDeserializer ?? (Handlers.Matrix4DDeserializer = new Deserialize(Handlers.Instance.DeserializeMatrix4D)));
            Encoder.Register(0x16, typeof(Alrinor.Sprout.Math.Quaternion4D), Handlers.QuaternionSerializer ?? (Handlers.QuaternionSerializer = new Serialize(Handlers.Instance.SerializeQuaternion)), Handlers.QuaternionDeserializer ?? (Handlers.QuaternionDeserializer = new Deserialize(Handlers.Instance.DeserializeQuaternion)));
            Encoder.Register(0x17, typeof(Alrinor.Sprout.Math.Units.GPSTime), Handlers.GPSTimeSerializer ?? (Handlers.GPSTimeSerializer = new Serialize(Handlers.Instance.SerializeGPSTime)), Handlers.GPSTimeDeserializer ?? (Handlers.GPSTimeDeserializer = new Deserialize(Handlers.Instance.DeserializeGPSTime)));
            Encoder.Register(0x18, typeof(Alrinor.Sprout.Math.Bucket), Handlers.BucketSerializer ?? (Handlers.BucketSerializer = new Serialize(Handlers.Instance.SerializeBucket)), Handlers.BucketDeserializer ?? (Handlers.BucketDeserializer = new Deserialize(Handlers.Instance.DeserializeBucket)));
        }

        /// <summary>
        /// Writes LowerBound, UpperBound and Count with no leading marker. Unlike GPSTime, this
        /// layout has no way to represent a null bucket.
        /// </summary>
        internal static void WriteBucket(BinaryWriter bw, object e)
        {
            Encoder.WriteDouble(bw, ((Alrinor.Sprout.Math.Bucket) e).LowerBound, false);
            Encoder.WriteDouble(bw, ((Alrinor.Sprout.Math.Bucket) e).UpperBound, false);
            Encoder.WriteInt(bw, ((Alrinor.Sprout.Math.Bucket) e).Count, false);
        }

        /// <summary>
        /// Mirrors ReadGPSTime: either the week and the time of week, or a lone 0.
        /// </summary>
        internal static void WriteGPSTime(BinaryWriter bw, object e)
        {
            // The week must be positive to be written in full. A null value or a week of zero or
            // below is stored as a single 0, and so it reads back as null.
            if (((Alrinor.Sprout.Math.Units.GPSTime) e) != null && ((Alrinor.Sprout.Math.Units.GPSTime) e).GPSWeek > 0)
            {
                Encoder.WriteInt(bw, ((Alrinor.Sprout.Math.Units.GPSTime) e).GPSWeek, false);
                Encoder.WriteDouble(bw, ((Alrinor.Sprout.Math.Units.GPSTime) e).TimeOfWeek, false);
            }
            else
            {
                // No time of week follows, which matches ReadGPSTime stopping after the int when
                // it sees 0.
                Encoder.WriteInt(bw, 0, false);
            }
        }

        /// <summary>
        /// Writes row by row. The order must stay identical to the argument order in ReadMatrix2D,
        /// or values land in the wrong cells on read.
        /// </summary>
        internal static void WriteMatrix2D(BinaryWriter bw, ref Alrinor.Sprout.Math.Matrix2D e)
        {
            Encoder.WriteDouble(bw, e.M11, false);
            Encoder.WriteDouble(bw, e.M12, false);
            Encoder.WriteDouble(bw, e.M21, false);
            Encoder.WriteDouble(bw, e.M22, false);
        }

        /// <summary>
        /// Nine doubles, row by row, consumed in the same order by ReadMatrix3D.
        /// </summary>
        internal static void WriteMatrix3D(BinaryWriter bw, ref Alrinor.Sprout.Math.Matrix3D e)
        {
            Encoder.WriteDouble(bw, e.M11, false);
            Encoder.WriteDouble(bw, e.M12, false);
            Encoder.WriteDouble(bw, e.M13, false);
            Encoder.WriteDouble(bw, e.M21, false);
            Encoder.WriteDouble(bw, e.M22, false);
            Encoder.WriteDouble(bw, e.M23, false);
            Encoder.WriteDouble(bw, e.M31, false);
            Encoder.WriteDouble(bw, e.M32, false);
            Encoder.WriteDouble(bw, e.M33, false);
        }

        /// <summary>
        /// Sixteen doubles, row by row from M11 to M44, consumed in the same order by ReadMatrix4D.
        /// </summary>
        internal static void WriteMatrix4D(BinaryWriter bw, ref Alrinor.Sprout.Math.Matrix4D e)
        {
            Encoder.WriteDouble(bw, e.M11, false);
            Encoder.WriteDouble(bw, e.M12, false);
            Encoder.WriteDouble(bw, e.M13, false);
            Encoder.WriteDouble(bw, e.M14, false);
            Encoder.WriteDouble(bw, e.M21, false);
            Encoder.WriteDouble(bw, e.M22, false);
            Encoder.WriteDouble(bw, e.M23, false);
            Encoder.WriteDouble(bw, e.M24, false);
            Encoder.WriteDouble(bw, e.M31, false);
            Encoder.WriteDouble(bw, e.M32, false);
            Encoder.WriteDouble(bw, e.M33, false);
            Encoder.WriteDouble(bw, e.M34, false);
            Encoder.WriteDouble(bw, e.M41, false);
            Encoder.WriteDouble(bw, e.M42, false);
            Encoder.WriteDouble(bw, e.M43, false);
            Encoder.WriteDouble(bw, e.M44, false);
        }

        /// <summary>
        /// Writes the components as X, Y, Z, W. ReadQuaternionD passes them back to the constructor
        /// in that order.
        /// </summary>
        internal static void WriteQuaternionD(BinaryWriter bw, ref Alrinor.Sprout.Math.Quaternion4D e)
        {
            Encoder.WriteDouble(bw, e.X, false);
            Encoder.WriteDouble(bw, e.Y, false);
            Encoder.WriteDouble(bw, e.Z, false);
            Encoder.WriteDouble(bw, e.W, false);
        }

        /// <summary>
        /// Two doubles, X then Y, matching ReadVector2D.
        /// </summary>
        internal static void WriteVector2D(BinaryWriter bw, ref Alrinor.Sprout.Math.Vector2D e)
        {
            Encoder.WriteDouble(bw, e.X, false);
            Encoder.WriteDouble(bw, e.Y, false);
        }

        internal static void WriteVector3D(BinaryWriter bw, ref Alrinor.Sprout.Math.Vector3D e)
        {
            Encoder.WriteDouble(bw, e.X, false);
            Encoder.WriteDouble(bw, e.Y, false);
            Encoder.WriteDouble(bw, e.Z, false);
        }

        /// <summary>
        /// Four doubles, X through W, matching ReadVector4D.
        /// </summary>
        internal static void WriteVector4D(BinaryWriter bw, ref Alrinor.Sprout.Math.Vector4D e)
        {
            Encoder.WriteDouble(bw, e.X, false);
            Encoder.WriteDouble(bw, e.Y, false);
            Encoder.WriteDouble(bw, e.Z, false);
            Encoder.WriteDouble(bw, e.W, false);
        }

        /// <summary>
        /// Adapts the registered delegate signatures, which work with Serializer/Deserializer
        /// objects and untyped values, to the typed stream methods of the outer class.
        /// </summary>
        [Serializable]
        private sealed class Handlers
        {
            /// <summary>
            /// Single shared target for every cached delegate. RegisterEncoders binds all its
            /// delegates to this instance.
            /// </summary>
            internal static readonly SerializationMath.Handlers Instance = new SerializationMath.Handlers();
            /// <summary>
            /// These static fields start null and are filled by RegisterEncoders on its first run.
            /// Each holds the delegate later passed to Encoder.Register for one type.
            /// </summary>
            public static Serialize Vector2DSerializer;
            public static Deserialize Vector2DDeserializer;
            public static Serialize Vector3DSerializer;
            public static Deserialize Vector3DDeserializer;
            public static Serialize Vector4DSerializer;
            public static Deserialize Vector4DDeserializer;
            public static Serialize Matrix2DSerializer;
            public static Deserialize Matrix2DDeserializer;
            public static Serialize Matrix3DSerializer;
            public static Deserialize Matrix3DDeserializer;
            public static Serialize Matrix4DSerializer;
            public static Deserialize Matrix4DDeserializer;
            public static Serialize QuaternionSerializer;
            public static Deserialize QuaternionDeserializer;
            public static Serialize GPSTimeSerializer;
            public static Deserialize GPSTimeDeserializer;
            public static Serialize BucketSerializer;
            public static Deserialize BucketDeserializer;

            /// <summary>
            /// The value is cast into a local because a ref argument must be a variable; a cast
            /// expression cannot be passed by ref.
            /// </summary>
            internal void SerializeVector2D(Serializer serializer, object any)
            {
                Alrinor.Sprout.Math.Vector2D e = (Alrinor.Sprout.Math.Vector2D) any;
                SerializationMath.WriteVector2D(serializer.BinaryWriter, ref e);
            }

            /// <summary>
            /// Reads from the Deserializer's BinaryReader and returns the result as object, the
            /// shape the Deserialize delegate expects.
            /// </summary>
            internal object DeserializeVector2D(Deserializer deserializer) =>
                SerializationMath.ReadVector2D(deserializer.BinaryReader);

            /// <summary>
            /// Same cast-to-local pattern as SerializeVector2D, needed for the ref parameter of
            /// WriteVector3D.
            /// </summary>
            internal void SerializeVector3D(Serializer serializer, object any)
            {
                Alrinor.Sprout.Math.Vector3D e = (Alrinor.Sprout.Math.Vector3D) any;
                SerializationMath.WriteVector3D(serializer.BinaryWriter, ref e);
            }

            internal object DeserializeVector3D(Deserializer deserializer) =>
                SerializationMath.ReadVector3D(deserializer.BinaryReader);

            internal void SerializeVector4D(Serializer serializer, object any)
            {
                Alrinor.Sprout.Math.Vector4D e = (Alrinor.Sprout.Math.Vector4D) any;
                SerializationMath.WriteVector4D(serializer.BinaryWriter, ref e);
            }

            internal object DeserializeVector4D(Deserializer deserializer) =>
                SerializationMath.ReadVector4D(deserializer.BinaryReader);

            /// <summary>
            /// Copies the untyped value into a typed local so WriteMatrix2D can take it by ref.
            /// </summary>
            internal void SerializeMatrix2D(Serializer serializer, object any)
            {
                Alrinor.Sprout.Math.Matrix2D e = (Alrinor.Sprout.Math.Matrix2D) any;
                SerializationMath.WriteMatrix2D(serializer.BinaryWriter, ref e);
            }

            internal object DeserializeMatrix2D(Deserializer deserializer) =>
                SerializationMath.ReadMatrix2D(deserializer.BinaryReader);

            internal void SerializeMatrix3D(Serializer serializer, object any)
            {
                Alrinor.Sprout.Math.Matrix3D e = (Alrinor.Sprout.Math.Matrix3D) any;
                SerializationMath.WriteMatrix3D(serializer.BinaryWriter, ref e);
            }

            internal object DeserializeMatrix3D(Deserializer deserializer) =>
                SerializationMath.ReadMatrix3D(deserializer.BinaryReader);

            internal void SerializeMatrix4D(Serializer serializer, object any)
            {
                Alrinor.Sprout.Math.Matrix4D e = (Alrinor.Sprout.Math.Matrix4D) any;
                SerializationMath.WriteMatrix4D(serializer.BinaryWriter, ref e);
            }

            internal object DeserializeMatrix4D(Deserializer deserializer) =>
                SerializationMath.ReadMatrix4D(deserializer.BinaryReader);

            /// <summary>
            /// The quaternion handlers are registered under code 0x16 and forward to
            /// WriteQuaternionD and ReadQuaternionD.
            /// </summary>
            internal void SerializeQuaternion(Serializer serializer, object any)
            {
                Alrinor.Sprout.Math.Quaternion4D e = (Alrinor.Sprout.Math.Quaternion4D) any;
                SerializationMath.WriteQuaternionD(serializer.BinaryWriter, ref e);
            }

            internal object DeserializeQuaternion(Deserializer deserializer) =>
                SerializationMath.ReadQuaternionD(deserializer.BinaryReader);

            /// <summary>
            /// WriteGPSTime takes an object, so the cast value is passed directly with no local. A
            /// null value is written as the lone 0 marker.
            /// </summary>
            internal void SerializeGPSTime(Serializer serializer, object any)
            {
                SerializationMath.WriteGPSTime(serializer.BinaryWriter, (Alrinor.Sprout.Math.Units.GPSTime) any);
            }

            /// <summary>
            /// May return null when the stored week is 0, so callers of this delegate can receive
            /// null.
            /// </summary>
            internal object DeserializeGPSTime(Deserializer deserializer) =>
                SerializationMath.ReadGPSTime(deserializer.BinaryReader);

            /// <summary>
            /// Like GPSTime, the bucket is passed straight to WriteBucket, which casts it again for
            /// each field.
            /// </summary>
            internal void SerializeBucket(Serializer serializer, object any)
            {
                SerializationMath.WriteBucket(serializer.BinaryWriter, (Alrinor.Sprout.Math.Bucket) any);
            }

            /// <summary>
            /// Returns the Bucket rebuilt from two doubles and an int, as object for the
            /// Deserialize delegate.
            /// </summary>
            internal object DeserializeBucket(Deserializer deserializer) =>
                SerializationMath.ReadBucket(deserializer.BinaryReader);
        }
    }
}
