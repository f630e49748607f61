using System;
using System.IO;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
  /// <summary>
  /// Describes a ShapeFile MultiPointZ Record. <see href="http://www.esri.com/library/whitepapers/pdfs/shapefile.pdf"/>
  /// </summary>
  internal sealed class MultipointZ : MultipointM
  {
    /// <summary>
    /// The heights each point of the shape.
    /// </summary>
    private double[] heights;

    /// <summary>
    /// Minimum height of the Z-range for the Shape. A legitimate z value for this data type.
    /// </summary>
    private double minHeight;

    /// <summary>
    /// Maximum height of the Z-range for the Shape. A legitimate z value for this data type.
    /// </summary>
    private double maxHeight;

    /// <summary>
    /// Initializes a new instance of the <see cref="MultipointZ"/> class.
    /// </summary>
    public MultipointZ()
    {
      // Both ends of the Z range start as the no-data value, so a record built but never read
      // writes that value and not 0.
      maxHeight = NoDataValue;
      minHeight = NoDataValue;
    }

    /// <summary>
    /// Gets or sets the heights of the MultiPointZ.
    /// </summary>
    /// <value>
    /// The heights  of the MultiPointZ.
    /// </value>
    public double[] Heights
    {
      get { return heights; }
      set { heights = value; }
    }

    /// <summary>
    /// Gets or sets the maximum height of z-range of the MultiPointZ.
    /// </summary>
    /// <value>
    /// The maximum height of z range of the MultiPointZ.
    /// </value>
    public double MaxHeight
    {
      get { return maxHeight; }
      set { maxHeight = value; }
    }

    /// <summary>
    /// Gets or sets the minimum height of z-range of the MultiPointZ.
    /// </summary>
    /// <value>
    /// The minimum height of z range of the MultiPointZ.
    /// </value>
    public double MinHeight
    {
      get { return minHeight; }
      set { minHeight = value; }
    }

    /// <summary>
    /// Gets a value indicating which shape the record represents.
    /// </summary>
    /// <value>
    /// A <see cref="ShapeType"/> that indicates what type of shape the record represents
    /// </value>
    public override ShapeType ShapeType
    {
      get { return ShapeType.MultiPointZ; }
    }

    /// <summary>
    /// Reads the record from the specified BinaryReader.
    /// </summary>
    /// <param name="binaryReader">The BinaryReader from which to read.</param>
    /// <param name="totalRecordLength">Total length of the record.</param>
    /// <returns>
    /// A MultipointZ that was read from the stream provided.
    /// </returns>
    /// <exception cref="ArgumentNullException">Occurs when binaryReader is null</exception>
    public new static MultipointZ Read(BinaryReader binaryReader, int totalRecordLength)
    {
      if (binaryReader == null)
      {
        throw new ArgumentNullException(Resources.Error.BinaryReaderCannotBeNull);
      }

      // Record offsets below are measured from this position, so the reader must sit at the start
      // of the shape type when called.
      long streamPosition = binaryReader.BaseStream.Position;

      MultipointZ multipointZ = new MultipointZ
                                  {
                                    RecordShapeType = (ShapeType)binaryReader.ReadInt32(),
                                    BoundingBox = Box.Read(binaryReader)
                                  };
      var numPoints = binaryReader.ReadInt32();
      // Bytes left after the shape type, box and point count. Each point needs 24 bytes (16 for X
      // and Y, 8 for its height), plus 16 for the Z range. With 3 points that is 3 * 24 + 16 = 88
      // bytes.
      long remainingLength = totalRecordLength - (binaryReader.BaseStream.Position - streamPosition);
      // The long product keeps a huge count from overflowing int. A negative count or one too
      // large for the record is rejected before any arrays are allocated.
      if (numPoints < 0 || (numPoints * 24L) + 16L > remainingLength)
      {
        throw new InvalidDataException("The number of points does not fit within the record length.");
      }

      multipointZ.NumPoints = numPoints;
      multipointZ.Points = Alrinor.Sprout.Data.ShapeFile.Point.Read(binaryReader, multipointZ.NumPoints);

      multipointZ.MinHeight = binaryReader.ReadDouble();
      multipointZ.MaxHeight = binaryReader.ReadDouble();

      multipointZ.Heights = new double[multipointZ.NumPoints];
      for (var i = 0; i < multipointZ.NumPoints; i++)
      {
        multipointZ.Heights[i] = binaryReader.ReadDouble();
      }

      // Measures are optional here. When the bytes read so far fill the stored length, the record
      // ends after the heights and Measures is left unset.
      if ((binaryReader.BaseStream.Position - streamPosition) == totalRecordLength)
      {
        return multipointZ;
      }

      // Anything left after the heights is taken to hold the M range and one measure per point.
      multipointZ.MinM = binaryReader.ReadDouble();
      multipointZ.MaxM = binaryReader.ReadDouble();
      multipointZ.Measures = new double[multipointZ.NumPoints];

      for (var i = 0; i < multipointZ.NumPoints; i++)
      {
        multipointZ.Measures[i] = binaryReader.ReadDouble();
      }

      return multipointZ;
    }

    /// <summary>
    /// Writes the data for the current record to the underlying stream.
    /// </summary>
    /// <param name="binaryWriter">The BinaryWriter used for writing the record.</param>
    public override void Write(BinaryWriter binaryWriter)
    {
      if (binaryWriter == null)
      {
        return;
      }

      // The order must stay as it is in Read: the type, box, count, points, Z range, heights, M
      // range, then measures.
      binaryWriter.Write((int)ShapeType);
      BoundingBox.Write(binaryWriter);
      binaryWriter.Write(NumPoints);
      for (var i = 0; i < NumPoints; i++)
      {
        Points[i].Write(binaryWriter);
      }

      binaryWriter.Write(MinHeight);
      binaryWriter.Write(MaxHeight);

      for (var i = 0; i < NumPoints; i++)
      {
        binaryWriter.Write(Heights[i]);
      }

      // Measures are always written; a record read without them writes the no-data value for each
      // measure.
      binaryWriter.Write(MinM);
      binaryWriter.Write(MaxM);

      for (var i = 0; i < NumPoints; i++)
      {
        binaryWriter.Write(Measures != null ? Measures[i] : NoDataValue);
      }
    }
  }
}
