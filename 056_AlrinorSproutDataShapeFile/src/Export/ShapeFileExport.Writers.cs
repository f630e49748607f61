/*
 * Writes features into the three parts of a shapefile: geometry records to the SHP stream, index
 * entries to the SHX stream and attribute rows to the DBF writer. Each feature-kind writer picks
 * the feature's local grid shape when one exists, else its own shape, and builds a 2D or Z record
 * according to the export options. It then hands the record to the shared record writer, which
 * also grows the bounding box in the SHP header, and writes the matching DBF row right after. The
 * record counter stays 1-based, so the DBF header's record count is set from it once the loop
 * ends. GetImages groups technical point images by point id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.ShapeFile.Base;
using Alrinor.Sprout.Data.ShapeFile.DBase;
using Alrinor.Sprout.Data.ShapeFile.Records;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;

using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

using NLog;
using Point = Alrinor.Sprout.Data.ShapeFile.Records.Point;
using Polygon = Alrinor.Sprout.Data.ShapeFile.Records.Polygon;
using PolyLine = Alrinor.Sprout.Data.ShapeFile.Records.PolyLine;
using Record = Alrinor.Sprout.Data.ShapeFile.Records.Record;
using Area = Alrinor.Sprout.Dom.Features.Area;

namespace Alrinor.Sprout.Data.ShapeFile.Export
{
  internal partial class ShapeFileExport
  {
    #region Export Methods

    private bool Write(
      ICatalogOperationUnit catalogOperationUnit,
      IEnumerable<Line> lines,
      EndianAwareBinaryWriter shpBinaryWriter, EndianAwareBinaryWriter shxBinaryWriter, DbaseFileWriter dbfFileWriter,
      ref FileHeader shpFileHeader, ref DbaseFileHeader dbfFileHeader)
    {
      // Holds the number the next written record will get; it starts at 1 because shapefile record
      // numbers are 1-based.
      var recordNumber = 1;

      foreach (var line in lines)
      {
        var extendedFeature = new ExtendedLine(line, DataContext.TransformationSetProvider, true);

        // get the shape, prefering local grid over feature shape if available
        var localGridShape = extendedFeature.LocalGridShape.Value ?? line.Shape as ICurve;
        // A line with no curve shape gets no record, no DBF row and no image export.
        if (localGridShape != null)
        {
          // PolyLineZ is stored in a PolyLine variable, so the Z type is chosen only by the
          // configured dimension kind and is then used through the same type.
          PolyLine record = (this.shapeFileExportOptions.DimensionKind == DimensionKind.XY)
                         ? new PolyLine()
                         : new Records.PolyLineZ();
          
          // An undefined CRS on the feature is treated as the local grid.
          this.AddCurve(localGridShape, line.DataSource, !line.CRS.IsUndefined() ? line.CRS : CoordinateReferenceSystem.LocalGrid, ref record);
          
          // A curve that yields no points is skipped, and the DBF row is written only here, so SHP
          // records and DBF rows stay matched one to one.
          if (record.NumPoints > 0)
          {
            recordNumber = this.Write(record, recordNumber, shpBinaryWriter, shxBinaryWriter, ref shpFileHeader);

            dbfFileWriter.Write(GetFieldDescriptorsValues(line, extendedFeature));
          }

          // The image export runs whenever a curve shape exists, even if no record was written for
          // it.
          this.ExportImage(catalogOperationUnit, line);
        }
      }

      // The counter is one past the last record, e.g. three records leave it at 4, so NumRecords
      // is 3; the header is passed by ref so the caller sees the count.
      dbfFileHeader.NumRecords = recordNumber - 1;

      // Returns false when no record was written.
      return (recordNumber > 1);
    }

    private bool Write(IEnumerable<Alignment> alignments,
      EndianAwareBinaryWriter shpBinaryWriter, EndianAwareBinaryWriter shxBinaryWriter, DbaseFileWriter dbfFileWriter,
      ref FileHeader shpFileHeader, ref DbaseFileHeader dbfFileHeader)
    {
      var recordNumber = 1;

      foreach (var alignment in alignments)
      {
        var extendedFeature = new ExtendedAlignment(alignment, DataContext.TransformationSetProvider, true);

        // get the shape, prefering local grid over feature shape if available
        var localGridShape = extendedFeature.LocalGridShape.Value ?? alignment.Shape as ICurve;
        if (localGridShape != null)
        {
          PolyLine record = (this.shapeFileExportOptions.DimensionKind == DimensionKind.XY)
                         ? new PolyLine()
                         : new Records.PolyLineZ();
          // Alignments follow the same steps as lines but export no images.
          this.AddCurve(localGridShape, alignment.DataSource, !alignment.CRS.IsUndefined() ? alignment.CRS : CoordinateReferenceSystem.LocalGrid, ref record);

          if (record.NumPoints > 0)
          {
            recordNumber = this.Write(record, recordNumber, shpBinaryWriter, shxBinaryWriter, ref shpFileHeader);

            dbfFileWriter.Write(GetFieldDescriptorsValues(alignment, extendedFeature));
          }
        }
      }

      dbfFileHeader.NumRecords = recordNumber - 1;

      return (recordNumber > 1);
    }

    private bool Write(
      ICatalogOperationUnit catalogOperationUnit,
      IEnumerable<TechnicalPoint> technicalPoints,
      EndianAwareBinaryWriter shpBinaryWriter, EndianAwareBinaryWriter shxBinaryWriter, DbaseFileWriter dbfFileWriter,
      ref FileHeader shpFileHeader, ref DbaseFileHeader dbfFileHeader)
    {
      var recordNumber = 1;

      foreach (var technicalPoint in technicalPoints)
      {
        // A technical point is written only when its position can be resolved; the position data
        // that comes out is reused for its attribute row.
        if (this.TryGetLocalGridPosition(
              technicalPoint,
              technicalPoint.DataSource,
              technicalPoint.CRS(),
              out double x,
              out double y,
              out double z,
              out IPosition data))
        {
          var record = (this.shapeFileExportOptions.DimensionKind == DimensionKind.XY)
                         ? new Records.Point { X = x, Y = y }
                         : new PointZ { X = x, Y = y, Z = z, Measure = -1.01e+39 };

          recordNumber = this.Write(record, recordNumber, shpBinaryWriter, shxBinaryWriter, ref shpFileHeader);

          dbfFileWriter.Write(GetFieldDescriptorsValues(technicalPoint, data));

          this.ExportImage(catalogOperationUnit, technicalPoint);
        }
      }

      dbfFileHeader.NumRecords = recordNumber - 1;

      return (recordNumber > 1);
    }

    /// <summary>
    /// Writes one record header and its content to the SHP stream and the matching index entry to
    /// the SHX stream, then returns the next record number.
    /// </summary>
    private int Write(
      Record record, int recordNumber,
      EndianAwareBinaryWriter shpBinaryWriter, EndianAwareBinaryWriter shxBinaryWriter, ref FileHeader shpFileHeader)
    {
      // Save starting position of the record in the main SHP file.
      var contentOffset = shpBinaryWriter.BaseStream.Position;

      // Create the record header based on the relevant info.
      var recordHeader = new RecordHeader
                         {
                           RecordNumber = recordNumber,
                           ContentLength = record.GetRequiredContentLength()
                         };

      // Send the record header information to the SHP file.
      shpBinaryWriter.Write(recordHeader.RecordNumber, ByteOrder.BigEndian);
      // The record number and content length are written big-endian, in that order, ahead of the
      // content.
      shpBinaryWriter.Write(recordHeader.ContentLength, ByteOrder.BigEndian);

      // Write the record content to the SHP file.
      record.Write(shpBinaryWriter);
      // The header's bounding box is widened by each record as it is written, so the header values
      // are complete only after the last record.
      record.UpdateBoundingBox(ref shpFileHeader);

      // Send record and header information to the SHX file.
      shxBinaryWriter.Write((int)(contentOffset / 2), ByteOrder.BigEndian);
      shxBinaryWriter.Write(recordHeader.ContentLength, ByteOrder.BigEndian);

      // Indicate that this record has been written.
      return (++recordNumber);
    }

    /// <summary>
    /// Writes areas as polygons and also turns closed lines into polygons; open lines and other
    /// feature kinds are skipped.
    /// </summary>
    private bool WritePolygons(
      ICatalogOperationUnit catalogOperationUnit,
      IEnumerable<IFeature> features,
      EndianAwareBinaryWriter shpBinaryWriter, EndianAwareBinaryWriter shxBinaryWriter, DbaseFileWriter dbfFileWriter,
      ref FileHeader shpFileHeader, ref DbaseFileHeader dbfFileHeader)
    {
      var recordNumber = 1;

      foreach (var feature in features)
      {
        IArea area = null;
        // Tells the attribute writer whether the polygon came from an area or from a closed line;
        // it stays Undefined only for features that are skipped.
        var codeKind = CodeKind.Undefined;

        var areaFeature = feature as IArea;
        if (areaFeature != null)
        {
          area = areaFeature;
          codeKind = CodeKind.Area;
        }
        else
        {
          var line = feature as ILine;
          if (line != null)
          {
            var lineShape = line.Shape as ICurve;
            if ((lineShape != null) && lineShape.IsClosed)
            {
              // A single closed curve that is not already a Polyline is wrapped in one of its own
              // dimension, so it can become the polygon's boundary.
              var polyline = lineShape as Polyline ?? new Polyline(new[] { lineShape }, lineShape.GetDimension());

              // The new Area copies the line's identity, layer, CRS, codes, source, time and
              // style, so its attribute row matches the line's.
              area = new Area
                     {
                       FeatureId = line.FeatureId,
                       Layer = line.Layer,
                       CRS = line.CRS,
                       CodeInstances = line.CodeInstances,
                       DataSource = line.DataSource,
                       DateTime = line.DateTime,
                       LayerSource = line.LayerSource,
                       Style = line.Style,
                       StylePicker = line.StylePicker,
                       Shape = new Alrinor.Sprout.Geometry.Shapes.Polygon(polyline, polyline.Dimension)
                     };

              codeKind = CodeKind.Line;
            }
          }
        }

        if (area != null)
        {
          var extendedFeature = new ExtendedArea(area, DataContext.TransformationSetProvider, true);

          // get the shape, prefering local grid over feature shape if available
          var localGridShape = extendedFeature.LocalGridShape.Value ?? area.Shape as IFace;
          if (localGridShape != null)
          {
            Polygon record = (this.shapeFileExportOptions.DimensionKind == DimensionKind.XY)
                           ? new Polygon()
                           : new PolygonZ();
            this.AddFace(localGridShape, area.DataSource, !area.CRS.IsUndefined() ? area.CRS : CoordinateReferenceSystem.LocalGrid, ref record);
            
            if (record.NumPoints > 0)
            {
              recordNumber = this.Write(record, recordNumber, shpBinaryWriter, shxBinaryWriter, ref shpFileHeader);

              dbfFileWriter.Write(GetFieldDescriptorsValues(area, extendedFeature, codeKind));
            }

            // The image export uses the original feature, not the Area built from a line.
            this.ExportImage(catalogOperationUnit, feature as IEntity);
          }
        }
      }

      dbfFileHeader.NumRecords = recordNumber - 1;

      return (recordNumber > 1);
    }

    /// <summary>
    /// Collects images per point id; only technical points with a data source and a non-empty id
    /// are looked at.
    /// </summary>
    private IDictionary<string, EntitySet<Image>> GetImages()
    {
      var result = new Dictionary<string, EntitySet<Image>>();

      foreach (var technicalpoint in this.DataContext.QueryCache.TechnicalPoints.Where(tp => tp.DataSource != null))
      {
        string pointId = technicalpoint.PointId();
        if (!string.IsNullOrEmpty(pointId))
        {
          var images = this.DataContext.QueryCache.EntityToImage[technicalpoint];
          // Points with no images add no entry, so every key maps to a non-empty set.
          if (images.Count > 0)
          {
            // Points that share an id are merged into one set; the set is made the first time the
            // id is met.
            result.GetOrAdd(pointId, s => new EntitySet<Image>()).AddRange(images);
          }
        }
      }

      return result;
    }

    #endregion
  }
}
