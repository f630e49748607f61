/*
 * Converts geometry values (boxes, indexed lines, quads and triangles, points, cones, frustums,
 * octants, planes, rays, rectangles, segments and spheres) to and from a binary stream. Each shape
 * has one Read method and one Write method, and the two must keep identical field order. Every
 * Read and Write method except the dimension pair starts with a version marker, controlled by a
 * readVersion or writeVersion flag so a caller can leave it out. RegisterEncoders hands matching
 * writers and readers to Encoder under numbers, always passing true. Vectors go through
 * SerializationMath and scalars through Encoder and Decoder; only the frustum accepts two layouts.
 */
#region Using Directives

using System.Collections.Generic;
using System.IO;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

#endregion

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
    using Cyvovan.Persistence.Serialization;
    using Cyvovan.Persistence.Serialization.Delegates;

    /// <summary>
    /// Holds only static members and keeps no state between calls. Each reader consumes exactly the
    /// fields its writer emits, in the same order, so adding or reordering a field means changing
    /// both methods together with the version value both sides pass.
    /// </summary>
    internal abstract class SerializationGeometry
    {
        /// <summary>
        /// Reads two vectors: first the one written from Min, then the one written from Max,
        /// mirroring WriteAxisAlignedBox. With readVersion false the caller must already have
        /// consumed the version, or know the stream holds none at this point.
        /// </summary>
        internal static AxisAlignedBox ReadAxisAlignedBox(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                // Version 1 is the value that every writer here except WriteFrustum emits.
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // C# evaluates arguments left to right, so the first ReadVector3D call, which reads
            // the Min data, becomes the first constructor argument. Swapping the two expressions
            // would swap the corners of every loaded box.
            return new AxisAlignedBox(SerializationMath.ReadVector3D(br), SerializationMath.ReadVector3D(br));
        }

        internal static ColoredIndexedLineSegment ReadColoredIndexedLineSegment(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads the start index, the end index, then the colour as an unsigned value passed to
            // Color.FromArgb. These are the same three values WriteColoredIndexedLineSegment
            // writes, in the same order.
            return new ColoredIndexedLineSegment(
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Color.FromArgb(Decoder.ReadUInt((BinaryReader)br)));
        }

        internal static ColoredIndexedQuad ReadColoredIndexedQuad(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads four vertex indices, one visibility byte, then the colour. The byte sits
            // before the colour, as in WriteColoredIndexedQuad, so reading the colour first would
            // misalign every following field.
            return new ColoredIndexedQuad(
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadByte((BinaryReader)br),
              Color.FromArgb(Decoder.ReadUInt((BinaryReader)br)));
        }

        internal static ColoredIndexedTriangle ReadColoredIndexedTriangle(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads three vertex indices followed by the colour, matching
            // WriteColoredIndexedTriangle.
            return new ColoredIndexedTriangle(
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Color.FromArgb(Decoder.ReadUInt((BinaryReader)br)));
        }

        internal static ColoredPoint3 ReadColoredPoint3(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads X, Y and Z doubles, then the colour, then the dimension through ReadDimension.
            // ReadDimension reads no version of its own, so the single version at the top of the
            // point covers the whole record.
            return new ColoredPoint3(
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Color.FromArgb(Decoder.ReadUInt((BinaryReader)br)),
              ReadDimension(br));
        }

        /// <summary>
        /// Declared to return Point3N but builds a ColoredPoint3N, so a caller reaches the colour
        /// only by casting the result. The field order is position, normal, colour, dimension, the
        /// same order WriteColoredPoint3N emits.
        /// </summary>
        internal static Point3N ReadColoredPoint3N(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            return new ColoredPoint3N(
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Color.FromArgb(Decoder.ReadUInt((BinaryReader)br)),
              ReadDimension(br));
        }

        /// <summary>
        /// Reads the start and end vectors, then the start and end radius, in the order WriteCone
        /// writes them.
        /// </summary>
        internal static Cone ReadCone(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            return new Cone(
              SerializationMath.ReadVector3D(br),
              SerializationMath.ReadVector3D(br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br));
        }

        /// <summary>
        /// Reads an unsigned value and reinterprets it as int before the enum cast. Under the
        /// default unchecked context a stored 4294967295 becomes -1, which undoes what
        /// WriteDimension does with -1. Nothing checks that the result is a defined DimensionKind
        /// member.
        /// </summary>
        internal static DimensionKind ReadDimension(BinaryReader br)
        {
            return (DimensionKind)(int)Decoder.ReadUInt((BinaryReader)br);
        }

        /// <summary>
        /// Supports two layouts, chosen by the version byte. Version 1 has a fixed four near and
        /// four far corners, and version 2 has a count followed by that many near and far corners.
        /// </summary>
        internal static Frustum ReadFrustum(BinaryReader br, bool readVersion = true)
        {
            // Defaults to 2 when no version is read. Passing readVersion false therefore asserts
            // the count-prefixed layout that WriteFrustum produces.
            byte version = 2;
            if (readVersion)
            {
                // The version is read with Decoder.ReadByte rather than ReadAndValidateVersion,
                // because two values are accepted here and the layout depends on which one is
                // found.
                version = Decoder.ReadByte((BinaryReader)br);
            }

            // Layout 1 has no count. Exactly eight vectors follow: the first four become the near
            // corners and the next four the far corners.
            if (version == 1)
            {
                return new Frustum(
                  new[] { SerializationMath.ReadVector3D(br),
                  SerializationMath.ReadVector3D(br),
                  SerializationMath.ReadVector3D(br),
                  SerializationMath.ReadVector3D(br) },
                  new[] { SerializationMath.ReadVector3D(br),
                  SerializationMath.ReadVector3D(br),
                  SerializationMath.ReadVector3D(br),
                  SerializationMath.ReadVector3D(br) });
            }

            // Any version other than 1 or 2 raises InvalidDataException before any corner data is
            // read.
            if (version != 2)
            {
                throw new InvalidDataException();
            }

            // Layout 2 stores one count that both corner lists share. A count of 0 yields two
            // empty lists. A negative count makes the List constructor throw
            // ArgumentOutOfRangeException, and a very large count from corrupt data reserves that
            // capacity before any vector is read.
            int count = Decoder.ReadInt((BinaryReader)br);
            List<Vector3D> nearCorners = new List<Vector3D>(count);
            for (int i = 0; i < count; ++i)
            {
                nearCorners.Add(SerializationMath.ReadVector3D(br));
            }

            // The far list reuses the near count because WriteFrustum emits exactly as many far
            // corners as there are near corners.
            List<Vector3D> farCorners = new List<Vector3D>(count);
            for (int i = 0; i < count; ++i)
            {
                farCorners.Add(SerializationMath.ReadVector3D(br));
            }

            return new Frustum(nearCorners, farCorners);
        }

        /// <summary>
        /// Reads the start index then the end index, matching WriteIndexedLineSegment.
        /// </summary>
        internal static IndexedLineSegment ReadIndexedLineSegment(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            return new IndexedLineSegment(Decoder.ReadInt((BinaryReader)br), Decoder.ReadInt((BinaryReader)br));
        }

        /// <summary>
        /// Reads four vertex indices then the visibility byte; this is the coloured quad layout
        /// without its trailing colour.
        /// </summary>
        internal static IndexedQuad ReadIndexedQuad(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            return new IndexedQuad(
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadByte((BinaryReader)br));
        }

        /// <summary>
        /// Reads three vertex indices, the coloured triangle layout without its colour.
        /// </summary>
        internal static IndexedTriangle ReadIndexedTriangle(
          BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            return new IndexedTriangle(
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br));
        }

        internal static Octant ReadOctant(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // ReadAxisAlignedBox is called with its default readVersion true because WriteOctant
            // writes the nested box with its own version marker. The two ints that follow are
            // depth then item count.
            return new Octant(
              ReadAxisAlignedBox(br),
              Decoder.ReadInt((BinaryReader)br),
              Decoder.ReadInt((BinaryReader)br));
        }

        internal static Plane3 ReadPlane3(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads the normal vector, then the D scalar.
            return new Plane3(SerializationMath.ReadVector3D(br), Decoder.ReadDouble((BinaryReader)br));
        }

        internal static Point2 ReadPoint2(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads X then Y. Unlike Point3, there is no dimension field here.
            return new Point2(Decoder.ReadDouble((BinaryReader)br), Decoder.ReadDouble((BinaryReader)br));
        }

        internal static Point3 ReadPoint3(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads three coordinates, then a dimension value. ColoredPoint3 places a colour
            // between these two parts.
            return new Point3(
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              ReadDimension(br));
        }

        internal static Point3N ReadPoint3N(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads the position and then the normal as six doubles, then the dimension. This is
            // the ReadColoredPoint3N layout without the colour.
            return new Point3N(
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              ReadDimension(br));
        }

        internal static Ray3 ReadRay3(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads the position, then the direction, as WriteRay3 writes them.
            return new Ray3(SerializationMath.ReadVector3D(br), SerializationMath.ReadVector3D(br));
        }

        internal static Rectangle2 ReadRectangle2(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads four doubles in the order X, Y, Width, Height and passes them to the
            // constructor positionally in that order.
            return new Rectangle2(
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br),
              Decoder.ReadDouble((BinaryReader)br));
        }

        internal static Segment2 ReadSegment2(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads P0 then P1 through ReadVector2D, the two-dimensional counterpart of the
            // ReadVector3D calls in ReadSegment3.
            return new Segment2(SerializationMath.ReadVector2D(br), SerializationMath.ReadVector2D(br));
        }

        internal static Segment3 ReadSegment3(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads P0 then P1 as three-dimensional vectors.
            return new Segment3(SerializationMath.ReadVector3D(br), SerializationMath.ReadVector3D(br));
        }

        internal static Sphere3 ReadSphere3(BinaryReader br, bool readVersion = true)
        {
            if (readVersion)
            {
                Serialization.ReadAndValidateVersion(br, 1);
            }

            // Reads the centre vector, then the radius.
            return new Sphere3(SerializationMath.ReadVector3D(br), Decoder.ReadDouble((BinaryReader)br));
        }

        /// <summary>
        /// Pairs each supported type with a number, a Serialize delegate and a Deserialize
        /// delegate. The numbers passed in this method are all distinct. Every delegate passes
        /// true, so each registered value is written and read together with its version marker.
        /// </summary>
        internal static void RegisterEncoders()
        {
            // A value whose writer takes a ref parameter is first cast into a local. A cast
            // expression is not a variable and so cannot be passed by ref; the write then reads
            // from that local.
            Encoder.Register(
              48,
              typeof (AxisAlignedBox),
              (Serialize) ((serializer, any) =>
                {
                    AxisAlignedBox axisAlignedBox = (AxisAlignedBox) any;
                    WriteAxisAlignedBox(serializer.BinaryWriter, ref axisAlignedBox, true);
                }),
              (Deserialize) (deserializer => ReadAxisAlignedBox(deserializer.BinaryReader, true)));

            // WriteCone takes its value directly, so the cast result is passed inline without a
            // local.
            Encoder.Register(
              51,
              typeof (Cone),
              (Serialize) ((serializer, any) => WriteCone(serializer.BinaryWriter, (Cone) any, true)),
              (Deserialize) (deserializer => ReadCone(deserializer.BinaryReader, true)));

            // Plain and coloured quads, triangles and line segments each get their own number.
            // Their writers differ only by the trailing colour field.
            Encoder.Register(
              53,
              typeof (IndexedQuad),
              (Serialize) ((serializer, any) => WriteIndexedQuad(serializer.BinaryWriter, (IndexedQuad) any, true)),
              (Deserialize) (deserializer => ReadIndexedQuad(deserializer.BinaryReader, true)));

            Encoder.Register(
              49,
              typeof (ColoredIndexedQuad),
              (Serialize) ((serializer, any) => WriteColoredIndexedQuad(serializer.BinaryWriter, (ColoredIndexedQuad) any, true)),
              (Deserialize) (deserializer => ReadColoredIndexedQuad(deserializer.BinaryReader, true)));

            Encoder.Register(
              54,
              typeof (IndexedTriangle),
              (Serialize) ((serializer, any) => WriteIndexedTriangle(serializer.BinaryWriter, (IndexedTriangle) any, true)),
              (Deserialize) (deserializer => ReadIndexedTriangle(deserializer.BinaryReader, true)));

            Encoder.Register(
              50,
              typeof (ColoredIndexedTriangle),
              (Serialize) ((serializer, any) => WriteColoredIndexedTriangle(serializer.BinaryWriter, (ColoredIndexedTriangle) any, true)),
              (Deserialize) (deserializer => ReadColoredIndexedTriangle(deserializer.BinaryReader, true)));

            Encoder.Register(
              62,
              typeof (IndexedLineSegment),
              (Serialize) ((serializer, any) => WriteIndexedLineSegment(serializer.BinaryWriter, (IndexedLineSegment) any, true)),
              (Deserialize) (deserializer => ReadIndexedLineSegment(deserializer.BinaryReader, true)));

            Encoder.Register(
              63,
              typeof (ColoredIndexedLineSegment),
              (Serialize) ((serializer, any) => WriteColoredIndexedLineSegment(serializer.BinaryWriter, (ColoredIndexedLineSegment) any, true)),
              (Deserialize) (deserializer => ReadColoredIndexedLineSegment(deserializer.BinaryReader, true)));

            Encoder.Register(
              55,
              typeof (Octant),
              (Serialize) ((serializer, any) =>
                {
                    Octant octant = (Octant) any;
                    WriteOctant(serializer.BinaryWriter, ref octant, true);
                }),
              (Deserialize) (deserializer => ReadOctant(deserializer.BinaryReader, true)));

            // The frustum writer always emits layout 2, while ReadFrustum also accepts layout 1.
            Encoder.Register(
              52,
              typeof (Frustum),
              (Serialize) ((serializer, any) =>
                {
                    Frustum frustum = (Frustum) any;
                    WriteFrustum(serializer.BinaryWriter, ref frustum, true);
                }),
              (Deserialize) (deserializer => ReadFrustum(deserializer.BinaryReader, true)));

            Encoder.Register(
              56,
              typeof (Plane3),
              (Serialize) ((serializer, any) =>
                {
                    Plane3 plane = (Plane3) any;
                    WritePlane3(serializer.BinaryWriter, ref plane, true);
                }),
              (Deserialize) (deserializer => ReadPlane3(deserializer.BinaryReader, true)));

            Encoder.Register(
              57,
              typeof (Ray3),
              (Serialize) ((serializer, any) =>
                {
                    Ray3 ray = (Ray3) any;
                    WriteRay3(serializer.BinaryWriter, ref ray, true);
                }),
              (Deserialize) (deserializer => ReadRay3(deserializer.BinaryReader, true)));

            Encoder.Register(
              58,
              typeof (Rectangle2),
              (Serialize) ((serializer, any) =>
                {
                    Rectangle2 rectangle = (Rectangle2) any;
                    WriteRectangle2(serializer.BinaryWriter, ref rectangle, true);
                }),
              (Deserialize) (deserializer => ReadRectangle2(deserializer.BinaryReader, true)));

            Encoder.Register(
              59,
              typeof (Segment2),
              (Serialize) ((serializer, any) =>
                {
                    Segment2 segment = (Segment2) any;
                    WriteSegment2(serializer.BinaryWriter, ref segment, true);
                }),
              (Deserialize) (deserializer => ReadSegment2(deserializer.BinaryReader, true)));

            Encoder.Register(
              60,
              typeof (Segment3),
              (Serialize) ((serializer, any) =>
                {
                    Segment3 segment = (Segment3) any;
                    WriteSegment3(serializer.BinaryWriter, ref segment, true);
                }),
              (Deserialize) (deserializer => ReadSegment3(deserializer.BinaryReader, true)));

            Encoder.Register(
              61,
              typeof (Sphere3),
              (Serialize) ((serializer, any) =>
                {
                    Sphere3 sphere = (Sphere3) any;
                    WriteSphere3(serializer.BinaryWriter, ref sphere, true);
                }),
              (Deserialize) (deserializer => ReadSphere3(deserializer.BinaryReader, true)));

            // The point writers take object and do their own casts, so the boxed value is passed
            // straight through.
            Encoder.Register(
              122,
              typeof (Point2),
              (Serialize) ((serializer, any) => WritePoint2(serializer.BinaryWriter, (Point2) any, true)),
              (Deserialize) (deserializer => ReadPoint2(deserializer.BinaryReader, true)));

            Encoder.Register(
              123,
              typeof (Point3),
              (Serialize) ((serializer, any) => WritePoint3(serializer.BinaryWriter, (Point3) any, true)),
              (Deserialize) (deserializer => ReadPoint3(deserializer.BinaryReader, true)));

            Encoder.Register(
              102,
              typeof (ColoredPoint3),
              (Serialize) ((serializer, any) => WriteColoredPoint3(serializer.BinaryWriter, (ColoredPoint3) any, true)),
              (Deserialize) (deserializer => ReadColoredPoint3(deserializer.BinaryReader, true)));
        }

        /// <summary>
        /// Passes the Min and Max fields of the caller's value by ref, so no copy of either vector
        /// is made. Nothing else is written, so the stream holds the version followed by two
        /// vectors.
        /// </summary>
        internal static void WriteAxisAlignedBox(BinaryWriter bw, ref AxisAlignedBox e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            SerializationMath.WriteVector3D(bw, ref e.Min);
            SerializationMath.WriteVector3D(bw, ref e.Max);
        }

        /// <summary>
        /// Reads the indices through an IndexedLineSegment cast and the colour through a
        /// ColoredIndexedLineSegment cast. The argument must therefore satisfy both casts, and any
        /// other object throws InvalidCastException at one of them.
        /// </summary>
        internal static void WriteColoredIndexedLineSegment(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteInt((BinaryWriter)bw, ((IndexedLineSegment) e).Start, false);
            Encoder.WriteInt((BinaryWriter)bw, ((IndexedLineSegment) e).End, false);
            // The colour is written as the value of ToArgb, which ReadColoredIndexedLineSegment
            // turns back into a colour with Color.FromArgb.
            Encoder.WriteUInt((BinaryWriter)bw, ((ColoredIndexedLineSegment) e).Color.ToArgb(), false);
        }

        /// <summary>
        /// The same casting rule applies: IndexedQuad supplies the indices and visibility, and
        /// ColoredIndexedQuad supplies the colour.
        /// </summary>
        internal static void WriteColoredIndexedQuad(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteInt((BinaryWriter) bw, ((IndexedQuad) e).A, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedQuad) e).B, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedQuad) e).C, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedQuad) e).D, false);
            // The visibility byte goes before the colour, and ReadColoredIndexedQuad depends on
            // that order.
            Encoder.WriteByte((BinaryWriter) bw, ((IndexedQuad) e).Visibility, false);
            Encoder.WriteUInt((BinaryWriter) bw, ((ColoredIndexedQuad) e).Color.ToArgb(), false);
        }

        /// <summary>
        /// IndexedTriangle supplies the three indices and ColoredIndexedTriangle supplies the
        /// colour, so the argument must satisfy both casts.
        /// </summary>
        internal static void WriteColoredIndexedTriangle(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteInt((BinaryWriter) bw, ((IndexedTriangle) e).A, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedTriangle) e).B, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedTriangle) e).C, false);
            Encoder.WriteUInt((BinaryWriter) bw, ((ColoredIndexedTriangle) e).Color.ToArgb(), false);
        }

        /// <summary>
        /// Casts the argument to Point3 for the coordinates, to ColoredPoint3 for the colour and to
        /// Shape for the dimension, so it must satisfy all three.
        /// </summary>
        internal static void WriteColoredPoint3(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).X, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).Y, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).Z, false);
            Encoder.WriteUInt((BinaryWriter) bw, ((ColoredPoint3) e).Color.ToArgb(), false);
            // The dimension is written last, after the colour, matching ReadColoredPoint3.
            WriteDimension(bw, ((Shape) e).Dimension);
        }

        /// <summary>
        /// Writes the position, the normal, the colour, then the dimension, the order
        /// ReadColoredPoint3N reads back.
        /// </summary>
        internal static void WriteColoredPoint3N(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).X, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).Y, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).Z, false);
            // The normal is copied to a local once, so all three components come from the same
            // value.
            Vector3D normal = ((Point3N) e).Normal;
            Encoder.WriteDouble((BinaryWriter) bw, normal.X, false);
            Encoder.WriteDouble((BinaryWriter) bw, normal.Y, false);
            Encoder.WriteDouble((BinaryWriter) bw, normal.Z, false);
            Encoder.WriteUInt((BinaryWriter) bw, ((ColoredPoint3N) e).Color.ToArgb(), false);
            WriteDimension(bw, ((Shape) e).Dimension);
        }

        /// <summary>
        /// Writes the start and end vectors, then both radii, matching ReadCone.
        /// </summary>
        internal static void WriteCone(BinaryWriter bw, Cone e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            // Start and End are copied into locals so they can be passed by ref to WriteVector3D.
            Vector3D start = e.Start;
            Vector3D end = e.End;

            SerializationMath.WriteVector3D(bw, ref start);
            SerializationMath.WriteVector3D(bw, ref end);
            Encoder.WriteDouble((BinaryWriter) bw, e.StartRadius, false);
            Encoder.WriteDouble((BinaryWriter) bw, e.EndRadius, false);
        }

        /// <summary>
        /// Writes no version; the value sits inside the record of the point that calls this method.
        /// Converting through int to uint keeps the bit pattern: -1 is written as 4294967295, and
        /// ReadDimension turns that back into -1.
        /// </summary>
        internal static void WriteDimension(BinaryWriter bw, DimensionKind dimension)
        {
            Encoder.WriteUInt((BinaryWriter) bw, (uint)(int) dimension, false);
        }

        /// <summary>
        /// When writeVersion is true this always writes version 2, then a count taken from
        /// NearCorners, that many near corners, and then the same number of far corners.
        /// </summary>
        internal static void WriteFrustum(BinaryWriter bw, ref Frustum e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 2);
            }

            Vector3D[] corners = e.NearCorners;
            // Only NearCorners sets the count. FarCorners must have at least that many entries, or
            // the second loop throws IndexOutOfRangeException. Any extra far corners are not
            // written and so are not restored by ReadFrustum.
            int count = corners.Length;

            Encoder.WriteInt((BinaryWriter)bw, count, false);
            for (int index = 0; index < count; ++index)
            {
                // An array element is a variable, so it can be passed by ref without being copied.
                SerializationMath.WriteVector3D(bw, ref corners[index]);
            }

            corners = e.FarCorners;
            for (int index = 0; index < count; ++index)
            {
                SerializationMath.WriteVector3D(bw, ref corners[index]);
            }
        }

        /// <summary>
        /// Writes the start index, then the end index, with no colour.
        /// </summary>
        internal static void WriteIndexedLineSegment(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteInt((BinaryWriter) bw, ((IndexedLineSegment) e).Start, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedLineSegment) e).End, false);
        }

        /// <summary>
        /// Writes four indices and the visibility byte, the same layout WriteColoredIndexedQuad
        /// uses before its colour.
        /// </summary>
        internal static void WriteIndexedQuad(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteInt((BinaryWriter) bw, ((IndexedQuad) e).A, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedQuad) e).B, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedQuad) e).C, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedQuad) e).D, false);
            Encoder.WriteByte((BinaryWriter) bw, ((IndexedQuad) e).Visibility, false);
        }

        /// <summary>
        /// Writes three indices, the same layout WriteColoredIndexedTriangle uses before its
        /// colour.
        /// </summary>
        internal static void WriteIndexedTriangle(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteInt((BinaryWriter) bw, ((IndexedTriangle) e).A, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedTriangle) e).B, false);
            Encoder.WriteInt((BinaryWriter) bw, ((IndexedTriangle) e).C, false);
        }

        /// <summary>
        /// Calls WriteAxisAlignedBox with its default writeVersion true, so the box carries its own
        /// version inside the octant's record. ReadOctant relies on this by calling
        /// ReadAxisAlignedBox with its default.
        /// </summary>
        internal static void WriteOctant(BinaryWriter bw, ref Octant e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            // The boundary is copied to a local so it can be passed by ref.
            AxisAlignedBox boundary = e.Boundary;

            SerializationGeometry.WriteAxisAlignedBox(bw, ref boundary);
            // Depth goes before item count, the order in which ReadOctant passes them to the
            // constructor.
            Encoder.WriteInt((BinaryWriter)bw, e.Depth, false);
            Encoder.WriteInt((BinaryWriter)bw, e.ItemCount, false);
        }

        /// <summary>
        /// Writes the normal by ref, then the D scalar.
        /// </summary>
        internal static void WritePlane3(BinaryWriter bw, ref Plane3 e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            SerializationMath.WriteVector3D(bw, ref e.Normal);
            Encoder.WriteDouble((BinaryWriter) bw, e.D, false);
        }

        /// <summary>
        /// Writes X then Y through a Point2 cast.
        /// </summary>
        internal static void WritePoint2(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteDouble((BinaryWriter) bw, ((Point2) e).X, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point2) e).Y, false);
        }

        /// <summary>
        /// Writes the coordinates through a Point3 cast and the dimension through a Shape cast, so
        /// the argument must satisfy both casts.
        /// </summary>
        internal static void WritePoint3(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).X, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).Y, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).Z, false);
            WriteDimension(bw, ((Shape) e).Dimension);
        }

        /// <summary>
        /// Writes the position, then the normal copied once into a local, then the dimension,
        /// matching ReadPoint3N.
        /// </summary>
        internal static void WritePoint3N(BinaryWriter bw, object e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).X, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).Y, false);
            Encoder.WriteDouble((BinaryWriter) bw, ((Point3) e).Z, false);
            Vector3D vector3D = ((Point3N) e).Normal;
            Encoder.WriteDouble((BinaryWriter) bw, vector3D.X, false);
            Encoder.WriteDouble((BinaryWriter) bw, vector3D.Y, false);
            Encoder.WriteDouble((BinaryWriter) bw, vector3D.Z, false);
            WriteDimension(bw, ((Shape) e).Dimension);
        }

        /// <summary>
        /// Writes the Position and Direction fields by ref, in the order ReadRay3 reads them.
        /// </summary>
        internal static void WriteRay3(BinaryWriter bw, ref Ray3 e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            SerializationMath.WriteVector3D(bw, ref e.Position);
            SerializationMath.WriteVector3D(bw, ref e.Direction);
        }

        /// <summary>
        /// The four doubles go out in the order X, Y, Width, Height, which is the constructor
        /// argument order ReadRectangle2 uses.
        /// </summary>
        internal static void WriteRectangle2(BinaryWriter bw, ref Rectangle2 e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            Encoder.WriteDouble((BinaryWriter) bw, e.X, false);
            Encoder.WriteDouble((BinaryWriter) bw, e.Y, false);
            Encoder.WriteDouble((BinaryWriter) bw, e.Width, false);
            Encoder.WriteDouble((BinaryWriter) bw, e.Height, false);
        }

        /// <summary>
        /// Writes P0 then P1 as two-dimensional vectors, passing the fields by ref.
        /// </summary>
        internal static void WriteSegment2(BinaryWriter bw, ref Segment2 e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            SerializationMath.WriteVector2D(bw, ref e.P0);
            SerializationMath.WriteVector2D(bw, ref e.P1);
        }

        /// <summary>
        /// Writes P0 then P1 as three-dimensional vectors, matching ReadSegment3.
        /// </summary>
        internal static void WriteSegment3(BinaryWriter bw, ref Segment3 e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            SerializationMath.WriteVector3D(bw, ref e.P0);
            SerializationMath.WriteVector3D(bw, ref e.P1);
        }

        /// <summary>
        /// Writes the centre by ref, then the radius, matching ReadSphere3.
        /// </summary>
        internal static void WriteSphere3(BinaryWriter bw, ref Sphere3 e, bool writeVersion = true)
        {
            if (writeVersion)
            {
                Serialization.WriteVersion(bw, 1);
            }

            SerializationMath.WriteVector3D(bw, ref e.Center);
            Encoder.WriteDouble((BinaryWriter) bw, e.Radius, false);
        }
    }
}
