using System;
using System.IO;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    internal sealed class PolygonZ : PolygonM
    {
        private double[] _heights;
        private double _maxHeight;
        private double _minHeight;

        /// <summary>
        /// Both heights start as NoDataValue so that UpdateBoundingBox ignores a record whose
        /// height range was never set.
        /// </summary>
        public PolygonZ()
        {
            _maxHeight = NoDataValue;
            _minHeight = NoDataValue;
        }

        /// <summary>
        /// Gets or sets an array of heights, one for each index in the Points array.
        /// </summary>
        public double[] Heights
        {
            get
            {
                return _heights;
            }
            set
            {
                _heights = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum height value.
        /// </summary>
        public double MaxHeight
        {
            get
            {
                return _maxHeight;
            }
            set
            {
                _maxHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum height value.
        /// </summary>
        public double MinHeight
        {
            get
            {
                return _minHeight;
            }
            set
            {
                _minHeight = value;
            }
        }

        /// <summary>
        /// Gets the ShapeType for this record.
        /// </summary>
        public override ShapeType ShapeType
        {
            get
            {
                return ShapeType.PolygonZ;
            }
        }

        /// <summary>
        /// Attempts to read a Polygon Z Record.
        /// </summary>
        /// <param name="binaryReader">A little-endian Binary Reader for reading the base .shp file.</param>
        /// <param name="totalRecordLength">
        /// The total record length from the record header, used to detect whether the optional measures are present.
        /// </param>
        /// <returns>A generic Shape record.</returns>
        public static PolygonZ Read(BinaryReader binaryReader, int totalRecordLength)
        {
            if (binaryReader == null)
            {
                throw new ArgumentNullException(nameof(binaryReader));
            }

            // Kept so the bytes used so far can be compared with the record length when deciding
            // whether measures follow.
            long startPosition = binaryReader.BaseStream.Position;
            PolygonZ record = new PolygonZ
            {
                RecordShapeType = (ShapeType)binaryReader.ReadInt32(),
                BoundingBox = Box.Read(binaryReader),
                NumParts = binaryReader.ReadInt32()
            };
            record.NumPoints = binaryReader.ReadInt32();
            // Runs before any array is sized by the counts. A negative or oversized count from a
            // damaged record then raises InvalidDataException instead of an array size error or a
            // huge allocation.
            CheckCounts(record.NumParts, record.NumPoints, totalRecordLength);
            // One orientation slot per part. This method does not fill them.
            record.PartOrientations = new PartOrientation[record.NumParts];
            record.Parts = new int[record.NumParts];
            for (int iPart = 0; iPart < record.NumParts; iPart++)
            {
                record.Parts[iPart] = binaryReader.ReadInt32();
            }

            record.Points = new ShapeFile.Point[record.NumPoints];
            ReadPoints(binaryReader, record);
            // The height range comes after all the points and before the per-point heights. This
            // order must match Write.
            record.MinHeight = binaryReader.ReadDouble();
            record.MaxHeight = binaryReader.ReadDouble();
            record.Heights = new double[record.NumPoints];
            for (int iHeight = 0; iHeight < record.NumPoints; iHeight++)
            {
                record.Heights[iHeight] = binaryReader.ReadDouble();
            }

            // The measures are optional; the record may end right after the heights.
            if (binaryReader.BaseStream.Position - startPosition == totalRecordLength)
            {
                return record;
            }

            // Reached only when bytes remain after the heights, so those bytes are taken to be the
            // measure range and one measure per point.
            record.MinM = binaryReader.ReadDouble();
            record.MaxM = binaryReader.ReadDouble();
            record.Measures = new double[record.NumPoints];
            for (int iM = 0; iM < record.NumPoints; iM++)
            {
                record.Measures[iM] = binaryReader.ReadDouble();
            }

            return record;
        }

        private static void CheckCounts(int numParts, int numPoints, int totalRecordLength)
        {
            // Type, box, counts, parts, points, height range and heights must fit in the record.
            long minimumLength = 44L + (4L * numParts) + (16L * numPoints) + 16L + (8L * numPoints);
            if (numParts < 0 || numPoints < 0 || minimumLength > totalRecordLength)
            {
                throw new InvalidDataException("The part or point count does not fit the record length.");
            }
        }

        /// <summary>
        /// Extends the height range of the file header so that it includes the heights of this record.
        /// </summary>
        /// <param name="fileHeader">The FileHeader for the current shapefile.</param>
        public override void UpdateBoundingBox(ref FileHeader fileHeader)
        {
            base.UpdateBoundingBox(ref fileHeader);
            // A record whose range is still NoDataValue leaves the header untouched.
            if (MinHeight != NoDataValue)
            {
                // NoDataValue in the header means no record has set the range yet, so the first
                // real value is taken as is. After that the range only widens.
                if (fileHeader.BoundingBoxZmin == NoDataValue || fileHeader.BoundingBoxZmin > MinHeight)
                {
                    fileHeader.BoundingBoxZmin = MinHeight;
                }
            }

            if (MaxHeight != NoDataValue)
            {
                if (fileHeader.BoundingBoxZmax == NoDataValue || fileHeader.BoundingBoxZmax < MaxHeight)
                {
                    fileHeader.BoundingBoxZmax = MaxHeight;
                }
            }
        }

        /// <summary>
        /// Writes this shape to a file, usually a .shp file.
        /// </summary>
        /// <param name="binaryWriter">A binary writer.</param>
        public override void Write(BinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
            {
                return;
            }

            // The field order mirrors Read: type, box, counts, part starts, points, height range,
            // heights, then the measure range and measures.
            binaryWriter.Write((int)ShapeType);
            BoundingBox.Write(binaryWriter);
            binaryWriter.Write(NumParts);
            binaryWriter.Write(NumPoints);
            for (int iPart = 0; iPart < NumParts; iPart++)
            {
                binaryWriter.Write(Parts[iPart]);
            }

            for (int iPoint = 0; iPoint < NumPoints; iPoint++)
            {
                Points[iPoint].Write(binaryWriter);
            }

            binaryWriter.Write(MinHeight);
            binaryWriter.Write(MaxHeight);
            // Heights is indexed up to NumPoints, so it needs at least that many entries; a record
            // read without measures writes NoDataValue for each measure.
            for (int i = 0; i < NumPoints; i++)
            {
                binaryWriter.Write(Heights[i]);
            }

            binaryWriter.Write(MinM);
            binaryWriter.Write(MaxM);
            for (int i = 0; i < NumPoints; i++)
            {
                binaryWriter.Write(Measures != null ? Measures[i] : NoDataValue);
            }
        }
    }
}
