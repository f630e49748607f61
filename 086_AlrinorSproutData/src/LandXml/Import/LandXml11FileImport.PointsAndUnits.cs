using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Schema;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Angle = Alrinor.Sprout.Math.Units.Angle;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        private static PointRole ToPointRole(object pointType)
        {
            // An absent role is read as controlpoint, so unspecified points become
            // PointRole.CheckPoint.
            switch (((PointType)pointType).roleSpecified ? ((PointType)pointType).role : surveyRoleType.controlpoint)
            {
                case surveyRoleType.measured:
                    return PointRole.Measured;
                case surveyRoleType.calculated:
                    return PointRole.Generated;
                case surveyRoleType.controlpoint:
                    return PointRole.CheckPoint;
                case surveyRoleType.userenteredpoint:
                    return PointRole.Control;
            }
            // Reached only for role values not listed above; yields the enum's default member.
            return default(PointRole);
        }

        private Point3 CreatePoint3(PointType pointType)
        {
            if (pointType == null)
            {
                throw new System.ArgumentNullException(nameof(pointType));
            }
            return ParsePointTypeCoords(pointType.Text);
        }

        private void CreatePoints()
        {
            CreatePoints(rawLandXml.Items.OfType<CgPoints>());
            foreach (Survey survey in rawLandXml.Items.OfType<Survey>().Where(x => x.Items != null))
            {
                CreatePoints(survey.Items.OfType<CgPoints>());
            }
        }

        private void CreatePoints(IEnumerable<CgPoints> cgPoints)
        {
            if (cgPoints == null)
            {
                throw new ArgumentNullException(nameof(cgPoints));
            }
            List<CgPoints> cgPointsList = cgPoints.ToList();
            // The loop walks a snapshot because GetCgPoints appends nested groups to cgPointsList;
            // enumerating the list itself while it grows would throw.
            foreach (CgPoints cgPoint in cgPointsList.ToList())
            {
                GetCgPoints(cgPoint, cgPointsList);
            }
            // Only groups whose LandXmlFileParent is null are turned into points, so nested groups
            // gathered above take part only through that filter.
#if OTHER_DOMAIN_VERSION
            foreach (CgPoints cgPoint in cgPointsList.Where(x => x.LandXmlFileParent == null))
            {
                // Holds the last point created for this group; it is used for group-level codes
                // only when the group has exactly one point.
                TechnicalPoint technicalPoint = null;
                foreach (CgPoint point in cgPoint.CgPoint.Where(x => x is CgPoint))
                {
                    TechnicalPoints.AddChecked(point.name, technicalPoint = CreateTechnicalPoint(point));
                }
                bool codesImported = false;
                // Group-level feature codes apply only to a group with a single point; otherwise,
                // or if that import reports false, each point's own code is processed instead.
                if (cgPoint.Feature != null && cgPoint.CgPoint.Length == 1 && technicalPoint != null)
                {
                    codesImported = ProcessPointCodes(technicalPoint, cgPoint.Feature.FirstOrDefault(x => x.name == "Codes").ToDictionary());
                }
                if (!codesImported)
                {
                    ProcessPointCodes(cgPoint.CgPoint.Where(x => !string.IsNullOrEmpty(x.codeSet)).Select(x => x.code as ICode));
                }
            }
#endif
        }

        private Position CreatePosition(PointType pointType)
        {
            Position pos = null;
            // A geographic position needs both latitude and longitude; with only one of them the
            // grid text is used instead.
            if (pointType.longitudeSpecified && pointType.latitudeSpecified)
            {
                // X holds latitude and Y holds longitude, in LatLongAngularUnit; height uses
                // HeightUnit and stays NaN when no ellipsoid elevation is given.
                pos = new Position
                {
                    X = pointType.latitudeSpecified ? pointType.latitude.ToAngle(LatLongAngularUnit) : double.NaN,
                    Y = pointType.longitudeSpecified ? pointType.longitude.ToAngle(LatLongAngularUnit) : double.NaN,
                    Z = pointType.ellipsoidElevSpecified ? pointType.ellipsoidElev.ToDistance(HeightUnit) : double.NaN
                };
                pos.CRS = new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84);
            }
            else if (!string.IsNullOrEmpty(pointType.Text))
            {
                // Grid coordinates come from the element text and take the importer's CRS rather
                // than WGS84.
                Position position = new Position(CreatePoint3(pointType));
                position.CRS = CRS;
                pos = position;
                // A 2D grid point is raised to 3D only when an ellipsoid elevation exists; that
                // height is converted with LinearUnit, unlike the geographic branch.
                if (pos.Dimension != DimensionKind._3D && pointType.ellipsoidElevSpecified)
                {
                    pos.Dimension = DimensionKind._3D;
#if OTHER_DOMAIN_VERSION
                    pos.HeightKind = HeightKind.Ellipsoidal;
#endif
                    pos.Z = pointType.ellipsoidElev.ToDistance(LinearUnit);
                }
            }
            // Null when the point has neither both lat/long nor text.
            return pos;
        }

        private TechnicalPoint CreateTechnicalPoint(CgPoint cgPoint)
        {
            if (cgPoint == null)
            {
                throw new System.ArgumentNullException(nameof (cgPoint));
            }
            // The description is preferred as the point's display name, falling back to the point
            // name.
            string text = string.IsNullOrEmpty(cgPoint.desc) ? cgPoint.name : cgPoint.desc;
            if (string.IsNullOrEmpty(text))
            {
                // A point with neither description nor name is rejected with an exception rather
                // than imported unnamed.
                throw new System.ArgumentException(string.Format(CultureInfo.InvariantCulture, $"Point '{cgPoint.name}' does not have a valid name and will not be imported.", Array.Empty<object>()), nameof (cgPoint));
            }
            TechnicalPoint technicalPoint = CreateTechnicalPoint(text, CreatePosition(cgPoint), ToPointRole(cgPoint), ToDateTime(cgPoint));
            if (!string.IsNullOrEmpty(cgPoint.codeSet))
            {
                // Codes from codeSet are attached to the point's AbstractPoint, separate from the
                // group-level code handling.
#if OTHER_DOMAIN_VERSION
                ProcessPositionCodes(technicalPoint.AbstractPoint, cgPoint.codeSet, DataSource);
#endif
            }
            return technicalPoint;
        }

        private void DetermineUnits()
        {
            // Only the first Units element is used; with none, every unit keeps its prior value.
            Units units = rawLandXml.Items.OfType<Units>().FirstOrDefault<global::Alrinor.Sprout.Data.LandXml.V11.Units>();
            if (units == null)
            {
                return;
            }
            if (units.Item is Imperial)
            {
                DetermineUnits((Imperial)units.Item);
                return;
            }
            if (units.Item is Metric)
            {
                DetermineUnits((Metric)units.Item);
            }
        }

        private void DetermineUnits(Imperial units)
        {
            AngularUnit = Angle.UnitFromString(units.angularUnit.ToString());
            LatLongAngularUnit = Angle.UnitFromString(units.latLongAngularUnit.ToString());
            LinearUnit = Distance.UnitFromString(units.linearUnit.ToString());
            AreaUnit = Area.UnitFromString(units.areaUnit.ToString());
            PressureUnit = Pressure.UnitFromString(units.pressureUnit.ToString());
            TemperatureUnit = Temperature.UnitFromString(units.temperatureUnit.ToString());
            VolumeUnit = Alrinor.Sprout.Math.Units.Volume.UnitFromString(units.volumeUnit.ToString());
            // Optional units fall back to the base angular or linear unit when not specified, so
            // Direction follows AngularUnit and heights, diameters and widths follow LinearUnit.
            DirectionUnit = DirectionUnitSpecified ? Angle.UnitFromString(units.directionUnit.ToString()) : AngularUnit;
            ElevationUnit = ElevationUnitSpecified ? Distance.UnitFromString(units.elevationUnit.ToString()) : LinearUnit;
            HeightUnit = units.heightUnitSpecified ? Distance.UnitFromString(units.heightUnit.ToString()) : LinearUnit;
            DiameterUnit = units.diameterUnitSpecified ? Distance.UnitFromString(units.diameterUnit.ToString()) : LinearUnit;
            WidthUnit = units.widthUnitSpecified ? Distance.UnitFromString(units.widthUnit.ToString()) : LinearUnit;
        }

        private void DetermineUnits(Metric units)
        {
            AngularUnit = Angle.UnitFromString(units.angularUnit.ToString());
            LatLongAngularUnit = Angle.UnitFromString(units.latLongAngularUnit.ToString());
            LinearUnit = Distance.UnitFromString(units.linearUnit.ToString());
            AreaUnit = Area.UnitFromString(units.areaUnit.ToString());
            PressureUnit = Pressure.UnitFromString(units.pressureUnit.ToString());
            TemperatureUnit = Temperature.UnitFromString(units.temperatureUnit.ToString());
            VolumeUnit = Alrinor.Sprout.Math.Units.Volume.UnitFromString(units.volumeUnit.ToString());
            DirectionUnit = DirectionUnitSpecified ? Angle.UnitFromString(units.directionUnit.ToString()) : AngularUnit;
            ElevationUnit = ElevationUnitSpecified ? Distance.UnitFromString(units.elevationUnit.ToString()) : LinearUnit;
            HeightUnit = units.heightUnitSpecified ? Distance.UnitFromString(units.heightUnit.ToString()) : LinearUnit;
            DiameterUnit = units.diameterUnitSpecified ? Distance.UnitFromString(units.diameterUnit.ToString()) : LinearUnit;
            WidthUnit = units.widthUnitSpecified ? Distance.UnitFromString(units.widthUnit.ToString()) : LinearUnit;
        }

        /// <summary>
        /// Recursively appends every descendant group depth-first, so one call flattens the whole
        /// tree under cgPoint into cgPoints.
        /// </summary>
        private void GetCgPoints(CgPoints cgPoint, IList<CgPoints> cgPoints)
        {
            if (cgPoint.CgPoints1 == null)
            {
                return;
            }
            foreach (CgPoints points in cgPoint.CgPoints1)
            {
                cgPoints.Add(points);
                if (points.CgPoints1 != null)
                {
                    GetCgPoints(points, cgPoints);
                }
            }
        }
    }
}
