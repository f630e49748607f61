/*
 * Represents a shape file point record with X and Y only. Read parses it from a binary stream and
 * Write emits the same layout: the shape type as a 32-bit integer, then X and Y as doubles.
 * GetRequiredContentLength reports its size in 16-bit words. UpdateBoundingBox widens the header's
 * X and Y ranges to include the point, treating bounds equal to NoDataValue as unset, so records
 * can be folded into one header in any order.
 */
using System;
using System.IO;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    internal class Point : Record
    {
        public override ShapeType ShapeType
        {
            get { return ShapeType.Point; }
        }

        private double x;

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        private double y;

        public double Y
        {
            get { return y; }
            set { y = value; }
        }


        /// <summary>
        /// Reads the type and then X and Y from the current position; the type read goes into
        /// RecordShapeType, while the ShapeType property stays fixed at Point.
        /// </summary>
        public static Point Read(BinaryReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            Point point = new Point();
            point.RecordShapeType = (ShapeType)reader.ReadInt32();
            point.X = reader.ReadDouble();
            point.Y = reader.ReadDouble();

            return point;
        }

        public override IPoint3 GetLabelPosition()
        {
            return new Point3(X, Y);
        }

        public override int GetRequiredContentLength()
        {
            // contains shape type and point, counted in 16-bit words
            if (HasZValue())
            {
                // 4 bytes of type plus four doubles is 36 bytes, or 18 words.
                return (sizeof(int) + sizeof(double) * 4) / 2; // PointZ
            }
            if (HasMeasureValue())
            {
                // 4 + 24 = 28 bytes, or 14 words.
                return (sizeof(int) + sizeof(double) * 3) / 2; // PointM
            }

            // 4 + 16 = 20 bytes, or 10 words.
            return (sizeof(int) + 2 * sizeof(double)) / 2; // Simple point
        }

        public override void UpdateBoundingBox(ref FileHeader fileHeader)
        {
            if (fileHeader == null)
            {
                throw new ArgumentNullException("fileHeader");
            }

            // A coordinate equal to NoDataValue leaves the range alone; otherwise an unset bound
            // takes X directly and a set bound only moves outward, so Xmin 5 and Xmax 8 with X = 3
            // become 3 and 8.
            if (X != NoDataValue)
            {
                if (fileHeader.BoundingBoxXmin == NoDataValue)
                {
                    fileHeader.BoundingBoxXmin = X;
                }
                else if (fileHeader.BoundingBoxXmin > X)
                {
                    fileHeader.BoundingBoxXmin = X;
                }

                if (fileHeader.BoundingBoxXmax == NoDataValue)
                {
                    fileHeader.BoundingBoxXmax = X;
                }
                else if (fileHeader.BoundingBoxXmax < X)
                {
                    fileHeader.BoundingBoxXmax = X;
                }
            }

            if (Y != NoDataValue)
            {
                if (fileHeader.BoundingBoxYmin == NoDataValue)
                {
                    fileHeader.BoundingBoxYmin = Y;
                }
                else if (fileHeader.BoundingBoxYmin > Y)
                {
                    fileHeader.BoundingBoxYmin = Y;
                }

                if (fileHeader.BoundingBoxYmax == NoDataValue)
                {
                    fileHeader.BoundingBoxYmax = Y;
                }
                else if (fileHeader.BoundingBoxYmax < Y)
                {
                    fileHeader.BoundingBoxYmax = Y;
                }
            }
        }

        public override void Write(BinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
            {
                // With a null writer the call writes nothing and raises no error.
                return;
            }

            binaryWriter.Write((int)ShapeType);
            binaryWriter.Write(X);
            binaryWriter.Write(Y);
        }
    }
}
