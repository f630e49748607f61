using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V10;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using LinearUnit = Alrinor.Sprout.Math.Units.LinearUnit;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class LandXml10FileImport : LandXmlFileImport
  {
#if OTHER_DOMAIN_VERSION
    private TechnicalPoint CreateTechnicalPoint(CgPoint cgPoint)
    {
      if (cgPoint == null)
        throw new ArgumentNullException(nameof(cgPoint));

      // The oID is preferred. When it is empty, the name from ToName is used, and the call throws
      // if both are empty.
#if OTHER_DOMAIN_VERSION
      string cgPointName = string.IsNullOrEmpty(cgPoint.oID) ? LandXmlFileExtensions.ToName(cgPoint) : cgPoint.oID;
#endif
#if OTHER_DOMAIN_VERSION
      if (string.IsNullOrEmpty(cgPointName))
        throw new ArgumentException($@"{nameof(cgPoint)} must contain an valid 'oID' attribute.", nameof(cgPoint));
#endif

#if OTHER_DOMAIN_VERSION
      var technicalPoint = this.CreateTechnicalPoint(cgPointName, CreatePosition(cgPoint), ToPointRole(cgPoint), ToDateTime(cgPoint));
#endif
#if OTHER_DOMAIN_VERSION
      technicalPoint.SetInfo(LandXmlFileExtensions.ToDictionary(cgPoint), this.DataSource);
#endif
#if OTHER_DOMAIN_VERSION
      return technicalPoint;
#endif
    }
#endif
    
    private void DetermineUnits()
    {
      // Only the first Units element counts. With none, the units keep their current values.
      Units raw = this.rawLandXml.Items.OfType<Units>().FirstOrDefault();

#if OTHER_DOMAIN_VERSION
      var imperial = raw?.Item as Imperial;
#endif
#if OTHER_DOMAIN_VERSION
      if (imperial != null)
        this.DetermineUnits(imperial);
#endif

#if OTHER_DOMAIN_VERSION
      var metric = raw?.Item as Metric;
#endif
#if OTHER_DOMAIN_VERSION
      if (metric != null)
        this.DetermineUnits(metric);
#endif
    }

    private void DetermineUnits(Imperial units)
    {
      LinearUnit = Distance.UnitFromString(units.linearUnit.ToString());
      AreaUnit = Area.UnitFromString(units.areaUnit.ToString());
      VolumeUnit = Alrinor.Sprout.Math.Units.Volume.UnitFromString(units.volumeUnit.ToString());
      AngularUnit = Angle.UnitFromString(units.angularUnit.ToString());
      // When a unit is not specified it falls back to the related unit: direction to angular,
      // height to linear, and so on. Elevation always follows height.
      DirectionUnit = DirectionUnitSpecified ? Angle.UnitFromString(units.directionUnit.ToString()) : AngularUnit;
      LatLongAngularUnit = AngularUnit;
      HeightUnit = units.heightUnitSpecified ? Distance.UnitFromString(units.heightUnit.ToString()) : LinearUnit;
      ElevationUnit = HeightUnit;
      DiameterUnit = units.diameterUnitSpecified ? Distance.UnitFromString(units.diameterUnit.ToString()) : LinearUnit;
      WidthUnit = units.widthUnitSpecified ? Distance.UnitFromString(units.widthUnit.ToString()) : LinearUnit;

      var temperatureUnit = units.temperatureUnit;
      TemperatureUnit = Temperature.UnitFromString(temperatureUnit.ToString());
      var pressureUnit = units.pressureUnit;
      PressureUnit = Pressure.UnitFromString(pressureUnit.ToString());
    }

    private void DetermineUnits(Metric units)
    {
      LinearUnit = Distance.UnitFromString(units.linearUnit.ToString());
      AreaUnit = Area.UnitFromString(units.areaUnit.ToString());
      VolumeUnit = Alrinor.Sprout.Math.Units.Volume.UnitFromString(units.volumeUnit.ToString());
      AngularUnit = Angle.UnitFromString(units.angularUnit.ToString());
      DirectionUnit = DirectionUnitSpecified ? Angle.UnitFromString(units.directionUnit.ToString()) : AngularUnit;
      LatLongAngularUnit = AngularUnit;
      HeightUnit = units.heightUnitSpecified ? Distance.UnitFromString(units.heightUnit.ToString()) : LinearUnit;
      ElevationUnit = HeightUnit;
      DiameterUnit = units.diameterUnitSpecified ? Distance.UnitFromString(units.diameterUnit.ToString()) : LinearUnit;
      WidthUnit = units.widthUnitSpecified ? Distance.UnitFromString(units.widthUnit.ToString()) : LinearUnit;

      TemperatureUnit = Temperature.UnitFromString(units.temperatureUnit.ToString());
      var pressureUnit = units.pressureUnit;
      PressureUnit = Pressure.UnitFromString(pressureUnit.ToString());
    }
    
    /// <summary>
    /// Walks nested CgPoints groups depth first and adds each group before its children, so the
    /// list holds every level in document order.
    /// </summary>
    private void GetCgPoints(CgPoints cgPoint, IList<CgPoints> cgPoints)
    {
      if (cgPoint.CgPoints1 == null)
        return;

      foreach (var cgp in cgPoint.CgPoints1)
      {
        cgPoints.Add(cgp);

        if (cgp.CgPoints1 != null)
          GetCgPoints(cgp, cgPoints);
      }
    }

#if OTHER_DOMAIN_VERSION
    private TechnicalPoint GetOrCreateMeasuredTechnicalPoint(PointType pointType)
    {
#if OTHER_DOMAIN_VERSION
      var measuredPoint = this.GetOrCreateTechnicalPoint(pointType);
#endif
#if OTHER_DOMAIN_VERSION
      if (measuredPoint == null)
        return null;
#endif

#if OTHER_DOMAIN_VERSION
      var crs = measuredPoint.CRS();
#endif
#if OTHER_DOMAIN_VERSION
      var position = measuredPoint.Position;
#endif

      if (crs != null)
      {
        // A point with an undefined CRS and no full XYZ position is treated as local and
        // arbitrary. A local CRS without a coordinate system is also made arbitrary.
        if (crs.IsUndefined() && !position.HasXYZ())
        {
          crs.CoordinateSystem = CoordinateSystemKind.Arbitrary;
#if OTHER_DOMAIN_VERSION
          crs.DatumKind = GeodeticDatumKind.Local;
#endif
        }
        else if (crs.IsLocal() && crs.CoordinateSystem == CoordinateSystemKind.Undefined)
        {
          crs.CoordinateSystem = CoordinateSystemKind.Arbitrary;
        }
      }
      
      // Without an explicit role, a point that refers to another point takes that point's role.
      // Otherwise it gets the default role.
#if OTHER_DOMAIN_VERSION
      if (!pointType.roleSpecified)
        measuredPoint.PointRole = !string.IsNullOrEmpty(pointType.pntRef) && TechnicalPoints.TryGetValue(pointType.pntRef, out var definingPoint) ? definingPoint.PointRole : default;
#endif
      
#if OTHER_DOMAIN_VERSION
      return measuredPoint;
#endif
    }
#endif

    private IPoint3 GetOrCreatePoint3(PointType pointType)
    {
      switch (pointType)
      {
        case null:
          throw new ArgumentNullException(nameof(pointType));
        default:
        {
          // An existing technical point with the same uid is returned first. Only when none is
          // found is a bare position made from the coordinates.
#if OTHER_DOMAIN_VERSION
          var technicalPoint = this.GetTechnicalPoint(LandXmlFileExtensions.ToUidString(pointType));
#endif
#if OTHER_DOMAIN_VERSION
          if (technicalPoint != null)
            return technicalPoint;
#endif

          return CreatePosition(pointType);
        }
      }
    }

#if OTHER_DOMAIN_VERSION
    private TechnicalPoint GetOrCreateTechnicalPoint(PointType pointType)
    {
      if (pointType == null)
        return null;

#if OTHER_DOMAIN_VERSION
      return this.GetOrCreateTechnicalPoint(LandXmlFileExtensions.ToUidString(pointType), LandXmlFileExtensions.ToName(pointType), this.CreatePosition(pointType), ToDateTime(pointType), ToDictionary(pointType));
#endif
    }
#endif

#if OTHER_DOMAIN_VERSION
    private bool TryGetTransitionCurveComponents(Spiral spiral,
                                                 out IPoint3 startPoint,
                                                 out IPoint3 endPoint,
                                                 out double length,
                                                 out double radiusIn,
                                                 out double radiusOut,
                                                 out Vector3D normal)
    {
      // The out values are set to NaN first, so a caller that ignores the false result gets NaN
      // rather than stale numbers.
      length = double.NaN;
      radiusIn = double.NaN;
      radiusOut = double.NaN;
      normal = default;

#if OTHER_DOMAIN_VERSION
      startPoint = spiral.Start != null ? this.GetOrCreatePoint3(spiral.Start) : null;
#endif
#if OTHER_DOMAIN_VERSION
      var center = spiral.Center != null ? this.GetOrCreatePoint3(spiral.Center) : null;
#endif
#if OTHER_DOMAIN_VERSION
      endPoint   = spiral.End != null ? this.GetOrCreatePoint3(spiral.End) : null;
#endif

      // The centre is needed for the normal, so a missing start, centre or end point makes the
      // spiral unusable.
      if (startPoint == null)
        return false;

      if (center == null)
        return false;

      if (endPoint == null)
        return false;

#if OTHER_DOMAIN_VERSION
      length = spiral.Length.ToDistance(base.LinearUnit);
#endif
      // Infinite radii pass through unconverted, because unit conversion is only applied to finite
      // values.
      radiusIn = double.IsInfinity(spiral.radiusStart) ? spiral.radiusStart : spiral.radiusStart.ToDistance(this.LinearUnit);
      // A start radius of zero is read as a straight end and becomes positive infinity, so the
      // radius is never zero when the spiral is built.
      if (radiusIn == 0)
        radiusIn = double.PositiveInfinity;

      radiusOut = double.IsInfinity(spiral.radiusEnd) ? spiral.radiusEnd : spiral.radiusEnd.ToDistance(this.LinearUnit);
      if (radiusOut == 0)
        radiusOut = double.PositiveInfinity;

      // The cross product of the two unit vectors from the centre to the start and to the end
      // gives the turning normal. Without the ccw branch below, the normal and radii are taken as
      // clockwise turning.
#if OTHER_DOMAIN_VERSION
      normal = Vector.CrossProduct(Vector.xNormalize(Point3.VectorFromPoints(center, startPoint), 0), Vector.xNormalize(Point3.VectorFromPoints(center, endPoint), 0));
#endif
      // For counter-clockwise spirals the normal is flipped and finite positive radii are negated,
      // so the radius sign carries the turning direction.
      if (spiral.rot == clockwise.ccw)
      {
        normal = -normal;

        if (!double.IsInfinity(radiusIn) && radiusIn > 0)
          radiusIn = -radiusIn;

        if (!double.IsInfinity(radiusOut) && radiusOut > 0)
          radiusOut = -radiusOut;
      }

      return true;
    }
#endif

#if OTHER_DOMAIN_VERSION
    /// <summary>
    /// Only surveys without a feature dictionary location contribute free codes. Features that give
    /// no code are skipped.
    /// </summary>
    private void CreateFreeCodes() => this.rawLandXml.Items.OfType<Survey>()
                                                       .Where(survey => survey.FeatureDictionaryLocation == null && survey.Feature != null)
                                                       .SelectMany(survey => survey.Feature)
                                                       .Each(feature =>
    {
      FreeCode freeCode = Alrinor.Sprout.Data.LandXml.Conversion.CreateFreeCode(this.DataSource, LandXmlFileExtensions.ToDictionary(feature));

      if (freeCode == null)
        return;

      // A created code whose Id does not parse stops the whole import instead of being skipped.
      if (!FreeCode.TryParse(freeCode.Id, out _))
        throw new InvalidDataException("Invalid data");

      this.FreeCodes.Add(freeCode);
    });
#endif
  }
}
