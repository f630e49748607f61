/*
 * Converts Hexagon LandXML 1.2 point data into model objects: technical points, point roles,
 * annotations, cartesian positions, and coordinate reference system kinds.
 * GetAndProcessTechnicalPoint is the entry for one point. It looks up or creates a TechnicalPoint
 * under the point's unique ID, then hands it to ProcessTechnicalPoint. Two dictionaries hold
 * shared state across calls: TechnicalPoints, keyed by unique ID, and AveragedPoints, keyed by
 * abstract point ID. AveragedPoints lets every averaged point with the same point ID resolve to
 * one processed instance. The remaining static helpers translate Hexagon enums into model enums,
 * and an unrecognised value ends in an Undefined or indefinite default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using AutoMapper;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

using HE = Alrinor.Sprout.Data.LandXml.HeXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {

        /// <summary>
        /// Takes an untyped argument. Null gives a null system, and any other value must be an
        /// HE.CoordinateType or the cast throws. The coordinate system, datum and height kind are
        /// each mapped through the conversion helpers below.
        /// </summary>
        private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(object hexagonCoordinateTypeCoordinates)
        {
            if (hexagonCoordinateTypeCoordinates == null)
            {
                return null;
            }

            var hexagonCoordinates = (HE.CoordinateType)hexagonCoordinateTypeCoordinates;

            var coordinateReferenceSystem = new CoordinateReferenceSystem()
            {
                CoordinateSystem = ToCoordinateSystemKind(hexagonCoordinates.Type),
            };

            coordinateReferenceSystem.GeodeticDatum = ToGeodeticDatumKind(hexagonCoordinates.GeodeticDatum);

            coordinateReferenceSystem.HeightKind = ToHeightKind(hexagonCoordinates.HeightKind);

            return coordinateReferenceSystem;
        }

        /// <summary>
        /// Points without a unique ID are skipped entirely, so they never reach TechnicalPoints.
        /// </summary>
        private void GetAndProcessTechnicalPoint(HE.HexagonLandXMLPoint hexagonPoint)
        {
            if (string.IsNullOrEmpty(hexagonPoint.uniqueID))
            {
                return;
            }

            TechnicalPoint technicalPoint = GetTechnicalPoint(hexagonPoint.uniqueID);

            // A point not yet known is registered under its unique ID before any processing, with
            // an abstract point obtained through GetOrCreateAbstractPoint.
            if (technicalPoint == null)
            {
                LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture, Messages.DataImportMessagesProcessingLandXmlPoint, hexagonPoint, hexagonPoint.uniqueID);

                technicalPoint = new TechnicalPoint { AbstractPoint = GetOrCreateAbstractPoint(hexagonPoint.uniqueID), DataSource = this.DataSource };

                TechnicalPoints.AddChecked(hexagonPoint.uniqueID, technicalPoint);
            }

            // Averaged points are deduplicated by abstract point ID. For example, if uniqueIDs "a"
            // and "b" are both averaged and share point ID P, "a" is processed and stored in
            // AveragedPoints[P]. When "b" arrives, TechnicalPoints["b"] is pointed at that same
            // object and "b" is not processed again.
            if (hexagonPoint.@class == HE.PointClassType.averaged)
            {
                var abstractPoint = technicalPoint.AbstractPoint;

                // With no abstract point or no point ID, there is nothing to match on, so the
                // point falls through to normal processing.
                var pointId = abstractPoint != null ? abstractPoint.PointId : null;

                TechnicalPoint averagedPoint;

                if (pointId != null && AveragedPoints.TryGetValue(technicalPoint.AbstractPoint.PointId, out averagedPoint))
                {
                    TechnicalPoints[hexagonPoint.uniqueID] = averagedPoint;

                    return;
                }
            }

            ProcessTechnicalPoint(technicalPoint, hexagonPoint);

            // Writes the processed point under its unique ID again, so the entry refers to this
            // object whether it was looked up or newly created.
            TechnicalPoints[hexagonPoint.uniqueID] = technicalPoint;

            // Only averaged points are remembered for deduplication; other classes stop here.
            if (hexagonPoint.@class != HE.PointClassType.averaged)
            {
                return;
            }

            var processedAbstractPoint = technicalPoint.AbstractPoint;

            var processedPointId = processedAbstractPoint != null ? processedAbstractPoint.PointId : null;

            if (processedPointId != null)
            {
                // TryAdd leaves an existing entry for the point ID in place, so the first
                // processed averaged point stays the shared one.
                AveragedPoints.TryAdd(technicalPoint.AbstractPoint.PointId, technicalPoint);
            }
        }

        /// <summary>
        /// Both arguments are untyped. The first must be a TechnicalPoint and the second a non-null
        /// HexagonLandXMLPointAnnotations, or the casts and member access throw.
        /// </summary>
        private static void ProcessAnnotations(object technicalPoint, object hexagonPointAnnotations)
        {
            // Creates the info object on demand, so annotations can be attached to a point that
            // had none.
            if (((TechnicalPoint)technicalPoint).Info == null)
            {
                ((TechnicalPoint)technicalPoint).Info = new PointInfo();
            }

            var pointInfo = (IPointInfo)((TechnicalPoint)technicalPoint).Info;

            var annotations = (HE.HexagonLandXMLPointAnnotations)hexagonPointAnnotations;

            // Only non-empty annotations are copied. An empty or missing annotation keeps whatever
            // value the point info already held, which lets repeated calls fill in fields without
            // clearing earlier ones.
            if (!string.IsNullOrEmpty(annotations.annotation1))
            {
                pointInfo.Annotation1 = annotations.annotation1;
            }

            if (!string.IsNullOrEmpty(annotations.annotation2))
            {
                pointInfo.Annotation2 = annotations.annotation2;
            }

            if (!string.IsNullOrEmpty(annotations.annotation3))
            {
                pointInfo.Annotation3 = annotations.annotation3;
            }

            if (!string.IsNullOrEmpty(annotations.annotation4))
            {
                pointInfo.Annotation4 = annotations.annotation4;
            }
        }

        /// <summary>
        /// Fills the model position from a Hexagon cartesian coordinate, converting each axis from
        /// the import's LinearUnit into a distance.
        /// </summary>
        private void ProcessPosition(IPosition position, HE.CartesianCoordinateType hexagonPosition)
        {
            ICoordinateReferenceSystem crs = position.CRS;

            // A cartesian coordinate carries no height kind, so an existing reference system is
            // forced to Cartesian with an undefined height. A position without a CRS is left
            // without one.
            if (crs != null)
            {
                crs.CoordinateSystem = CoordinateSystemKind.Cartesian;
                crs.HeightKind = HeightKind.Undefined;
            }

            // NaN marks an absent axis. That axis keeps its previous value, so a 2D point with z =
            // NaN leaves Z unchanged.
            if (!double.IsNaN(hexagonPosition.x))
            {
                position.X = hexagonPosition.x.ToDistance(LinearUnit);
            }

            if (!double.IsNaN(hexagonPosition.y))
            {
                position.Y = hexagonPosition.y.ToDistance(LinearUnit);
            }

            if (!double.IsNaN(hexagonPosition.z))
            {
                position.Z = hexagonPosition.z.ToDistance(LinearUnit);
            }
        }

        /// <summary>
        /// Maps the base point class to a role. Both indefinite and any unlisted class give
        /// IndefinitePointClass.
        /// </summary>
        private static PointRole ToPointRole(HE.PointClassType hexagonPointClass)
        {
            switch (hexagonPointClass)
            {
                case HE.PointClassType.control:

                    return PointRole.ControlPoint;

                case HE.PointClassType.adjusted:

                    return PointRole.AdjustedPoint;

                case HE.PointClassType.reference:

                    return PointRole.ReferenceStation;

                case HE.PointClassType.averaged:

                    return PointRole.AveragedPoint;

                case HE.PointClassType.measured:

                    return PointRole.Measured;

                case HE.PointClassType.navigated:

                    return PointRole.NavigatedPoint;

                case HE.PointClassType.estimated:

                    return PointRole.Estimated;

                case HE.PointClassType.indefinite:

                    return PointRole.IndefinitePointClass;

                default:

                    return PointRole.IndefinitePointClass;
            }
        }

        /// <summary>
        /// Refines the base role with the subclass, and only for certain base roles. Measured plus
        /// TPS becomes MeasuredTpsPoint, and reference plus TPS becomes ReferenceTpsPoint. Control
        /// plus TPS stays ControlPoint, because no branch handles it.
        /// </summary>
        private static PointRole ToPointRole(HE.PointClassType hexagonPointClass, HE.SubClassType hexagonPointSubClass)
        {
            PointRole pointClass = ToPointRole(hexagonPointClass);

            switch (hexagonPointSubClass)
            {
                // Unlisted subclasses leave the base role unchanged.
                default:
                    break;

                case HE.SubClassType.TPS:

                    if (pointClass == PointRole.Measured)
                    {
                        pointClass = PointRole.MeasuredTpsPoint;
                    }
                    else if (pointClass == PointRole.ReferenceStation)
                    {
                        pointClass = PointRole.ReferenceTpsPoint;
                    }

                    break;

                case HE.SubClassType.GPScode:

                    if (pointClass == PointRole.Measured)
                    {
                        pointClass = PointRole.MeasuredGpsCodePoint;
                    }

                    break;

                case HE.SubClassType.GPSfloat:

                    if (pointClass == PointRole.Measured)
                    {
                        pointClass = PointRole.MeasuredGpsFloatPoint;
                    }

                    break;

                case HE.SubClassType.GPSphase:

                    if (pointClass == PointRole.Measured)
                    {
                        pointClass = PointRole.MeasuredGpsPhasePoint;
                    }

                    break;

                case HE.SubClassType.level:

                    if (pointClass == PointRole.Measured)
                    {
                        pointClass = PointRole.MeasuredLevelPoint;
                    }
                    else if (pointClass == PointRole.ReferenceStation)
                    {
                        pointClass = PointRole.ReferenceLevelPoint;
                    }

                    break;

                // RTK phase is the one subclass that also upgrades a navigated point; both
                // measured and navigated become GpsRtkPoint.
                case HE.SubClassType.GPSphasexRTK:

                    if (pointClass == PointRole.Measured || pointClass == PointRole.NavigatedPoint)
                    {
                        pointClass = PointRole.GpsRtkPoint;
                    }

                    break;
            }

            return pointClass;
        }

        /// <summary>
        /// One of two overloads for the two Hexagon coordinate-kind enums; both map the same four
        /// kinds and send anything else to Undefined.
        /// </summary>
        private static CoordinateSystemKind ToCoordinateSystemKind(HE.CoordinateKindType hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case HE.CoordinateKindType.cartesian:

                    return CoordinateSystemKind.Cartesian;

                case HE.CoordinateKindType.ellipsoidal:

                    return CoordinateSystemKind.Ellipsoidal;

                case HE.CoordinateKindType.grid:

                    return CoordinateSystemKind.Grid;

                case HE.CoordinateKindType.vertical:

                    return CoordinateSystemKind.Vertical;

                default:

                    return CoordinateSystemKind.Undefined;
            }
        }

        /// <summary>
        /// Same mapping as the overload above, for the CoordSysKind enum.
        /// </summary>
        private static CoordinateSystemKind ToCoordinateSystemKind(HE.CoordSysKind hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case HE.CoordSysKind.Cartesian:

                    return CoordinateSystemKind.Cartesian;

                case HE.CoordSysKind.Ellipsoidal:

                    return CoordinateSystemKind.Ellipsoidal;

                case HE.CoordSysKind.Grid:

                    return CoordinateSystemKind.Grid;

                case HE.CoordSysKind.Vertical:

                    return CoordinateSystemKind.Vertical;

                default:

                    return CoordinateSystemKind.Undefined;
            }
        }

        /// <summary>
        /// Local and Satellite map directly; every other value of this enum becomes Undefined.
        /// </summary>
        private static GeodeticDatumKind ToGeodeticDatumKind(HE.GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            if (hexagonGeodeticDatumKind == HE.GeodeticDatumKindType.Local)
            {
                return GeodeticDatumKind.Local;
            }
            else
            {
                return hexagonGeodeticDatumKind == HE.GeodeticDatumKindType.Satellite ? GeodeticDatumKind.Satellite : GeodeticDatumKind.Undefined;
            }
        }

        /// <summary>
        /// Same mapping as the overload above, for the GeodeticDatumKind enum, written as a switch.
        /// </summary>
        private static GeodeticDatumKind ToGeodeticDatumKind(HE.GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            switch (hexagonGeodeticDatumKind)
            {
                case HE.GeodeticDatumKind.Local:
                    return GeodeticDatumKind.Local;
                case HE.GeodeticDatumKind.Satellite:
                    return GeodeticDatumKind.Satellite;
                default:
                    return GeodeticDatumKind.Undefined;
            }
        }

        /// <summary>
        /// Only ellipsoidal and orthometric carry a height kind; the explicit undefined value and
        /// any unknown value both give Undefined.
        /// </summary>
        private static HeightKind ToHeightKind(HE.HeightKindType hexagonHeightKind)
        {
            switch (hexagonHeightKind)
            {
                default:

                    return HeightKind.Undefined;

                case HE.HeightKindType.undefined:

                    return HeightKind.Undefined;

                case HE.HeightKindType.ellipsoidal:

                    return HeightKind.Ellipsoidal;

                case HE.HeightKindType.orthometric:

                    return HeightKind.Orthometric;
            }
        }

        /// <summary>
        /// Returns an integer stroke pattern for a line style. Solid and any unlisted style share
        /// the pattern 0, and each other listed style has its own fixed 16-bit value.
        /// </summary>
        private static int ToStrokePattern(HE.LineStyleType lineStyle)
        {
            switch (lineStyle)
            {
                default:
                case HE.LineStyleType.Solid:
                    return 0;
                case HE.LineStyleType.Dash:
                    return 0xF0F0;
                case HE.LineStyleType.Dot:
                    return 0xAAAA;
                case HE.LineStyleType.DashDot:
                    return 0xF2F2;
                case HE.LineStyleType.DashDotDot:
                    return 0xFAFA;
            }
        }
    }
}
