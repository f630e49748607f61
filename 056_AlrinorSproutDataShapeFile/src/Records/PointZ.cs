/*
 * Reads, writes and bounds a point record carrying X, Y, Z and an optional measure, using the
 * Measure it inherits from PointM. Read decides from the record length whether a measure follows.
 * UpdateBoundingBox extends the header's Z range after the base class update. Write always emits
 * all five fields, with NaN replaced by NoDataValue.
 */
using System;
using System.IO;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    /// <summary>
    /// Point Z shape class as defined in ERSI shape file
    /// specification.
    /// </summary>
    internal sealed class PointZ : PointM
    {
        public override ShapeType ShapeType
        {
            get { return ShapeType.PointZ; }
        }


        private double z;

        /// <summary>
        /// Z coordinate of point.
        /// </summary>
        public double Z
        {
            get { return z; }
            set { z = value; }
        }

        /// <summary>
        /// Read Point Z
        /// </summary>
        /// <param name="binaryReader">Binary reader</param>
        /// <param name="totalRecordLength">Total length in bytes of the
        /// shape record.</param>
        /// <returns>Read <see cref="PointZ"/></returns>
        public static PointZ Read(BinaryReader binaryReader, int totalRecordLength)
        {
            if (binaryReader == null)
            {
                throw new ArgumentNullException("binaryReader");
            }
 
            // The start position is kept so the bytes consumed can be compared with
            // totalRecordLength.
            Stream binaryStream = binaryReader.BaseStream;       
            long streamPositionAtStart = binaryStream.Position;
            PointZ point = new PointZ();
            point.RecordShapeType = (ShapeType)binaryReader.ReadInt32();
            point.X = binaryReader.ReadDouble();
            point.Y = binaryReader.ReadDouble();
            point.Z = binaryReader.ReadDouble();

            // Read measure.
            if (binaryStream.Position - streamPositionAtStart != totalRecordLength)
            {
                point.Measure = binaryReader.ReadDouble();
            }  

            return point;
        }

        public override void UpdateBoundingBox(ref FileHeader fileHeader)
        {
            if (fileHeader == null)
            {
                throw new ArgumentNullException("fileHeader");
            }

            base.UpdateBoundingBox(ref fileHeader);

            // A Z equal to NoDataValue leaves the header's Z range unchanged; the X and Y update
            // has already run in the base call.
            if (Z == NoDataValue)
            {
                return;
            }

            if (fileHeader.BoundingBoxZmin == NoDataValue)
            {
                fileHeader.BoundingBoxZmin = Z;
            }
            else if (fileHeader.BoundingBoxZmin > Z)
            {
                fileHeader.BoundingBoxZmin = Z;
            }

            if (fileHeader.BoundingBoxZmax == NoDataValue)
            {
                fileHeader.BoundingBoxZmax = Z;
            }
            else if (fileHeader.BoundingBoxZmax < Z)
            {
                fileHeader.BoundingBoxZmax = Z;
            }
        }

        public override void Write(BinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
            {
                return;
            }

            binaryWriter.Write((int)ShapeType);
            binaryWriter.Write(X);
            binaryWriter.Write(Y);
            // The measure is written even when Read found none, so a point read from a 28-byte
            // record is written back as 36 bytes.
            binaryWriter.Write(double.IsNaN(Z) ? NoDataValue : Z);
            binaryWriter.Write(double.IsNaN(Measure) ? NoDataValue : Measure);
        }
    }
}
