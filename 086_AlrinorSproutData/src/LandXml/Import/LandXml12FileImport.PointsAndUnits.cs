using static Alrinor.Sprout.Math.Units.UnitExtensions;
namespace Alrinor.Sprout.Data.LandXml.Import {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Geometry.Contracts;
    using Geometry.Shapes;
    using Model;
    using V12;

    internal partial class LandXml12FileImport: LandXmlFileImport {
        protected void CreatePoints() {
            CreatePoints(RawLandXml.Items.OfType<CgPoints>());
            // Points inside survey elements are imported after the top-level groups, and surveys
            // with no items are skipped.
            foreach (var survey in RawLandXml.Items.OfType<Survey>().Where(s => s.Items != null))
                CreatePoints(survey.Items.OfType<CgPoints>());
        }

        /// <summary>
        /// Without a Units element no unit is set here. When the element holds neither Metric nor
        /// Imperial, nothing is set either.
        /// </summary>
        protected void DetermineUnits() {
            var units = RawLandXml.Items.OfType<Units>().FirstOrDefault();
            if (units == null)
                return;
            var metric = units.Item as Metric;
            if (metric != null) {
                DetermineUnits(metric);
                return;
            }
            var imperial = units.Item as Imperial;
            if (imperial != null)
                DetermineUnits(imperial);
        }

        /// <summary>
        /// Boundary types with no listed case become Unknown.
        /// </summary>
        private static BoundaryKind ToBoundaryKind(surfBndType bndType) {
            switch (bndType) {
                case surfBndType.outer:
                    return BoundaryKind.Regular;
                case surfBndType.@void:
                    return BoundaryKind.Hole;
                case surfBndType.island:
                    return BoundaryKind.Island;
                default:
                    return BoundaryKind.Unknown;
            }
        }

        private static DateTime ToDateTime(object pointType) {
            var point = (LandXml.V12.PointType)pointType;
            if (point.timeStampSpecified)
                return DateTime.SpecifyKind(point.timeStamp, DateTimeKind.Local);
            if (point.determinedTimeStampSpecified)
                return DateTime.SpecifyKind(point.determinedTimeStamp, DateTimeKind.Local);
            // With no timestamp at all, the result is tick zero, marked Local like the other
            // results.
            return new DateTime(0L, DateTimeKind.Local);
        }

        /// <summary>
        /// Anything that is not a PointType maps to Unknown. Roles with no listed case map to
        /// Construction, while control points map to Unknown.
        /// </summary>
        private static Dom.PointRole ToPointRole(object pointType) {
            if (pointType is not LandXml.V12.PointType p)
                return Dom.PointRole.Unknown;
            return p.role switch {
                surveyRoleType.measured => Dom.PointRole.Measured,
                surveyRoleType.tostakeout or surveyRoleType.stakedout or surveyRoleType.assistancepoint => Dom.PointRole.Construction,
                surveyRoleType.calculated => Dom.PointRole.Theoretical,
                surveyRoleType.userenteredpoint => Dom.PointRole.Editing,
                surveyRoleType.controlpoint => Dom.PointRole.Unknown,
                _ => Dom.PointRole.Construction,
            };
        }

        private Alrinor.Sprout.Geometry.Shapes.Point3 CreatePoint3(Alrinor.Sprout.Data.LandXml.V12.PointType pointType) {
            if (pointType == null)
                throw new System.ArgumentNullException(nameof(pointType));
            return ParsePointTypeCoords(pointType.Text);
        }

