#pragma warning disable CS1591

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Data.LandXml.Base;
    using Alrinor.Sprout.Data.LandXml.V12 ;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using LinearQuantityExtensions = Alrinor.Sprout.Math.Units.UnitExtensions;

    /// <summary>
    ///   LandXML 1.2 <see cref="IFileImport"/> implementation.
    /// </summary>
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Returns null when the point type is null.
        /// </summary>
        private TechnicalPoint GetOrCreateMeasuredTechnicalPoint(PointType pointType)
        {
            var technicalPoint = this.GetOrCreateTechnicalPoint(pointType);
            if (technicalPoint != null)
            {
                var crs = technicalPoint.CRS();
                var position = (IPosition)technicalPoint.Position;

                if (crs != null)
                {
                    // A geodetic system on a point with no XYZ values is changed to a user-defined
                    // Cartesian 3D system, so the point is not read as geodetic coordinates.
#if OTHER_DOMAIN_VERSION
                    if (crs.IsGeodetic() && !position.HasXYZ())
                    {
                        crs.CoordinateSystem = CoordinateSystemKind.Cartesian3D;
                        crs.DatumKind = GeodeticDatumKind.UserDefined;
                    }
                    else
                    {
                        if (crs.IsLocal())
                        {
                            // A local Cartesian system is widened to Cartesian 3D. Other local
                            // kinds are left unchanged.
                            if (crs.CoordinateSystem == CoordinateSystemKind.CartesianLocal)
                            {
                                crs.CoordinateSystem = CoordinateSystemKind.Cartesian3D;
                            }
                        }
                    }
#endif
                }

                // For a point that is not a reference, the role is copied from an existing
                // technical point with the same name. An unnamed or unknown point gets
                // PointRole.None.
#if OTHER_DOMAIN_VERSION
                if (!IsReferencedPoint(pointType))
                {
                    technicalPoint.PointRole = !string.IsNullOrEmpty(pointType.name) && this.TechnicalPoints.TryGetValue(pointType.name, out var tp)
                        ? tp.PointRole
                        : PointRole.None;
                }
#endif

                return technicalPoint;
            }

            return null;
        }

        private IPoint3 GetOrCreatePoint3(PointType pointType)
        {
            if (pointType is null)
            {
                throw new ArgumentNullException(nameof(pointType));
            }

            // An existing technical point with this name is reused as the position. Otherwise a
            // new position is built from the point type.
            var tp = this.GetTechnicalPoint(pointType.name);
            if (tp != null)
            {
                return tp;
            }

            return this.CreatePosition(pointType);
        }

        private TechnicalPoint GetOrCreateTechnicalPoint(PointType pointType)
        {
            if (pointType != null)
            {
#if OTHER_DOMAIN_VERSION
                return this.GetOrCreateTechnicalPoint(
                    pointType.name,
                    pointType.desc,
                    this.CreatePosition(pointType),
                    GetCoordinateReferenceSystem(pointType),
                    GetQuality(pointType));
#endif
            }

            return null;
        }

        /// <summary>
        /// Returns null when no standard error is specified. Otherwise it starts from an identity
        /// matrix, so any axis without a standard error keeps variance 1.0.
        /// </summary>
        private Quality ToQuality(PointType pointType)
        {
            Quality quality = null;

            if (pointType.northingStdErrorSpecified
                || pointType.eastingStdErrorSpecified
                || pointType.elevationStdErrorSpecified)
            {
                quality = new Quality();
#if OTHER_DOMAIN_VERSION
                quality.SetIdentity(1.0);
#endif
            }

            if (pointType.northingStdErrorSpecified)
            {
                var northingStdError = LinearQuantityExtensions.ToDistance(
                    pointType.northingStdError,
                    this.LinearUnit);
                // Diagonal entries hold variances, so the standard error is squared after unit
                // conversion. For example, 0.02 m gives 0.0004.
                quality.Q11 = northingStdError * northingStdError;
            }

            if (pointType.eastingStdErrorSpecified)
            {
                var eastingStdError = LinearQuantityExtensions.ToDistance(
                    pointType.eastingStdError,
                    this.LinearUnit);
                quality.Q22 = eastingStdError * eastingStdError;
            }

            if (pointType.elevationStdErrorSpecified)
            {
                var elevationStdError = LinearQuantityExtensions.ToDistance(
                    pointType.elevationStdError,
                    this.LinearUnit);
                quality.Q33 = elevationStdError * elevationStdError;
            }

            return quality;
        }

        private bool TryGetTransitionCurveComponents(
            Spiral spiral,
            out IPoint3 startPoint,
            out IPoint3 endPoint,
            out double length,
            out double radiusIn,
            out double radiusOut,
            out Vector3D normal)
        {
            // Outputs are preset so every return path leaves them assigned.
            length = double.NaN;
            radiusIn = double.NaN;
            radiusOut = double.NaN;
            normal = default;

            var start = LandXmlFileExtensions.ChoiceElement<
                PointType,
                ItemsChoiceType1>(
                spiral.Items,
                spiral.ItemsElementName,
                ItemsChoiceType1.Start);

            var pi = LandXmlFileExtensions.ChoiceElement<
                PointType,
                ItemsChoiceType1>(
                spiral.Items,
                spiral.ItemsElementName,
                ItemsChoiceType1.PI);

            var end = LandXmlFileExtensions.ChoiceElement<
                PointType,
                ItemsChoiceType1>(
                spiral.Items,
                spiral.ItemsElementName,
                ItemsChoiceType1.End);

            startPoint = start != null ? this.GetOrCreatePoint3(start) : null;
            var piPoint = pi != null ? this.GetOrCreatePoint3(pi) : null;
            endPoint = end != null ? this.GetOrCreatePoint3(end) : null;

            // If any of the start, PI or end points is missing, the curve cannot be built. The out
            // radii and length stay NaN and the normal stays default.
            if (startPoint == null || piPoint == null || endPoint == null)
            {
                return false;
            }

            length = LinearQuantityExtensions.ToDistance(
                spiral.length,
                this.LinearUnit);

            radiusIn = !double.IsInfinity(spiral.radiusStart) ? LinearQuantityExtensions.ToDistance(
                spiral.radiusStart,
                this.LinearUnit) : spiral.radiusStart;

            // A zero radius is read as a straight end of the spiral and becomes positive infinity.
            // An infinite input radius is passed through without unit conversion.
            if (radiusIn == 0)
            {
                radiusIn = double.PositiveInfinity;
            }

            radiusOut = !double.IsInfinity(spiral.radiusEnd)
                        ? LinearQuantityExtensions.ToDistance(
                            spiral.radiusEnd,
                            this.LinearUnit)
                        : spiral.radiusEnd;

            if (radiusOut == 0)
            {
                radiusOut = double.PositiveInfinity;
            }

            // The normal is the cross product of the start-to-PI and PI-to-end chords flattened to
            // the XY plane, so elevation does not tilt it. Its sign shows which way the curve
            // turns in plan.
            normal = Vector3D.Cross(
                Point3.VectorFromPoints(startPoint, piPoint).WithZ(0d),
                Point3.VectorFromPoints(piPoint, endPoint).WithZ(0d));

            // For a counter-clockwise spiral the normal is flipped and finite positive radii are
            // negated, so direction is carried by the sign of the radius; infinite radii keep
            // their sign.
            if (spiral.rot == clockwise.ccw)
            {
                normal = normal.Inverted;

                if (!double.IsInfinity(radiusIn) && System.Math.Sign(radiusIn) > 0)
                {
                    radiusIn = -radiusIn;
                }

                if (!double.IsInfinity(radiusOut) && System.Math.Sign(radiusOut) > 0)
                {
                    radiusOut = -radiusOut;
                }
            }

            return true;
        }

        private bool IsTransformationSetEquals(ITransformationSet transformationSet)
        {
            // Ordinal comparison of names; two null names count as equal.
            return string.Equals(transformationSet.Name, this.TransformationSet.Name);
        }

