/*
 * Turns the features of an InfraGML land infrastructure dataset into the importer's point, line,
 * area and surface collections. CreateFeatures walks each feature's spatial representations and
 * sends each geometry, by its GML type, to the GML 3.2.1 importer, then wraps the result with
 * CreateTechnicalPoint, CreateLine, CreateArea or CreateSurface. CreateLandFeatures does the same
 * for land surfaces that carry a TIN. Converters are looked up by spatial reference name, and
 * point names go through the shared abstractPoints dictionary, so repeated names share one
 * AbstractPoint. PutAreas writes the collected areas to a catalog unit.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using Area = Alrinor.Sprout.Dom.Features.Area;
using IBoundary = Alrinor.Sprout.Dom.Features.IBoundary;
using Line = Alrinor.Sprout.Dom.Features.Line;

namespace Alrinor.Sprout.Data.Gml.Import.Infragml
{
  #region Using Directives

  using Base.Infragml;
  using Infragml = Alrinor.Sprout.Data.InfraGml.V100;
  using Extensions;
  using Gml.V321;
  using Gml.V330;
  using Math;
  using Model;

  #endregion

  #region Class InfraGmlFileImport

  internal sealed partial class InfraGmlFileImport : InfraGmlFile
  {
    #region Private methods

    private void CreateFeatures()
    {
      // Keeps only feature properties whose Item is a FeatureType; other items cast to null and
      // are dropped by WhereNotNull.
      var landInfraFeatures = ((Infragml.LandInfraDatasetType) landInfraDatasetType).Items.OfType<Infragml.FeaturePropertyType1>()
        .Select(p => p.Item as Infragml.FeatureType).WhereNotNull();

      foreach (var landInfraFeature in landInfraFeatures)
      {
        var spatialRepresentations = landInfraFeature.spatialRepresentation?.Select(r => r.SpatialRepresentation?.geometry?.AbstractGeometry).WhereNotNull();
        // Skips features that have no spatialRepresentation list; an empty list simply gives no
        // iterations.
        if (spatialRepresentations == null)
        {
          continue;
        }

        var name = landInfraFeature.identifier.Value;
        var surveyMark = landInfraFeature as Infragml.SurveyMarkType;

        // Survey marks use their identification instead of the generic identifier when it is
        // non-empty.
        if (!string.IsNullOrEmpty(surveyMark?.identification))
        {
          name = surveyMark.identification;
        }

        foreach (var spatialRepresentation in spatialRepresentations)
        {
          var converter = GetOrCreateConverter(spatialRepresentation.srsName);

          // The fallback is written into the outer variable, so it carries over to later
          // representations of the same feature: with an empty identifier and geometries "g1" then
          // "g2", both are named "g1".
          if (string.IsNullOrEmpty(name))
          {
            name = spatialRepresentation.id;
          }

          // Points and multipoints leave the loop body early. The checks below are separate ifs,
          // not an else chain, so each matching type adds its own result.
          if (spatialRepresentation is PointType pointType)
          {
            var position = ((Gml321Import) gmlImport).CreatePosition(pointType, converter);
            if (position != null)
            {
              // The point gets role Unknown and DateTime.MinValue; no role or timestamp is read
              // from the feature.
              technicalPoints.AddIfNotNull(CreateTechnicalPoint(name, position, PointRole.Unknown, DateTime.MinValue));
            }

            continue;
          }

          if (spatialRepresentation is MultiPointType multiPointType)
          {
            var positions = ((Gml321Import) gmlImport).CreatePositions(multiPointType, converter);

            // Each multipoint position becomes its own technical point under the same name, so all
            // of them share one AbstractPoint.
            positions?.ForEach(p => technicalPoints.AddIfNotNull(CreateTechnicalPoint(name, p, PointRole.Unknown, DateTime.MinValue)));

            continue;
          }

          if (spatialRepresentation is PolygonType polygonType)
          {
            var polygon = ((Gml321Import)gmlImport).CreatePolygon(polygonType, converter);
            areas.AddIfNotNull(CreateArea(name, polygon));
          }

          if (spatialRepresentation is AbstractCurveType curve)
          {
            lines.AddIfNotNull(CreateLine(name, ((Gml321Import) gmlImport).CreateCurve(curve, converter)));
          }

          if (spatialRepresentation is MultiCurveType multiCurve)
          {
            lines.AddIfNotNull(CreateLine(name, ((Gml321Import) gmlImport).CreateCurve(multiCurve, converter)));
          }

          if (spatialRepresentation is SurfaceType surfaceType)
          {
            // If the mesh is null, CreateSurface returns null, and the boundaries, breaklines and
            // contours built for it are dropped too.
            surfaces.AddIfNotNull(CreateSurface(name, ((Gml321Import) gmlImport).CreateMesh(surfaceType, converter),
              ((Gml321Import) gmlImport).CreateBoundaries(surfaceType, converter), ((Gml321Import) gmlImport).CreateBreakLines(surfaceType, converter),
              ((Gml321Import) gmlImport).CreateContours(surfaceType, converter)));
          }

          if (spatialRepresentation is Infragml.PolyfaceMeshType polyMesh)
          {
            // Polyface meshes go through this class's own CreateMesh and have no boundaries,
            // breaklines or contours.
            surfaces.AddIfNotNull(CreateSurface(name, CreateMesh(polyMesh, converter)));
          }
        }
      }
    }

    private void CreateLandFeatures()
    {
      var landInfraFeatures = ((Infragml.LandInfraDatasetType) landInfraDatasetType).Items.OfType<Infragml.FeaturePropertyType1>()
        .Select(p => p.Item as Infragml.LandSurfaceType).WhereNotNull();

      foreach (var landInfraFeature in landInfraFeatures)
      {
        var triangleMeshes = landInfraFeature.surfaceRepresentation?.TIN;

        if (triangleMeshes == null)
        {
          continue;
        }

        // The id falls back from identifier, to landSurfaceID, to a fresh GUID, so every land
        // surface gets a non-empty feature id.
        var id = landInfraFeature.identifier.Value;

        if (string.IsNullOrEmpty(id))
        {
          id = landInfraFeature.landSurfaceID?.ID.identifier;
        }

        if (string.IsNullOrEmpty(id))
        {
          id = Guid.NewGuid().ToString();
        }

        var converter = GetOrCreateConverter(triangleMeshes.srsName);

        // The TIN is cast to SurfaceType for the boundary and breakline overloads, while the mesh
        // and contour calls take it as it is.
        surfaces.AddIfNotNull(CreateSurface(id, ((Gml321Import) gmlImport).CreateMesh(triangleMeshes, converter),
          ((Gml321Import) gmlImport).CreateBoundaries((SurfaceType) triangleMeshes, converter), ((Gml321Import) gmlImport).CreateBreakLines((SurfaceType) triangleMeshes, converter),
          ((Gml321Import) gmlImport).CreateContours(triangleMeshes, converter)));
      }
    }

    /// <summary>
    /// A null shape gives null, which AddIfNotNull skips. The CRS is the importer's native system,
    /// not the geometry's srsName.
    /// </summary>
    private Line CreateLine(string featureId, IShape shape)
    {
      if (shape == null)
      {
        return null;
      }
      var line = new Line();
      line.FeatureId = featureId;
      line.Shape = shape;
      line.CRS = ((GmlImport) gmlImport).NativeCoordinateReferenceSystem;

      return line;
    }

    /// <summary>
    /// The optional lists are appended only when they are given; a null shape drops the whole
    /// surface.
    /// </summary>
    private Surface CreateSurface(string featureId, IShape shape, IList<IBoundary> boundaries = null, IList<IBreakline> breaklines = null,
                                  IList<IContour> contours = null)
    {
      if (shape == null)
      {
        return null;
      }
      var surface = new Surface
      {
        FeatureId = featureId,
        Shape = shape,
        CRS = ((GmlImport) gmlImport).NativeCoordinateReferenceSystem
      };

      if (boundaries != null)
      {
        surface.Boundaries.AddRange(boundaries);
      }

      if (breaklines != null)
      {
        surface.Breaklines.AddRange(breaklines);
      }

      if (contours != null)
      {
        surface.Contours.AddRange(contours);
      }

      return surface;
    }

    /// <summary>
    /// Returns null when there is no position. An empty pointId gives a point whose AbstractPoint
    /// is null.
    /// </summary>
    private TechnicalPoint CreateTechnicalPoint(string pointId, IPosition position, PointRole pointRole, DateTime dateTime)
    {
      if (position == null)
      {
        return null;
      }

      var technicalPoint = new TechnicalPoint { AbstractPoint = GetOrCreateAbstractPoint(pointId) };

      technicalPoint.PointRole = pointRole;
      technicalPoint.DateTime = dateTime;
      technicalPoint.Position = position;

      return technicalPoint;
    }

    /// <summary>
    /// The first request for a name creates an AbstractPoint and caches it under its PointId; later
    /// requests return that same instance. Null or empty ids are not cached and give null.
    /// </summary>
    private AbstractPoint GetOrCreateAbstractPoint(string pointId)
    {
      AbstractPoint result = null;

      if (string.IsNullOrEmpty(pointId))
      {
        return result;
      }

      if (abstractPoints.TryGetValue(pointId, out result))
      {
        return result;
      }

      result = new AbstractPoint(pointId);

      abstractPoints.Add(result.PointId, result);

      return result;
    }

    private void PutAreas(ICatalogOperationUnit unit)
    {
      // Each area collected by CreateFeatures is written to the unit with the current dataSource.
      areas.ForEach(a => Base.Extensions.Put(unit, dataSource, a));
    }
    #endregion
  }

  #endregion
}