        private void CreatePoints(System.Collections.Generic.IEnumerable<Alrinor.Sprout.Data.LandXml.V12.CgPoints> cgPoints) {
            if (cgPoints == null)
                throw new System.ArgumentNullException(nameof(cgPoints));
            // After flattening, allCgPoints holds every top-level group followed by all nested
            // descendants, so a nested group is processed exactly once even when several levels
            // deep.
            var allCgPoints = cgPoints.ToList();
            // GetCgPoints appends nested groups to allCgPoints while walking it, so the loop runs
            // over a snapshot copy; iterating the live list would throw once an item is added.
            foreach (var cgPoint in allCgPoints.ToList())
                this.GetCgPoints(cgPoint, allCgPoints);

            foreach (var pointsRecord in allCgPoints.Where(r => r.CgPoint != null)) {
                Dom.TechnicalPoint techPoint = null;
                foreach (var cgPointRecord in pointsRecord.CgPoint.Where(p => p != null))
                    TechnicalPoints.AddChecked(cgPointRecord.name, techPoint = this.CreateTechnicalPoint(cgPointRecord));
                var processed = false;
                // Features are tied to a point only when the group has a single point, since a
                // feature on a multi-point group cannot be assigned to one of them.
                if (pointsRecord.Feature != null && pointsRecord.CgPoint.Length == 1 && techPoint != null) {
                    processed = ProcessPointCodes(techPoint, pointsRecord.Feature.FirstOrDefault(f => f.name == "PointCodes").ToDictionary());
                    ProcessAnnotations(techPoint, pointsRecord.Feature.FirstOrDefault(f => f.name == "Annotations").ToDictionary());
                }
                // Falls back to the per-point code attributes when no feature was applied or
                // ProcessPointCodes reported nothing handled.
                if (!processed)
                    ProcessPointCodes(pointsRecord.CgPoint.Where(p => p.code != null).Select(p => p as Dom.Coding.ICode));
            }
        }

        private Alrinor.Sprout.Dom.Position CreatePosition(Alrinor.Sprout.Data.LandXml.V12.PointType pointType) {
            Alrinor.Sprout.Dom.Position position = null;
            // Geographic coordinates win over the text coordinates whenever both latitude and
            // longitude are given.
            if (pointType.latitudeSpecified && pointType.longitudeSpecified) {
                position = new Dom.Position();
#if OTHER_DOMAIN_VERSION
                position.Latitude = pointType.latitudeSpecified ? pointType.latitude.ToLatitude(LatLongAngularUnit) : Double.NaN;
#endif
#if OTHER_DOMAIN_VERSION
                position.Longitude = pointType.longitudeSpecified ? pointType.longitude.ToLongitude(LatLongAngularUnit) : Double.NaN;
#endif
#if OTHER_DOMAIN_VERSION
                position.Height = pointType.heightSpecified ? pointType.height.LinearUnitToDouble(HeightUnit) : Double.NaN;
#endif
                position.Quality = ToQuality(pointType);
                // Geographic positions always get the fixed reference system here, not the
                // file-level CRS used for text coordinates.
#if OTHER_DOMAIN_VERSION
                position.CRS = new Dom.CoordinateReferenceSystem(Dom.CoordinateReferenceSystem.Wgs84UTM32);
#endif
            } else if (!string.IsNullOrEmpty(pointType.Text)) {
                var point3 = this.CreatePoint3(pointType);
                if (point3 != null) {
                    position = new Dom.Position((IPoint3)point3) {
                        CRS = CRS,
                        Quality = ToQuality(pointType),
                    };
                    // Ellipsoid height only fills in when the text coordinates carried no height,
                    // and it switches the position to a spatial, ellipsoidal one.
#if OTHER_DOMAIN_VERSION
                    if (!position.HasHeight && pointType.ellipsoidHeightSpecified) {
                        position.Dimension = DimensionKind.Spatial;
                        position.HeightKind = Dom.HeightKind.Ellipsoidal;
                        // Converted with LinearUnit, whereas the geographic branch converts height
                        // with HeightUnit.
                        position.Height = pointType.ellipsoidHeight.ToDistance(LinearUnit);
                    }
#endif
                }
            }
            return position;
        }

        private Dom.TechnicalPoint CreateTechnicalPoint(CgPoint cgPoint) {
            if (cgPoint == null)
                throw new System.ArgumentNullException(nameof(cgPoint));
            // pntRef takes precedence over name as the point id; a point with neither is rejected.
            var pointId = string.IsNullOrEmpty(cgPoint.pntRef) ? cgPoint.name : cgPoint.pntRef;
            if (string.IsNullOrEmpty(pointId))
                throw new System.ArgumentException("The point has no name.", nameof(cgPoint));
            var techPoint = this.CreateTechnicalPoint(pointId, this.CreatePosition(cgPoint), ToPointRole(cgPoint), ToDateTime(cgPoint));
            if (string.IsNullOrEmpty(cgPoint.descGeom))
                return techPoint;
            // Geometry text is read only when present, and after the technical point has been
            // built from the position.
#if OTHER_DOMAIN_VERSION
            techPoint.Geometry.Deserialize(cgPoint.descGeom, this.DataSource);
#endif
            return techPoint;
        }

