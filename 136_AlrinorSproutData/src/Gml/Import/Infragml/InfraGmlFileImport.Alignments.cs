/*
 * Turns the alignment-related elements of a parsed LandInfra dataset into domain objects.
 * CreateAlignments walks the dataset's feature items and passes each alignment element to
 * CreateAlignment. AddRoadComponents attaches centerlines, cross sections, string lines, road
 * elements and alignments to a road, and records each alignment's road in the shared
 * alignmentToRoad map. Helpers pick a feature id, build cross-section component templates from
 * point lists, and send horizontal segment geometry to the matching curve builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Gml.Base.Infragml;
using Alrinor.Sprout.Data.Gml.V321;
using Alrinor.Sprout.Data.InfraGml.V100;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Properties;

#pragma warning disable CA1031

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
  internal sealed partial class InfraGmlFileImport : InfraGmlFile
  {
    #region Extracted

    /// <summary>
    /// Tries three sources in order: the name's value, then the value of the alignment ID read
    /// through GetValue, then the localized alignment label. The label is used when neither of the
    /// first two gives a non-blank id.
    /// </summary>
    private static string GetFeatureId(object alignmentType)
    {
      string id = null;
      if (alignmentType is AlignmentTypeName)
      {
        id = (string)((AlignmentTypeName)alignmentType).Value;
      }

      if (string.IsNullOrEmpty(id))
      {
        var idType = (alignmentType as AlignmentTypeAlignmentID)?.ID;
        id = GetValue(idType);
      }

      if (string.IsNullOrWhiteSpace(id))
      {
        id = Resources.EntityLabel_Alignment;
      }

      return id;
    }

    private void
      AddRoadComponents(IRoad road, IReadOnlyCollection<IAlignment> newAlignments, IReadOnlyCollection<IAlignment> newCenterlines, ICollection<ICrossSection> newCrossSections, IReadOnlyCollection<IAlignment> newStringLines, IReadOnlyCollection<IRoadElement> newRoadElements)
    {
      // Centerline.
      if (newCenterlines != null && newCenterlines.Count == 1)
      {
        // The centerline is set only when there is exactly one candidate. With zero or several
        // candidates it stays unset here and may be filled from the collected alignments at the
        // end of this method.
        road.Centerline = newCenterlines.FirstOrDefault();
      }

      // CrossSections
      if (newCrossSections != null && newCrossSections.Count > 0)
      {
        // Cross sections are appended in order of DistanceAlong, so inputs at 30, 10 and 20 are
        // added as 10, 20, 30.
        road.CrossSections.AddRange(newCrossSections.OrderBy(x => x.DistanceAlong));
      }

      // StringLines.
      if (newStringLines != null && newStringLines.Count > 0)
      {
        road.StringLines.AddRange(newStringLines);
      }

      IdentitySet<IRoadElement> newRoadElementsSet;
      if (newRoadElements != null && newRoadElements.Count > 0)
      {
        // The identity set drops repeated references and then removes elements the road already
        // holds, so no element is added twice.
        newRoadElementsSet = new IdentitySet<IRoadElement>(newRoadElements);
        newRoadElementsSet.RemoveRange(road.RoadElements);
        road.RoadElements.AddRange(newRoadElementsSet);
      }

      // Road elements used by any cross-section component are also collected, including components
      // that were on the road before this call. This makes every component's element end up in
      // RoadElements.
      newRoadElementsSet = new IdentitySet<IRoadElement>(road.CrossSections.SelectMany(x => x.Components).Select(x => x.RoadElement));

      newRoadElementsSet.RemoveRange(road.RoadElements);

      if (newRoadElementsSet.Count > 0)
      {
        road.RoadElements.AddRange(newRoadElementsSet);
      }

      // Alignments.
      var alignments = new IdentitySet<IAlignment>();

      if (newAlignments != null && newAlignments.Count > 0)
      {
        alignments.AddRange(newAlignments);
      }

      // Alignments that locate any road element are added as well, and the identity set keeps each
      // alignment only once.
      alignments.AddRange(road.RoadElements.Select(x => x.LocatedBy).WhereNotNull());

      foreach (var alignment in alignments)
      {
        road.Alignments.Add(alignment);
        // AddOrUpdate means that a later road claiming the same alignment replaces the earlier
        // entry.
        alignmentToRoad.AddOrUpdate(alignment, road);
      }

      // Fallback: a road with no centerline and exactly one collected alignment uses that
      // alignment as its centerline.
      if (road.Centerline == null && alignments.Count == 1)
      {
        road.Centerline = alignments.FirstOrDefault();
      }
    }

    private void CreateAlignments()
    {
      foreach (var alignmentType in landInfraDatasetType.Items.OfType<FeaturePropertyType1>().Select(item => item.Item as AlignmentType).WhereNotNull())
      {
        CreateAlignment(alignmentType);
      }
    }

    private ICrossSectionComponentTemplate CreateCrossSectionComponentTemplate(CrossSectionComponentType crossSectionComponentType)
    {
      if (crossSectionComponentType == null)
      {
        return null;
      }
      // Returns null when the component has no id, no points, or no points that convert.
      var id = crossSectionComponentType.crossSectionComponentID?.ID?.identifier;

      if (string.IsNullOrEmpty(id))
      {
        return null;
      }

      if (crossSectionComponentType.point == null || crossSectionComponentType.point.Length == 0)
      {
        return null;
      }

      var points = new List<ICrossSectionConstructionPoint>();

      foreach (var crossSectionPointType in crossSectionComponentType.point.Select(crossSectionComponentTypePoint => crossSectionComponentTypePoint.CrossSectionPointType))
      {
        points.AddIfNotNull(CreateCrossSectionConstructionPoint(crossSectionPointType));
      }

      if (points.Count == 0)
      {
        return null;
      }

      var template = new CrossSectionComponentTemplate();
      template.Name = id;
      template.VerticalOrigin = 0.0;

      // Close the cross-sections if they're closed in Model Studio terms.
      if (crossSectionComponentType.IsClosed() && points.Count > 2
                                               && !Vector2D.AlmostEqual(points.First().Position, points.Last().Position, 0.001))
      {
        points.Add(points[0]);
      }

      template.Points.AddRange(points);

      return template;
    }

    private ICurve CreateCurve(Alignment2DHorSegmentTypeGeometry alignment2DHorSegmentTypeGeometry, Converter converter)
    {
      if (alignment2DHorSegmentTypeGeometry == null)
      {
        return null;
      }

      // Line strings and clothoids go to the GML 3.2.1 importer, while transition curves and
      // circular arcs use this class's overloads. Any other item type yields null.
      if (alignment2DHorSegmentTypeGeometry.Item is LineStringSegmentType lineSegment)
      {
        return ((Gml321Import)gmlImport).CreateCurve(lineSegment, converter);
      }

      if (alignment2DHorSegmentTypeGeometry.Item is TransitionCurveType sprialCurve)
      {
        return CreateCurve(sprialCurve, converter);
      }

      if (alignment2DHorSegmentTypeGeometry.Item is ClothoidType clothoid)
      {
        return ((Gml321Import)gmlImport).CreateCurve(clothoid, converter);
      }

      if (!(alignment2DHorSegmentTypeGeometry.Item is Alignment2DHorSegmentTypeGeometryCircularArcSegment circularArc))
      {
        return null;
      }

      return CreateCurve(circularArc, converter);
    }
    #endregion
  }
}
