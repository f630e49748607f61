/*
 * Reads and writes a point record made of a shape type, X, Y and an optional measure. Read decides
 * whether a measure follows by comparing the bytes consumed with the given record length. Write
 * always emits the measure, so output records are 28 bytes.
 */
using System;
using System.IO;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
  internal class PointM : Point
  {
    private double pointMeasure;

    protected PointM() : base()
    {
    }

    public double Measure
    {
      get
      {
        return pointMeasure;
      }

      set
      {
        pointMeasure = value;
      }
    }

    public override ShapeType ShapeType
    {
      get { return ShapeType.PointM; }
    }

    public static new PointM Read(BinaryReader binaryReader, int totalRecordLength)
    {
      if (binaryReader == null)
      {
        throw new ArgumentNullException(Resources.Error.BinaryReaderCannotBeNull);
      }

      var streamPosition = binaryReader.BaseStream.Position;
      var pointM = new PointM
      {
        RecordShapeType = (ShapeType)binaryReader.ReadInt32(),
        X = binaryReader.ReadDouble(),
        Y = binaryReader.ReadDouble(),
      };

      // The type plus two doubles take 20 bytes, so a totalRecordLength of 20 ends the record here
      // and Measure stays 0.
      if ((binaryReader.BaseStream.Position - streamPosition) == totalRecordLength)
      {
        return pointM;
      }

      pointM.Measure = binaryReader.ReadDouble();

      return pointM;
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
      // A NaN measure is written as NoDataValue instead.
      binaryWriter.Write(double.IsNaN(Measure) ? NoDataValue : Measure);
    }
  }
}
