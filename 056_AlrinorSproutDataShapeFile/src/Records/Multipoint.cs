/*
 * Reads and writes a shapefile multipoint record: shape type, bounding box, point count, then one
 * X/Y point per count. Read rejects a negative count, or one whose points cannot fit in what is
 * left of a seekable stream, before reading any point. Write emits the same fields in the same
 * order and always uses the fixed MultiPoint type. The header bounds are widened from the stored
 * box, and the label position comes from that box too.
 */
using System;

namespace Alrinor.Sprout.Data.ShapeFile.Records
{
  internal class Multipoint : Record
  {
    private Box dg;
    private int dh;
    private Alrinor.Sprout.Data.ShapeFile.Point[] dj;

    public Box BoundingBox
    {
      get => this.dg;
      protected set => this.dg = value;
    }

    public int NumPoints
    {
      get => this.dh;
      protected set => this.dh = value;
    }

    public Alrinor.Sprout.Data.ShapeFile.Point[] Points
    {
      get => this.dj;
      protected set => this.dj = value;
    }

    public override ShapeType ShapeType => ShapeType.MultiPoint;

    public static Multipoint Read(System.IO.BinaryReader binaryReader)
    {
      if (binaryReader == null)
        throw new ArgumentNullException(nameof (binaryReader));
      Multipoint multipoint1 = new Multipoint();
      // The type read from the stream is kept in RecordShapeType. It is not checked against
      // ShapeType, and Write ignores it.
      multipoint1.RecordShapeType = (ShapeType) binaryReader.ReadInt32();
      multipoint1.BoundingBox = Box.Read(binaryReader);
      multipoint1.NumPoints = binaryReader.ReadInt32();
      // Each point takes 16 bytes, so 3 points need 48 bytes left in the stream. Non-seekable
      // streams skip the size check and rely on the reads failing.
      if (multipoint1.NumPoints < 0 || (binaryReader.BaseStream.CanSeek && (long) multipoint1.NumPoints * 16L > binaryReader.BaseStream.Length - binaryReader.BaseStream.Position))
        throw new System.IO.InvalidDataException("The number of points does not fit in the stream.");
      Multipoint multipoint2 = multipoint1;
      multipoint2.Points = Alrinor.Sprout.Data.ShapeFile.Point.Read(binaryReader, multipoint2.NumPoints);
      return multipoint2;
    }

    /// <summary>
    /// The label is taken from the bounding box, not from the points, and is wrapped as a 3D point.
    /// </summary>
    public override Alrinor.Sprout.Geometry.Contracts.IPoint3 GetLabelPosition() => (Alrinor.Sprout.Geometry.Contracts.IPoint3) new Alrinor.Sprout.Geometry.Shapes.Point3(this.BoundingBox.GetLabelPosition());

    // Shape type, box, point count and X/Y pairs, counted in 16-bit words.
    public override int GetRequiredContentLength() => (sizeof (int) * 2 + sizeof (double) * 4 + this.NumPoints * sizeof (double) * 2) / 2;

    /// <summary>
    /// The header is widened from the stored box, so a box that does not match the points carries
    /// into the file bounds.
    /// </summary>
    public override void UpdateBoundingBox(ref FileHeader fileHeader) => RecordBounds.Widen(fileHeader, this.BoundingBox);

    public override void Write(System.IO.BinaryWriter binaryWriter)
    {
      // A null writer writes nothing, unlike Read, which throws on a null reader.
      if (binaryWriter == null)
        return;
      binaryWriter.Write((int) this.ShapeType);
      this.BoundingBox.Write(binaryWriter);
      binaryWriter.Write(this.NumPoints);
      for (int index = 0; index < this.NumPoints; ++index)
        this.Points[index].Write(binaryWriter);
    }
  }
}
