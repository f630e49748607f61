/*
 * Builds a horizontal alignment from a parsed InfraGML 2D horizontal alignment, converting
 * coordinates with the given converter. Segment items of the horizontal segment type are each
 * turned into a curve segment through CreateHorizontalCurveSegment and CreateCurve; segments with
 * no curve are skipped. An alignment with no remaining segments is returned as null; otherwise its
 * shape is built from the collected segments.
 */
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geomatics.Infrastructure;
namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
  internal sealed partial class InfraGmlFileImport : InfraGmlFile
  {
    /// <summary>
    /// Creates the horizontal alignment.
    /// </summary>
    /// <param name="alignment2DHorizontalType">Type of the alignment2 d horizontal.</param>
    /// <param name="converter">The converter object that converts from one to another coordinate system</param>
    /// <returns>IHorizontalAlignment.</returns>
    private IHorizontalAlignment CreateHorizontalAlignment(Alignment2DHorizontalType alignment2DHorizontalType, Converter converter)
    {
      // A missing source element yields null, so callers must handle a null alignment.
      if (alignment2DHorizontalType == null)
        return null;

      // A null or empty name falls back to _noneString.
      var name = alignment2DHorizontalType.name?.ToString();
      var horizontalAlignment = new HorizontalAlignment()
                                  {
                                    Name = string.IsNullOrEmpty(name) ? _noneString : name,
                                    Description = alignment2DHorizontalType.description1
                                  };

      var horizontalAlignmentSegments = new List<IHorizontalAlignmentSegment>();
      // Items of any other type cast to null and are dropped by WhereNotNull.
      var geometryParts = alignment2DHorizontalType.segment
                          .Select(seg => seg.item as Alignment2DHorSegmentType).WhereNotNull();
      foreach (var geometryPart in geometryParts)
      {
        var horizontalCurve = CreateHorizontalCurveSegment(geometryPart, converter);
        // Segments without a curve are skipped silently; for example, three segments with one
        // failing give two.
        if (horizontalCurve == null)
          continue;

        // Every segment starts with a zero DeltaStartDistanceAlong, and its tangential continuity
        // is copied from the source.
        horizontalAlignmentSegments.Add(new HorizontalAlignmentSegment()
                                        {
                                          TangentialContinuity = geometryPart.tangentialContinuity,
                                          DeltaStartDistanceAlong = 0d,
                                          Geometry = horizontalCurve
                                        });
      }

      // An alignment with no usable segments is returned as null rather than as an empty
      // alignment.
      if (horizontalAlignmentSegments.Count == 0)
        return null;

      if (horizontalAlignmentSegments.Count > 0)
        horizontalAlignment.Segments.AddRange(horizontalAlignmentSegments);

      // This runs after Segments is filled, so the builder receives the complete segment list.
      horizontalAlignment.Shape = ShapeBuilder.CreateCurve(horizontalAlignment);
      return horizontalAlignment;
    }

    /// <summary>
    /// Creates the horizontal curve.
    /// </summary>
    /// <param name="converter">Converter</param>
    /// <param name="alignment2DHorSegmentType">Type of the alignment2 d hor segment.</param>
    /// <returns>IHorizontalCurveSegment.</returns>
    private IHorizontalCurveSegment CreateHorizontalCurveSegment(Alignment2DHorSegmentType alignment2DHorSegmentType, Converter converter)
    {
      // A null segment passes null geometry, and a null curve makes this method return null, which
      // the caller skips.
      ICurve curve = CreateCurve(alignment2DHorSegmentType?.geometry, converter);

      return curve != null ? new HorizontalCurveSegment() { Shape = curve } : null;
    }
  }
}
