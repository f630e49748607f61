using System;
using System.IO;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
    /// <summary>
    /// Represents a ShapeType.PolyLineM <see cref="Record"/>.
    /// </summary>
    internal class PolyLineM : PolyLine
    {
        #region Fields

        private double maxM;
        private double[] measures;
        private double minM;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PolyLineM"/> class.
        /// </summary>
        public PolyLineM()
        {
            // The measure range starts as NoDataValue so a record read without measures still
            // reports a defined range.
            maxM = NoDataValue;
            minM = NoDataValue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the maximum measure.
        /// </summary>
        /// <value>
        /// The maximum measure.
        /// </value>
        public double MaxM
        {
            get => maxM;
            set => maxM = value;
        }

        /// <summary>
        /// Gets or sets the measures.
        /// </summary>
        /// <value>
        /// The measures.
        /// </value>
        public double[] Measures
        {
            get => measures;
            set => measures = value;
        }

        /// <summary>
        /// Gets or sets the minimum measure.
        /// </summary>
        /// <value>
        /// The minimum measure.
        /// </value>
        public double MinM
        {
            get => minM;
            set => minM = value;
        }

        /// <summary>
        /// Gets the <see cref="ShapeType"/>.
        /// </summary>
        /// <value>
        /// The <see cref="ShapeType"/>.
        /// </value>
        public override ShapeType ShapeType => ShapeType.PolyLineM;

        #endregion

        #region Public Methods

        /// <summary>
        /// Reading the record without its length is not supported.
        /// </summary>
        /// <param name="binaryReader">The <see cref="BinaryReader"/>.</param>
        /// <returns>The <see cref="PolyLineM"/>.</returns>
        /// <exception cref="NotSupportedException">NotSupportedException</exception>
        public static PolyLineM Read(BinaryReader binaryReader)
        {
            // Only the overload that takes the record length can tell whether measures are
            // present.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the record.
        /// </summary>
        /// <param name="binaryReader">The <see cref="BinaryReader"/>.</param>
        /// <param name="totalRecordLength">The total record length.</param>
        /// <returns>The <see cref="PolyLineM"/>.</returns>
        public new static PolyLineM Read(BinaryReader binaryReader, int totalRecordLength)
        {
            if (binaryReader == null)
            {
                throw new ArgumentNullException("binaryReader");
            }

            var read = (PolyLineM) null;
            var num = binaryReader.BaseStream.Position;
            var polyLine = new PolyLineM
            {
                RecordShapeType = (ShapeType) binaryReader.ReadInt32(),
                BoundingBox = Alrinor.Sprout.Data.ShapeFile.Box.Read(binaryReader),
                NumParts = binaryReader.ReadInt32(),
                NumPoints = binaryReader.ReadInt32()
            };
            read = polyLine;
            // Bytes left in the record after the header, measured from where this record began.
            // With a declared length of 100 and 44 header bytes consumed, 56 remain for parts,
            // points and any measures.
            var remaining = totalRecordLength - (binaryReader.BaseStream.Position - num);
            // Counts are checked against the remaining bytes before any array is allocated, so a
            // corrupt or negative count fails here instead of allocating a huge array or reading
            // into the next record. The products are widened to long so large counts cannot
            // overflow int. Each point takes two doubles (16 bytes) and each part index takes 4
            // bytes.
            if (polyLine.NumParts < 0 || polyLine.NumPoints < 0 ||
                (long) polyLine.NumParts * sizeof(int) + (long) polyLine.NumPoints * 2 * sizeof(double) > remaining)
            {
                throw new InvalidDataException("The part or point count exceeds the record length.");
            }

            polyLine.Parts = new int[polyLine.NumParts];
            for (var i = 0; i < polyLine.NumParts; i++)
            {
                polyLine.Parts[i] = binaryReader.ReadInt32();
            }

            polyLine.Points = Alrinor.Sprout.Data.ShapeFile.Point.Read(binaryReader, polyLine.NumPoints);
            // The measure block is optional. When the points end exactly at the declared length,
            // the record has no measures, so MinM and MaxM keep NoDataValue and Measures stays
            // null.
            if (binaryReader.BaseStream.Position - num == totalRecordLength)
            {
                return read;
            }

            // MinM and MaxM precede the measure values, one double per point. These reads are not
            // checked against the remaining length.
            polyLine.MinM = binaryReader.ReadDouble();
            polyLine.MaxM = binaryReader.ReadDouble();
            polyLine.Measures = new double[polyLine.NumPoints];
            for (var j = 0; j < polyLine.NumPoints; j++)
            {
                polyLine.Measures[j] = binaryReader.ReadDouble();
            }

            return read;
        }

        /// <summary>
        /// Writes the specified <see cref="BinaryWriter"/>.
        /// </summary>
        /// <param name="binaryWriter">The <see cref="BinaryWriter"/>.</param>
        public override void Write(BinaryWriter binaryWriter)
        {
            // A null writer writes nothing, unlike Read, which throws on a null reader.
            if (binaryWriter == null)
            {
                return;
            }

            binaryWriter.Write((int) ShapeType);
            BoundingBox.Write(binaryWriter);
            binaryWriter.Write(NumParts);
            binaryWriter.Write(NumPoints);
            // Parts and Points must hold at least NumParts and NumPoints entries, because the
            // counts written above drive these loops.
            for (var i = 0; i < NumParts; i++)
            {
                binaryWriter.Write(Parts[i]);
            }

            for (var j = 0; j < NumPoints; j++)
            {
                Points[j].Write(binaryWriter);
            }

            // Measures are always written, even for a record read without them; when Measures is
            // null each value is written as NoDataValue, otherwise it must hold NumPoints values.
            binaryWriter.Write(MinM);
            binaryWriter.Write(MaxM);
            for (var k = 0; k < NumPoints; k++)
            {
                binaryWriter.Write(Measures != null ? Measures[k] : NoDataValue);
            }
        }

        #endregion
    }
}