#if OTHER_DOMAIN_VERSION
        private IEnumerable<LandXmlFileImport.CurveInfo> GetParcelLines(CoordGeom c)
        {
#if OTHER_DOMAIN_VERSION
            return this.CreateCurves(c, CoordGeomKind.Parcel);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private ContourLine2 GetContourLine(V12.Contour countourLine)
        {
            // The elevation is converted with the elevation unit, not the linear unit used for
            // plan coordinates.
            var elevation = LinearQuantityExtensions.ToDistance(countourLine.elev, this.ElevationUnit);
#if OTHER_DOMAIN_VERSION
            var points2D = this.ParsePntList2D(countourLine.Text);
#endif

#if OTHER_DOMAIN_VERSION
            return new Alrinor.Sprout.Geometry.Shapes.ContourLine2(elevation, points2D);
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        private IEnumerable<LandXmlFileImport.CurveInfo> GetPlanFeatureLines(CoordGeom c)
        {
#if OTHER_DOMAIN_VERSION
            return this.CreateCurves(c, CoordGeomKind.PlanFeature);
#endif
        }
#endif

        private StationEquation GetStationEquation(Alrinor.Sprout.Data.LandXml.V12.StaEquation staEquation)
        {
            var stationEquation = new StationEquation();
            // The back station string is used as the equation name.
#if OTHER_DOMAIN_VERSION
            stationEquation.Name = staEquation.staBack;
#endif
            // For a broken equation, the back distance comes from the break point instead of the
            // back equation value.
#if OTHER_DOMAIN_VERSION
            stationEquation.BeforeStaDist = staEquation.isBroken ? LinearQuantityExtensions.ToDistance(staEquation.staBackBrkPt, this.LinearUnit) : LinearQuantityExtensions.ToDistance(staEquation.staBackEqn, this.LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            stationEquation.AfterStaDist = LinearQuantityExtensions.ToDistance(staEquation.staAhead, this.LinearUnit);
#endif
            return stationEquation;
        }

        private KeyValuePair<string, TechnicalPoint> GetControlPoint(V12.Feature controlPoint)
        {
            return this.GetTPSTraverseControlPoint(controlPoint.ToDictionary());
        }

        private TPSTraverseSetup GetTPSTraverseSetup(Property p)
        {
            // Returns null when no instrument setup has this label.
            if (this.TPSInstrumentSetups.TryGetValue(p.label, out var instrumentSetup))
            {
                return new TPSTraverseSetup() { InstrumentSetup = instrumentSetup};
            }

            return null;
        }
    }
}
