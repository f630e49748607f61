/*
 * Extends the multipoint record with an optional measure block: a range plus one value per point.
 * Read needs the record's byte length and tells whether measures are present by comparing the
 * bytes used so far with it. Write always emits the measure block, using NoDataValue where
 * measures are missing.
 */
using System;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
  internal class MultipointM : Multipoint
  {
    private double dd;
    private double[] de;
    private double df;

    public double MaxM
    {
      get => this.dd;
      set => this.dd = value;
    }

    public double[] Measures
    {
      get => this.de;
      set => this.de = value;
    }

    public double MinM
    {
      get => this.df;
      set => this.df = value;
    }

    public override ShapeType ShapeType => ShapeType.MultiPointM;

    public static new MultipointM Read(System.IO.BinaryReader binaryReader)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// totalRecordLength is in bytes, because it is compared with stream position differences.
    /// </summary>
    public static new MultipointM Read(
      System.IO.BinaryReader binaryReader,
      int totalRecordLength)
    {
      if (binaryReader == null)
        throw new ArgumentNullException(nameof(binaryReader));
      // The start position lets the method measure the bytes used against totalRecordLength.
      long num1 = binaryReader.BaseStream.Position;
      MultipointM multipointM1 = new MultipointM();
      multipointM1.RecordShapeType = (ShapeType) binaryReader.ReadInt32();
      multipointM1.BoundingBox = Box.Read(binaryReader);
      multipointM1.NumPoints = binaryReader.ReadInt32();
      // If 40 bytes were used out of 100, 60 remain, which allows at most 3 points of 16 bytes
      // each.
      long remaining = (long) totalRecordLength - (binaryReader.BaseStream.Position - num1);
      if (multipointM1.NumPoints < 0 || (long) multipointM1.NumPoints * 16L > remaining)
        throw new System.IO.InvalidDataException("The number of points does not fit in the record.");
      MultipointM multipointM2 = multipointM1;
      multipointM2.Points = ShapeFile.Point.Read(binaryReader, multipointM2.NumPoints);
      // If the record ends right after the points, Measures stays null and MinM and MaxM keep the
      // NoDataValue set by the constructor.
      if (binaryReader.BaseStream.Position - num1 == (long) totalRecordLength)
        return multipointM2;
      multipointM2.MinM = binaryReader.ReadDouble();
      multipointM2.MaxM = binaryReader.ReadDouble();
      // One measure per point, in the same order as Points.
      multipointM2.Measures = new double[multipointM2.NumPoints];
      for (int index = 0; index < multipointM2.NumPoints; ++index)
        multipointM2.Measures[index] = binaryReader.ReadDouble();
      return multipointM2;
    }

    public override void Write(System.IO.BinaryWriter binaryWriter)
    {
      if (binaryWriter == null)
        return;
      binaryWriter.Write((int) this.ShapeType);
      this.BoundingBox.Write(binaryWriter);
      binaryWriter.Write(this.NumPoints);
      for (int index = 0; index < this.NumPoints; ++index)
        this.Points[index].Write(binaryWriter);
      // Measures are always written; a record read without them gets NoDataValue for each point.
      binaryWriter.Write(this.MinM);
      binaryWriter.Write(this.MaxM);
      for (int index = 0; index < this.NumPoints; ++index)
        binaryWriter.Write(this.Measures != null ? this.Measures[index] : Record.NoDataValue);
    }

    /// <summary>
    /// Both range fields start as NoDataValue, so a record without a measure block still writes a
    /// defined range.
    /// </summary>
    public MultipointM()
    {
      this.dd = Record.NoDataValue;
      this.df = Record.NoDataValue;
    }
  }
}
