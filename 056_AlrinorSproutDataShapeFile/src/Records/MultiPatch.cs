/*
 * Holds one multipatch shape record: a shape type, bounding box, part and point counts, part start
 * indices and part types, X/Y points, a Z range with per-point heights, and an optional measure
 * range with per-point measures. Read takes these fields in that order from a little-endian
 * BinaryReader. It decides whether measures exist by comparing the bytes it has consumed with the
 * record length the caller passes in. Once read, the record can report its content length, widen a
 * file header's bounds with its own box, give a label position from that box, and find where each
 * part ends in the shared point array.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using Alrinor.Sprout.Geometry.Contracts;

using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    internal sealed class MultiPatch : Record
    {
        private Box boundingBox;
        private double[] heights;
        private double maxHeight;
        private double maxMeasure;
        private double[] measures;
        private double minHeight;
        private double minMeasure;
        private int numParts;
        private int numPoints;
        private int[] parts;
        private PartType[] partTypes;
        private ShapeFile.Point[] points;

        public Box BoundingBox
        {
            get => boundingBox;
            private set => boundingBox = value;
        }

        public double[] Heights
        {
            get => heights;
            private set => heights = value;
        }

        public double MaxHeight
        {
            get => maxHeight;
            private set => maxHeight = value;
        }

        public double MaxMeasure
        {
            get => maxMeasure;
            private set => maxMeasure = value;
        }

        public double[] Measures
        {
            get => measures;
            private set => measures = value;
        }

        public double MinHeight
        {
            get => minHeight;
            private set => minHeight = value;
        }

        public double MinMeasure
        {
            get => minMeasure;
            private set => minMeasure = value;
        }

        public int NumParts
        {
            get => numParts;
            private set => numParts = value;
        }

        public int NumPoints
        {
            get => numPoints;
            private set => numPoints = value;
        }

        public int[] Parts
        {
            get => parts;
            private set => parts = value;
        }

        public PartType[] PartTypes
        {
            get => partTypes;
            private set => partTypes = value;
        }

        public ShapeFile.Point[] Points
        {
            get => points;
            private set => points = value;
        }

        public override ShapeType ShapeType => ShapeType.MultiPatch;

        public static MultiPatch Read(BinaryReader binaryReader, int totalRecordLength)
        {
            if (binaryReader is null) throw new ArgumentNullException(nameof(binaryReader));
            // The start position is kept so the bytes consumed can later be compared with
            // totalRecordLength to find the optional measure section.
            var streamPosition = binaryReader.BaseStream.Position;
            var result = new MultiPatch
            {
                RecordShapeType = (ShapeType)binaryReader.ReadInt32(),
                BoundingBox = Box.Read(binaryReader),
                NumParts = binaryReader.ReadInt32(),
                NumPoints = binaryReader.ReadInt32()
            };
            // Each part needs two 32-bit ints (start index and type), so a count that cannot fit
            // in the record is rejected before any array is allocated. The long cast stops the
            // product from overflowing; for example, 1000 parts need 8000 bytes and fail against a
            // 4000-byte record.
            if (result.NumParts < 0 || (long)result.NumParts * 2 * sizeof(int) > totalRecordLength)
                throw new InvalidDataException("The number of parts does not fit in the record.");
            // Each point needs at least 24 bytes (X, Y and Z doubles), which gives the same early
            // bound for the point count.
            if (result.NumPoints < 0 || (long)result.NumPoints * 3 * sizeof(double) > totalRecordLength)
                throw new InvalidDataException("The number of points does not fit in the record.");
            // Each entry is the index in Points of that part's first point.
            result.Parts = new int[result.NumParts];
            for (var i = 0;
                 i < result.NumParts;
                 ++i)
                result.Parts[i] = binaryReader.ReadInt32();
            // All part types come after all part starts rather than alternating with them.
            result.PartTypes = new PartType[result.NumParts];
            for (var j = 0;
                 j < result.NumParts;
                 ++j)
                result.PartTypes[j] = (PartType)binaryReader.ReadInt32();
            result.Points = ShapeFile.Point.Read(binaryReader, result.NumPoints);
            // The Z range comes before the per-point heights.
            result.MinHeight = binaryReader.ReadDouble();
            result.MaxHeight = binaryReader.ReadDouble();
            result.Heights = new double[result.NumPoints];
            for (var k = 0;
                 k < result.NumPoints;
                 ++k)
                result.Heights[k] = binaryReader.ReadDouble();
            // When the record ends right after the heights, there is no measure section.
            // MinMeasure and MaxMeasure then stay 0 and Measures stays null, which is how
            // GetRequiredContentLength leaves measures out.
            if (binaryReader.BaseStream.Position - streamPosition == totalRecordLength) return result;
            result.MinMeasure = binaryReader.ReadDouble();
            result.MaxMeasure = binaryReader.ReadDouble();
            result.Measures = new double[result.NumPoints];
            for (var l = 0; l < result.NumPoints; ++l) result.Measures[l] = binaryReader.ReadDouble();
            return result;
        }

        // Shape type, box, counts, part starts and types, X/Y pairs, Z range and values, and the
        // measure range and values when present, counted in 16-bit words.
        public override int GetRequiredContentLength() =>
            (sizeof(int) * 3 + sizeof(double) * 6 + NumParts * sizeof(int) * 2 + NumPoints * sizeof(double) * 3 +
             (Measures != null ? sizeof(double) * (2 + NumPoints) : 0)) / 2;

        /// <summary>
        /// The header and this record's box go to RecordBounds.Widen; the header is passed by ref,
        /// so a reassignment reaches the caller.
        /// </summary>
        public override void UpdateBoundingBox(ref FileHeader fileHeader) => RecordBounds.Widen(fileHeader, BoundingBox);

        public override IPoint3 GetLabelPosition()
        {
            // The label point comes from the bounding box, not from the record's points.
            return new Point3(BoundingBox.GetLabelPosition());
        }

        /// <summary>
        /// Gives the index in Points of a part's last point. That is one before the next part's
        /// start, or the final point for the last part; with Parts {0, 4} and NumPoints 10, part 0
        /// gives 3 and part 1 gives 9.
        /// </summary>
        public int IndexOfLastPoint(int part)
        {
            // A part number outside 0 to NumParts-1 throws an ArgumentException naming the part
            // parameter.
            if (part < 0 || part >= NumParts)
                throw new ArgumentException(Sprout.Data.ShapeFile.ExceptionMessages.InvalidPartNumber,
                    Sprout.Data.ShapeFile.ExceptionMessages.PartParameter);
            if (part < NumParts - 1) return Parts[part + 1] - 1;
            return NumPoints - 1;
        }
    }
}
