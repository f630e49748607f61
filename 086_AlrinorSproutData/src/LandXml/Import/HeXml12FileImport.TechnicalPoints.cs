using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math.Units;
using GeodeticDatumKind = Alrinor.Sprout.Data.LandXml.HeXml.V12.GeodeticDatumKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml12FileImport : LandXml12FileImport
  {
    private void ProcessPosition(IPosition position, GeodeticCoordinateType hexagonPosition)
    {
      ICoordinateReferenceSystem crs = position.CRS;
      if (crs != null)
      {
#if OTHER_DOMAIN_VERSION
        crs.CoordinateSystemKind = CoordinateSystemKind.Geodetic;
#endif
        if (hexagonPosition.HasEllipsoidalHeight)
          crs.HeightKind = HeightKind.Ellipsoidal;
        else if (hexagonPosition.HasOrthometricHeight)
          crs.HeightKind = HeightKind.Orthometric;
      }
      // Latitude maps to Y and longitude to X, so Y/X order matches northing/easting in the grid
      // overload.
      if (hexagonPosition.HasLatitude)
        position.Y = hexagonPosition.lat.ToAngle(LatLongAngularUnit);
      if (hexagonPosition.HasLongitude)
        position.X = hexagonPosition.@long.ToAngle(LatLongAngularUnit);
      // Ellipsoidal height goes to Z and orthometric height goes to Height, so only one of the two
      // is ever stored; an ellipsoidal value wins when both exist.
      if (hexagonPosition.HasEllipsoidalHeight)
      {
        position.Z = hexagonPosition.hghtE.ToDistance(HeightUnit);
      }
      else
      {
        // With neither height present the position keeps only the horizontal values set above.
        if (!hexagonPosition.HasOrthometricHeight)
          return;
#if OTHER_DOMAIN_VERSION
        position.Height = hexagonPosition.hghtO.ToDistance(HeightUnit);
#endif
      }
    }

    private void ProcessPosition(
      IPosition position,
      GridCoordinateType hexagonPosition,
      CoordSysKind coordSysKind)
    {
      ICoordinateReferenceSystem crs = position.CRS;
      if (crs != null)
      {
        // A vertical source system becomes Local and any other grid becomes Projected; either way
        // the datum is Local.
#if OTHER_DOMAIN_VERSION
        crs.CoordinateSystemKind = coordSysKind == CoordSysKind.Vertical ? CoordinateSystemKind.Local : CoordinateSystemKind.Projected;
#endif
        crs.GeodeticDatum = Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
        // Grid input prefers orthometric height when both are present, the reverse of the geodetic
        // overload, which prefers ellipsoidal.
        if (hexagonPosition.HasOrthometricHeight)
          crs.HeightKind = HeightKind.Orthometric;
        else if (hexagonPosition.HasEllipsoidalHeight)
          crs.HeightKind = HeightKind.Ellipsoidal;
      }
      if (hexagonPosition.HasNorthing)
        position.Y = hexagonPosition.n.ToDistance(LinearUnit);
      if (hexagonPosition.HasEasting)
        position.X = hexagonPosition.e.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION
      if (hexagonPosition.HasOrthometricHeight)
        position.Height = hexagonPosition.hghtO.ToDistance(HeightUnit);
      else if (hexagonPosition.HasEllipsoidalHeight)
        position.Height = hexagonPosition.hghtE.ToDistance(HeightUnit);
#endif
      if (coordSysKind != CoordSysKind.Vertical)
        return;
      // Vertical grid data is only 2D with extra heights: the horizontal flag needs both easting
      // and northing, and the height flag needs either height.
#if OTHER_DOMAIN_VERSION
      TechnicalPoints.Position2DWithSupplementalHeights(position, hexagonPosition.eSpecified && hexagonPosition.HasNorthing, hexagonPosition.hghthOSpecified || hexagonPosition.HasEllipsoidalHeight);
#endif
    }

    private void ProcessTechnicalPoint(
      ITechnicalPoint technicalPoint,
      HexagonLandXMLPoint hexagonPoint)
    {
      PointRole pointRole;
      if (hexagonPoint.subclassSpecified)
        pointRole = ToPointRole(hexagonPoint.@class, hexagonPoint.subclass);
      else
        pointRole = ToPointRole(hexagonPoint.@class);
      // PointRole.None leaves the point's existing role unchanged instead of clearing it.
      if (pointRole != PointRole.None)
        technicalPoint.PointRole = pointRole;
      if (hexagonPoint.Coordinates != null)
      {
        CoordinateTypeCoordinates coordinates = hexagonPoint.Coordinates;
        Position position = technicalPoint.Position as Position;
        if (position != null)
        {
          position.CRS = CreateCoordinateReferenceSystem(coordinates);
          GeodeticDatumKind geodeticDatumKind = hexagonPoint.Coordinates.originalGeodeticDatumKind;
          // Only WGS84 and Local datums are read; for any other datum the position keeps the new
          // CRS but no coordinates.
          if (geodeticDatumKind == GeodeticDatumKind.WGS84)
          {
            CoordSysKind coordSysKind = hexagonPoint.Coordinates.coordSys;
            // WGS84 data is read only as Cartesian or Ellipsoidal, so Grid or Vertical systems
            // under WGS84 set no coordinates.
            if (coordSysKind == CoordSysKind.Cartesian)
              this.ProcessPosition(position, coordinates.WGS84.Cartesian);
            else if (coordSysKind == CoordSysKind.Ellipsoidal)
              this.ProcessPosition(position, coordinates.WGS84.Geodetic);
          }
          else if (geodeticDatumKind == GeodeticDatumKind.Local)
          {
            switch (hexagonPoint.Coordinates.coordSys)
            {
              case CoordSysKind.Cartesian:
                this.ProcessPosition(position, coordinates.Local.Cartesian);
                break;
              case CoordSysKind.Ellipsoidal:
                this.ProcessPosition(position, coordinates.Local.Geodetic);
                break;
              case CoordSysKind.Grid:
                // Both Grid and Vertical read the Local grid block; the source coordinate system
                // kind then decides whether the CRS is Local or Projected.
                this.ProcessPosition(position, coordinates.Local.Grid, hexagonPoint.Coordinates.originalCoordSysKind);
                break;
              case CoordSysKind.Vertical:
                this.ProcessPosition(position, coordinates.Local.Grid, hexagonPoint.Coordinates.originalCoordSysKind);
                break;
            }
          }
          // The subclass runs after the coordinates are set, so components it excludes are removed
          // even when the file supplies them.
          if (hexagonPoint.subclassSpecified)
          {
            SubClassType subclass = hexagonPoint.subclass;
            if (subclass == SubClassType.heightOnly)
            {
#if OTHER_DOMAIN_VERSION
              if (LandXmlFileImport.HasHorizontalComponent(position))
              {
                // The excluded values are set to NaN as well as dropped from the component set, so
                // both checks agree the component is absent.
                position.Y = double.NaN;
                position.X = double.NaN;
#if OTHER_DOMAIN_VERSION
                position.DropComponents(DimensionKind.Horizontal);
#endif
              }
#endif
            }
            else if (subclass == SubClassType.positionOnly)
            {
#if OTHER_DOMAIN_VERSION
              if (LandXmlFileImport.HasHeightComponent(position))
              {
                position.Z = double.NaN;
#if OTHER_DOMAIN_VERSION
                position.DropComponents(DimensionKind.Height);
#endif
              }
#endif
            }
          }
        }
      }
      if (hexagonPoint.PointCode != null)
        this.ProcessPointCodes(technicalPoint, hexagonPoint.PointCode);
#if OTHER_DOMAIN_VERSION
      if (hexagonPoint.desc != null)
        technicalPoint.Description = hexagonPoint.desc;
#endif
      if (hexagonPoint.OnboardImages != null)
      {
        // Only the first onboard image is used to place the point; an empty list leaves it
        // unchanged.
        LandXml.V12.DocFileRef docFileRef = hexagonPoint.OnboardImages.FirstOrDefault();
        if (docFileRef != null)
        {
          Image orCreateImage = this.GetOrCreateImage(docFileRef);
#if OTHER_DOMAIN_VERSION
          if (orCreateImage != null)
            orCreateImage.DefaultPointFromImageLocation((TechnicalPoint) technicalPoint);
#endif
        }
      }
    }

    private void ProcessTechnicalPoints()
    {
      // A missing document or missing point array means nothing to import.
      LandXml.HeXml.V12.HexagonLandXMLPoint[] hexagonLandXmlPointArray = this.rawHexagonLandXml?.Point;
      if (hexagonLandXmlPointArray == null)
        return;
      for (int index = 0; index < hexagonLandXmlPointArray.Length; ++index)
      {
        LandXml.HeXml.V12.HexagonLandXMLPoint hexagonPoint = hexagonLandXmlPointArray[index];
        this.GetAndProcessTechnicalPoint(hexagonPoint);
      }
    }

    private bool TransformationSetEqualsTransformationSet(ITransformationSet transformationSet)
    {
      return string.Equals(transformationSet.Name, this.TransformationSet.Name);
    }

#if OTHER_DOMAIN_VERSION
    private IEnumerable<LandXmlFileImport.CurveInfo> CreateCurvesForParcels(
      LandXml.V12.CoordGeom c)
    {
#if OTHER_DOMAIN_VERSION
      return this.CreateCurves(c, CoordGeomKind.Parcel);
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    private IEnumerable<LandXmlFileImport.CurveInfo> CreateCurvesForFeatures(
      LandXml.V12.CoordGeom c)
    {
#if OTHER_DOMAIN_VERSION
      return this.CreateCurves(c, CoordGeomKind.PlanFeature);
#endif
    }
#endif
  }
}