        private void DetermineUnits(Imperial units) {
            AngularUnit = Alrinor.Sprout.Math.Units.Angle.UnitFromString(units.angularUnit.ToString());
            LatLongAngularUnit = Alrinor.Sprout.Math.Units.Angle.UnitFromString(units.latLongAngularUnit.ToString());
            LinearUnit = Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.linearUnit.ToString());
            AreaUnit = Alrinor.Sprout.Math.Units.Area.UnitFromString(units.areaUnit.ToString());
            VolumeUnit = Alrinor.Sprout.Math.Units.Volume.UnitFromString(units.volumeUnit.ToString());
            TemperatureUnit = Alrinor.Sprout.Math.Units.Temperature.UnitFromString(units.temperatureUnit.ToString());
            PressureUnit = Alrinor.Sprout.Math.Units.Pressure.UnitFromString(units.pressureUnit.ToString());
            // Direction and elevation fall back to the angular and linear units unless the
            // matching flag on this import is set. Height, diameter and width fall back unless the
            // file flags them.
            DirectionUnit = this.DirectionUnitSpecified ? Alrinor.Sprout.Math.Units.Angle.UnitFromString(units.directionUnit.ToString()) : AngularUnit;
            ElevationUnit = this.ElevationUnitSpecified ? Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.elevationUnit.ToString()) : LinearUnit;
            HeightUnit = units.heightUnitSpecified ? Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.heightUnit.ToString()) : LinearUnit;
            DiameterUnit = units.diameterUnitSpecified ? Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.diameterUnit.ToString()) : LinearUnit;
            WidthUnit = units.widthUnitSpecified ? Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.widthUnit.ToString()) : LinearUnit;
        }

        private void DetermineUnits(Metric units) {
            AngularUnit = Alrinor.Sprout.Math.Units.Angle.UnitFromString(units.angularUnit.ToString());
            LatLongAngularUnit = Alrinor.Sprout.Math.Units.Angle.UnitFromString(units.latLongAngularUnit.ToString());
            LinearUnit = Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.linearUnit.ToString());
            AreaUnit = Alrinor.Sprout.Math.Units.Area.UnitFromString(units.areaUnit.ToString());
            VolumeUnit = Alrinor.Sprout.Math.Units.Volume.UnitFromString(units.volumeUnit.ToString());
            TemperatureUnit = Alrinor.Sprout.Math.Units.Temperature.UnitFromString(units.temperatureUnit.ToString());
            PressureUnit = Alrinor.Sprout.Math.Units.Pressure.UnitFromString(units.pressureUnit.ToString());
            // Same fallbacks as for imperial: direction and elevation units check the flags on
            // this import, not on the units element.
            DirectionUnit = this.DirectionUnitSpecified ? Alrinor.Sprout.Math.Units.Angle.UnitFromString(units.directionUnit.ToString()) : AngularUnit;
            ElevationUnit = this.ElevationUnitSpecified ? Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.elevationUnit.ToString()) : LinearUnit;
            HeightUnit = units.heightUnitSpecified ? Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.heightUnit.ToString()) : LinearUnit;
            DiameterUnit = units.diameterUnitSpecified ? Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.diameterUnit.ToString()) : LinearUnit;
            WidthUnit = units.widthUnitSpecified ? Alrinor.Sprout.Math.Units.Distance.UnitFromString(units.widthUnit.ToString()) : LinearUnit;
        }

        /// <summary>
        /// Walks CgPoints1 depth first and appends each descendant group to cgPoints, parents
        /// before their children. A group with no nested groups adds nothing.
        /// </summary>
        private void GetCgPoints(Alrinor.Sprout.Data.LandXml.V12.CgPoints cgPoint, IList<Alrinor.Sprout.Data.LandXml.V12.CgPoints> cgPoints) {
            if (cgPoint.CgPoints1 == null)
                return;
            foreach (var p in cgPoint.CgPoints1) {
                cgPoints.Add(p);
                if (p.CgPoints1 != null)
                    this.GetCgPoints(p, cgPoints);
            }
        }
    }
}
