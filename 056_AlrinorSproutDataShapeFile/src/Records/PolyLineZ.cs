  /*
   * Reads and writes a polyline record that carries one Z height per point and an optional block
   * of per-point measures, on top of the part and point data of PolyLineM. Read parses the fields
   * in a fixed order and checks the part and point counts against the record length before
   * allocating any arrays. It then reads the M block only if bytes remain. UpdateBoundingBox
   * widens the Z range of a shared FileHeader as records are visited. Write always emits the full
   * layout, including the M block.
   */
  using System;
  using System.IO;
  
  namespace Alrinor.Sprout.Data.ShapeFile.Records
  {
      internal sealed class PolyLineZ : PolyLineM
      {
          /// <summary>
          /// Holds one height per point, in the same order as Points; Write reads NumPoints entries
          /// from it.
          /// </summary>
          private double[] elevations;
  
          private double minHeight;
          private double maxHeight;
  
          /// <summary>
          /// Both Z bounds start at NoDataValue, so UpdateBoundingBox leaves the header's Z range
          /// alone until real bounds are assigned.
          /// </summary>
          public PolyLineZ()
          {
              this.maxHeight = NoDataValue;
              this.minHeight = NoDataValue;
          }
  
          /// <summary>
          /// Gets or sets the Z value for each point in a PolyLineZ shape.
          /// </summary>
          public double[] Heights
          {
              get { return this.elevations; }
              set { this.elevations = value; }
          }
  
          /// <summary>
          /// The largest Z value for the PolyLineZ shape.
          /// </summary>
          public double MaxHeight
          {
              get { return this.maxHeight; }
              set { this.maxHeight = value; }
          }
  
          /// <summary>
          /// The smallest Z value for the PolyLineZ shape.
          /// </summary>
          public double MinHeight
          {
              get { return this.minHeight; }
              set { this.minHeight = value; }
          }
          
          public override ShapeType ShapeType
          {
              get { return ShapeType.PolyLineZ; }
          }
  
          public static PolyLineZ Read(BinaryReader binaryReader, int totalRecordLength)
          {
              if (binaryReader == null)
              {
                  throw new ArgumentNullException("binaryReader");
              }
  
              // Offsets are measured from here, so totalRecordLength must count from the shape
              // type field onward.
              long startPosition = binaryReader.BaseStream.Position;
              PolyLineZ shape = new PolyLineZ()
              {
                  RecordShapeType = (ShapeType)binaryReader.ReadInt32(),
                  BoundingBox = Box.Read(binaryReader),
                  NumParts = binaryReader.ReadInt32(),
                  NumPoints = binaryReader.ReadInt32()
              };

              // This is the byte budget left after the type, box and count fields have been
              // consumed.
              long remainingLength = totalRecordLength - (binaryReader.BaseStream.Position - startPosition);
              // Each part costs 4 bytes and each point 24 bytes (its coordinates plus an 8-byte
              // height), with 16 more for the Z min and max; for 2 parts and 3 points that is 8 +
              // 72 + 16 = 96 bytes. Long arithmetic keeps huge counts from overflowing int.
              if (shape.NumParts < 0 || shape.NumPoints < 0 ||
                  (4L * shape.NumParts) + (24L * shape.NumPoints) + 16L > remainingLength)
              {
                  throw new InvalidDataException("The record length does not match its part and point counts.");
              }
  
              shape.Parts = new int[shape.NumParts];
              for (int i = 0; i < shape.NumParts; i++)
              {
                  shape.Parts[i] = binaryReader.ReadInt32();
              }
  
              shape.Points = ShapeFile.Point.Read(binaryReader, shape.NumPoints);
  
              shape.MinHeight = binaryReader.ReadDouble();
              shape.MaxHeight = binaryReader.ReadDouble();
              shape.Heights = new double[shape.NumPoints];
              for (int i = 0; i < shape.NumPoints; i++)
              {
                  shape.Heights[i] = binaryReader.ReadDouble();
              }
  
              // Measures are read only when the record has bytes beyond the Z block; otherwise
              // they are not set here.
              if (binaryReader.BaseStream.Position - startPosition != totalRecordLength)
              {
                  shape.MinM = binaryReader.ReadDouble();
                  shape.MaxM = binaryReader.ReadDouble();
                  shape.Measures = new double[shape.NumPoints];
                  for (int i = 0; i < shape.NumPoints; i++)
                  {
                      shape.Measures[i] = binaryReader.ReadDouble();
                  }
              }
  
              return shape;
          }
  
          public override void UpdateBoundingBox(ref FileHeader fileHeader)
          {
              base.UpdateBoundingBox(ref fileHeader);
              // NoDataValue on either side means no bound yet, so a header Zmin of 5 and a
              // MinHeight of 3 yield 3, and an unset header simply takes this value.
              if (this.MinHeight != NoDataValue &&
                  (fileHeader.BoundingBoxZmin == NoDataValue || fileHeader.BoundingBoxZmin > this.MinHeight))
              {
                  fileHeader.BoundingBoxZmin = this.MinHeight;
              }
  
              if (this.MaxHeight != NoDataValue &&
                  (fileHeader.BoundingBoxZmax == NoDataValue || fileHeader.BoundingBoxZmax < this.MaxHeight))
              {
                  fileHeader.BoundingBoxZmax = this.MaxHeight;
              }
          }
          
          public override void Write(BinaryWriter binaryWriter)
          {
              // A null writer makes this a silent no-op rather than an error.
              if (binaryWriter == null)
              {
                  return;
              }
  
              // The declared ShapeType is written, not the RecordShapeType that was read.
              binaryWriter.Write((int)this.ShapeType);
              this.BoundingBox.Write(binaryWriter);
              binaryWriter.Write(this.NumParts);
              binaryWriter.Write(this.NumPoints);
              for (int i = 0; i < this.NumParts; i++)
              {
                  binaryWriter.Write(this.Parts[i]);
              }
  
              for (int i = 0; i < this.NumPoints; i++)
              {
                  this.Points[i].Write(binaryWriter);
              }
  
              binaryWriter.Write(this.MinHeight);
              binaryWriter.Write(this.MaxHeight);
              for (int i = 0; i < this.NumPoints; i++)
              {
                  binaryWriter.Write(this.Heights[i]);
              }
              
              // The M block is always written, even though Read treats it as optional.
              binaryWriter.Write(this.MinM);
              binaryWriter.Write(this.MaxM);
              for (int i = 0; i < this.NumPoints; i++)
              {
                  // With no measures, NoDataValue fills every slot, so the record length stays
                  // fixed at NumPoints entries.
                  binaryWriter.Write(this.Measures == null ? NoDataValue : this.Measures[i]);
              }
          }
      }
  }
