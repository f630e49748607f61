namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    using System;
    using System.IO;

    /// <summary>
    /// The polygon class is used to Hold Record for determining polygons
    /// </summary>
    internal class PolygonM : Polygon
    {
        /// <summary>
        /// double max
        /// </summary>
        private double max;

        /// <summary>
        /// double array
        /// </summary>
        private double[] measures;

        /// <summary>
        /// double min
        /// </summary>
        private double min;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonM"/> class.
        /// </summary>
        public PolygonM()
        {
            // A record read without a measure block reports NoDataValue for both ends of the
            // range.
            this.max = NoDataValue;
            this.min = NoDataValue;
        }

        /// <summary>
        /// Gets or sets the Maximum Value
        /// </summary>
        /// <value>The Maximum Value.</value>
        public double MaxM
        {
            get
            {
                return this.max;
            }

            set
            {
                this.max = value;
            }
        }

        /// <summary>
        /// Gets or sets the value for the Measure
        /// </summary>
        /// <value>Gets or sets the value for the measure.</value>
        public double[] Measures
        {
            get
            {
                return this.measures;
            }

            set
            {
                this.measures = value;
            }
        }

        /// <summary>
        /// Gets or sets the Minimum Value
        /// </summary>
        /// <value>The Minimum Value.</value>
        public double MinM
        {
            get
            {
                return this.min;
            }

            set
            {
                this.min = value;
            }
        }

        /// <summary>
        /// Gets the type of the shape
        /// </summary>
        /// <value>The type of the shape.</value>
        public override ShapeType ShapeType
        {
            get
            {
                return ShapeType.PolygonM;
            }
        }

        /// <summary>
        /// read file
        /// </summary>
        /// <param name="binaryReader">Binary Reader</param>
        /// <returns>the polygon read</returns>
        public static new PolygonM Read(BinaryReader binaryReader)
        {
            // Without the record length there is no way to tell whether measures follow the
            // points, so this overload refuses to read.
            throw new NotSupportedException();
        }

        /// <summary>
        /// read file
        /// </summary>
        /// <param name="binaryReader">Binary Reader</param>
        /// <param name="totalRecordLength">total record length passed</param>
        /// <returns>returns read file</returns>
        public static new PolygonM Read(BinaryReader binaryReader, int totalRecordLength)
        {
            if (binaryReader == null)
            {
                throw new ArgumentNullException("binaryReader");
            }

            // record the position of the reader before we read the polyM
            var startPosition = binaryReader.BaseStream.Position;
            var polygonM = new PolygonM();
            polygonM.RecordShapeType = (ShapeType)binaryReader.ReadInt32();
            polygonM.BoundingBox = Box.Read(binaryReader);
            polygonM.NumParts = binaryReader.ReadInt32();
            polygonM.NumPoints = binaryReader.ReadInt32();
            // This is the number of bytes left in the record after the shape type, box and counts.
            // It is measured from startPosition, so totalRecordLength must cover the record from
            // its shape type field onward.
            var remainingLength = totalRecordLength - (binaryReader.BaseStream.Position - startPosition);
            // Each part index takes 4 bytes and each point 16 (two doubles), so 2 parts and 10
            // points need 8 + 160 = 168 bytes. The long casts keep large counts from overflowing
            // before the comparison. Measures are left out of this check because they are
            // optional.
            if (polygonM.NumParts < 0 || polygonM.NumPoints < 0 ||
                ((long)polygonM.NumParts * sizeof(int)) + ((long)polygonM.NumPoints * 2 * sizeof(double)) > remainingLength)
            {
                throw new InvalidDataException("The number of parts or points does not fit the record length.");
            }

            polygonM.Parts = new int[polygonM.NumParts];
            // One orientation slot is made per part. Read does not fill them.
            polygonM.PartOrientations = new PartOrientation[polygonM.NumParts];
            for (int i = 0; i < polygonM.NumParts; i++)
            {
                polygonM.Parts[i] = binaryReader.ReadInt32();
            }

            polygonM.Points = new ShapeFile.Point[polygonM.NumPoints];
            // Points must be sized to NumPoints before this call, since that array is what gets
            // filled.
            ReadPoints(binaryReader, polygonM);
            // The measure block is optional. It is read only when the record has bytes left after
            // the points. Otherwise Measures stays null and MinM and MaxM keep NoDataValue.
            if (binaryReader.BaseStream.Position - startPosition != totalRecordLength)
            {
                polygonM.MinM = binaryReader.ReadDouble();
                polygonM.MaxM = binaryReader.ReadDouble();
                polygonM.Measures = new double[polygonM.NumPoints];
                for (int i = 0; i < polygonM.NumPoints; i++)
                {
                    polygonM.Measures[i] = binaryReader.ReadDouble();
                }
            }

            return polygonM;
        }

        /// <summary>
        /// write file
        /// </summary>
        /// <param name="binaryWriter">binary writer</param>
        public override void Write(BinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
            {
                // A null writer writes nothing, whereas Read throws on a null reader.
                return;
            }

            // Write the shape type
            binaryWriter.Write((int)this.ShapeType);

            // Write the bounding box
            this.BoundingBox.Write(binaryWriter);

            // write number of parts
            binaryWriter.Write(this.NumParts);

            // write number of points
            binaryWriter.Write(this.NumPoints);

            // Fields are written in the same order Read consumes them. Parts and Points must hold
            // at least NumParts and NumPoints entries.
            for (int i = 0; i < this.NumParts; i++)
            {
                binaryWriter.Write(this.Parts[i]);
            }

            // Write points
            for (int i = 0; i < this.NumPoints; i++)
            {
                this.Points[i].Write(binaryWriter);
            }

            // The measure block is always written; a record read without measures writes
            // NoDataValue for each point.
            binaryWriter.Write(this.MinM);
            binaryWriter.Write(this.MaxM);

            for (int i = 0; i < this.NumPoints; i++)
            {
                binaryWriter.Write(this.Measures != null ? this.Measures[i] : NoDataValue);
            }
        }
    }
}
