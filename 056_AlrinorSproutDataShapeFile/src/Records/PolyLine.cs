/*
 * Reads, sizes, bounds and writes a polyline record made of a bounding box, a list of part start
 * offsets and one flat array of points shared by all parts. Read takes the header fields in a
 * fixed order, checks the counts against the stream's remaining length before allocating, then
 * fills the parts and points, and Write emits the same order. Each part entry is the index of that
 * part's first point in Points, which is how IndexOfLastPoint finds where a part ends. The two
 * UpdateBoundingBox overloads widen extents: the first folds one point into this record's box, the
 * second folds this box into the file header, and both treat NoDataValue as an unset bound.
 */
namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    using System;
    using System.IO;

    internal class PolyLine : Record
    {
        private Box boundingBox;
        private int numParts;
        private int numPoints;
        /// <summary>
        /// Start index in points of each part, ascending; a part runs up to the next part's start.
        /// </summary>
        private int[] parts;
        private ShapeFile.Point[] points;

        public Box BoundingBox
        {
            set
            {
                this.boundingBox = value;
            }
            get
            {
                return this.boundingBox;
            }
        }

        public int NumParts
        {
            get
            {
                return this.numParts;
            }
            set
            {
                this.numParts = value;
            }
        }

        public int NumPoints
        {
            get
            {
                return this.numPoints;
            }
            set
            {
                this.numPoints = value;
            }
        }

        public int[] Parts
        {
            set
            {
                this.parts = value;
            }
            get
            {
                return this.parts;
            }
        }

        public ShapeFile.Point[] Points
        {
            set
            {
                this.points = value;
            }
            get
            {
                return this.points;
            }
        }

        public override ShapeType ShapeType
        {
            get
            {
                return ShapeType.PolyLine;
            }
        }

        public static PolyLine Read(BinaryReader binaryReader)
        {
            if (binaryReader == null)
            {
                throw new ArgumentNullException("binaryReader");
            }
            var record = new PolyLine
            {
                RecordShapeType = (ShapeType)binaryReader.ReadInt32(),

                BoundingBox = Box.Read(binaryReader),

                NumParts = binaryReader.ReadInt32(),
                NumPoints = binaryReader.ReadInt32()
            };

            // Rejected before any array is sized from these counts.
            if (record.NumParts < 0 || record.NumPoints < 0)
            {
                throw new InvalidDataException("The record has a negative part or point count.");
            }
            Stream baseStream = binaryReader.BaseStream;
            if (baseStream != null && baseStream.CanSeek)
            {
                // Only seekable streams can be checked; otherwise a short stream fails later
                // inside the reads.
                long remaining = baseStream.Length - baseStream.Position;
                // Computed in long so large counts cannot overflow int; assumes 4 bytes per part
                // index and 16 per point, e.g. 2 parts and 10 points need 8 + 160 = 168 bytes.
                long required = ((long)record.NumParts * 4) + ((long)record.NumPoints * 16);
                if (required > remaining)
                {
                    throw new InvalidDataException("The record's part and point counts exceed the available data.");
                }
            }

            record.Parts = new int[record.NumParts];
            for (int i = 0; i < record.NumParts; i++)
            {
                record.Parts[i] = binaryReader.ReadInt32();
            }

            record.Points = ShapeFile.Point.Read(binaryReader, record.NumPoints);

            return record;
        }

        public override Geometry.Contracts.IPoint3 GetLabelPosition()
        {
            return new Geometry.Shapes.Point3(BoundingBox.GetLabelPosition());
        }

        /// <summary>
        /// Adds a fixed base, 2 more when any part exists, 2 per part, and a per-point length that
        /// grows with Z or M values.
        /// </summary>
        public override int GetRequiredContentLength()
        {
            int requiredContentLength = 20;
            int pointLength = 8;
            if (NumParts > 0)
            {
                requiredContentLength += 2;
            }
            requiredContentLength += 2 * NumParts;
            // Z is tested first, so a record with Z never takes the measure branch.
            if (HasZValue())
            {
                requiredContentLength += 0x10;
                pointLength += 8;
            }
            else if (HasMeasureValue())
            {
                requiredContentLength += 8;
                pointLength += 4;
            }
            // E.g. 2 parts, 10 points, no Z or M: 20 + 2 + 4 = 26, plus 10 * 8 = 106.
            return (requiredContentLength + (NumPoints * pointLength));
        }

        public int IndexOfLastPoint(int part)
        {
            if ((part < 0) || (part >= NumParts))
            {
                throw new ArgumentException(LocalizableStrings.CollectionPartIndexOutOfRange, "part");
            }
            // With parts {0, 4} and NumPoints 10, part 0 ends at 3 and the last part at 9.
            return ((part < (NumParts - 1)) ? (parts[part + 1] - 1) : (NumPoints - 1));
        }
        /// <summary>
        /// Only X and Y are tracked; a coordinate equal to NoDataValue is skipped.
        /// </summary>
        public virtual void UpdateBoundingBox(ShapeFile.Point point)
        {
            if (BoundingBox == null)
            {
                BoundingBox = new Box();
            }
            if (point.X != NoDataValue)
            {
                // A bound still holding NoDataValue takes the first real coordinate instead of
                // being compared.
                if ((BoundingBox.MinX == NoDataValue) || (BoundingBox.MinX > point.X))
                {
                    BoundingBox.MinX = point.X;
                }
                if ((BoundingBox.MaxX == NoDataValue) || (BoundingBox.MaxX < point.X))
                {
                    BoundingBox.MaxX = point.X;
                }
            }
            if (point.Y != NoDataValue)
            {
                if ((BoundingBox.MinY == NoDataValue) || (BoundingBox.MinY > point.Y))
                {
                    BoundingBox.MinY = point.Y;
                }
                if ((BoundingBox.MaxY == NoDataValue) || (BoundingBox.MaxY < point.Y))
                {
                    BoundingBox.MaxY = point.Y;
                }
            }
        }

        /// <summary>
        /// Widens the header's X and Y extents so the header ends up covering every record passed
        /// through here; record bounds left at NoDataValue are skipped.
        /// </summary>
        public override void UpdateBoundingBox(ref FileHeader fileHeader)
        {
            if (fileHeader == null)
            {
                throw new ArgumentNullException("fileHeader");
            }
            if (BoundingBox.MinX != NoDataValue)
            {
                if ((fileHeader.BoundingBoxXmin == NoDataValue) || (fileHeader.BoundingBoxXmin > BoundingBox.MinX))
                {
                    fileHeader.BoundingBoxXmin = BoundingBox.MinX;
                }
            }
            if (BoundingBox.MaxX != NoDataValue)
            {
                if ((fileHeader.BoundingBoxXmax == NoDataValue) || (fileHeader.BoundingBoxXmax < BoundingBox.MaxX))
                {
                    fileHeader.BoundingBoxXmax = BoundingBox.MaxX;
                }
            }
            if (BoundingBox.MinY != NoDataValue)
            {
                if ((fileHeader.BoundingBoxYmin == NoDataValue) || (fileHeader.BoundingBoxYmin > BoundingBox.MinY))
                {
                    fileHeader.BoundingBoxYmin = BoundingBox.MinY;
                }
            }
            if (BoundingBox.MaxY != NoDataValue)
            {
                if ((fileHeader.BoundingBoxYmax == NoDataValue) || (fileHeader.BoundingBoxYmax < BoundingBox.MaxY))
                {
                    fileHeader.BoundingBoxYmax = BoundingBox.MaxY;
                }
            }
        }

        public override void Write(BinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
            {
                throw new ArgumentNullException("binaryWriter");
            }
            // Writes the ShapeType property, always PolyLine, rather than the RecordShapeType read
            // from the stream.
            binaryWriter.Write((int)ShapeType);
            BoundingBox.Write(binaryWriter);
            binaryWriter.Write(NumParts);
            binaryWriter.Write(NumPoints);
            // Loops run to NumParts and NumPoints, so Parts and Points must hold at least that
            // many entries.
            for (int i = 0; i < NumParts; i++)
            {
                binaryWriter.Write(Parts[i]);
            }
            for (int j = 0; j < NumPoints; j++)
            {
                Points[j].Write(binaryWriter);
            }
        }
    }
}
