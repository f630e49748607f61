using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using System.Collections.Generic;
using CoordinateKindType = Alrinor.Sprout.Data.LandXml.HeXml.V17.CoordinateKindType;
using GeodeticDatumKindType = Alrinor.Sprout.Data.LandXml.HeXml.V17.GeodeticDatumKindType;
using HeightKindType = Alrinor.Sprout.Data.LandXml.HeXml.V17.HeightKindType;
using HexagonLandXMLPointAnnotations = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPointAnnotations;

namespace Alrinor.Sprout.Data.LandXml.Import {
    /// <summary>
    /// Imports a Hexagon LandXml v1.7 file into the workspace
    /// </summary>
    /// <inheritdoc />
    internal sealed partial class HeXml17FileImport : LandXml12FileImport {
        /// <summary>
        /// Attributes that are not specified fall back to grid coordinates, a local datum and
        /// orthometric heights.
        /// </summary>
        private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(
            CoordinateKindType coordinateKindType,
            bool isCoordinateKindTypeSpecified,
            GeodeticDatumKindType geodeticDatumKindType,
            bool isGeodeticDatumKindTypeSpecified,
            HeightKindType heightKindType,
            bool isHeightKindTypeSpecified) {
            var coordinateSystemKind = isCoordinateKindTypeSpecified
                ? ToCoordinateSystemKind(coordinateKindType)
                : CoordinateSystemKind.Grid;
            var geodeticDatumKind = isGeodeticDatumKindTypeSpecified
                ? ToGeodeticDatumKind(geodeticDatumKindType)
                : GeodeticDatumKind.Local;
            var heightKind =
                isHeightKindTypeSpecified
                    ? ToHeightKind(heightKindType)
                    : HeightKind.Orthometric;
            var coordinateReferenceSystem = new CoordinateReferenceSystem {
                CoordinateSystem = coordinateSystemKind
            };
            // The datum and height kind are set through methods, not initialisers, after the
            // coordinate system is assigned.
            coordinateReferenceSystem.GeodeticDatum = geodeticDatumKind;
            coordinateReferenceSystem.HeightKind = heightKind;
            return coordinateReferenceSystem;
        }

        /// <summary>
        /// Same defaults as the overload above, for the CoordSysKind and GeodeticDatumKind types.
        /// </summary>
        private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(
            Data.LandXml.HeXml.V17.CoordSysKind coordinateKindType,
            bool isCoordinateKindTypeSpecified,
            Data.LandXml.HeXml.V17.GeodeticDatumKind geodeticDatumKindType,
            bool isGeodeticDatumKindTypeSpecified,
            HeightKindType heightKindType,
            bool isHeightKindTypeSpecified) {
            var coordinateSystemKind = CoordinateSystemKind.Grid;
            var geodeticDatumKind = GeodeticDatumKind.Local;
            var heightKind = HeightKind.Orthometric;
            if (isCoordinateKindTypeSpecified) {
                coordinateSystemKind = ToCoordinateSystemKind(coordinateKindType);
            }
            if (isGeodeticDatumKindTypeSpecified) {
                geodeticDatumKind = ToGeodeticDatumKind(geodeticDatumKindType);
            }
            if (isHeightKindTypeSpecified) {
                heightKind = ToHeightKind(heightKindType);
            }
            var coordinateReferenceSystem = new CoordinateReferenceSystem {
                CoordinateSystem = coordinateSystemKind
            };
            coordinateReferenceSystem.GeodeticDatum = geodeticDatumKind;
            coordinateReferenceSystem.HeightKind = heightKind;
            return coordinateReferenceSystem;
        }

        /// <summary>
        /// Both parameters are typed object and cast inside, so an argument of another type throws
        /// InvalidCastException.
        /// </summary>
        private static void ProcessAnnotations(
            object technicalPoint,
            object hexagonPointAnnotations) {
            // PointInfo is created on demand so the annotations can be stored on a point that has
            // none yet.
#if OTHER_DOMAIN_VERSION // TechnicalPoint.PointInfo stands in no part
            if (((TechnicalPoint)technicalPoint).PointInfo == null) {
                ((TechnicalPoint)technicalPoint).PointInfo = new PointInfo();
            }
#endif
#if OTHER_DOMAIN_VERSION // TechnicalPoint.PointInfo stands in no part
            var pointInfo = (IPointInfo)((TechnicalPoint)technicalPoint).PointInfo;
#endif
            // The point number prefers annotation1, then annotation3, then annotation4, while the
            // point id below prefers annotation3 first. With annotation1 "12" and annotation3
            // "A7", PointNumber is "12" and PointId is "A7".
            if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation1)) {
#if OTHER_DOMAIN_VERSION // IPointInfo.PointNumber stands in no part
                pointInfo.PointNumber = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation1;
#endif
            } else {
                if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation3)) {
#if OTHER_DOMAIN_VERSION // IPointInfo.PointNumber stands in no part
                    pointInfo.PointNumber = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation3;
#endif
                } else {
                    // When all three annotations are null or empty, PointNumber keeps its previous
                    // value.
                    if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4)) {
#if OTHER_DOMAIN_VERSION // IPointInfo.PointNumber stands in no part
                        pointInfo.PointNumber = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4;
#endif
                    }
                }
            }
            if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation3)) {
#if OTHER_DOMAIN_VERSION // IPointInfo.PointId stands in no part
                pointInfo.PointId = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation3;
#endif
            } else {
                if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation1)) {
#if OTHER_DOMAIN_VERSION // IPointInfo.PointId stands in no part
                    pointInfo.PointId = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation1;
#endif
                } else {
                    if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4)) {
#if OTHER_DOMAIN_VERSION // IPointInfo.PointId stands in no part
                        pointInfo.PointId = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4;
#endif
                    }
                }
            }
            // Annotation4 is always taken as the point code when present, even if it was also used
            // as number or id.
            if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4)) {
#if OTHER_DOMAIN_VERSION // IPointInfo.PointCode stands in no part
                pointInfo.PointCode = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation4;
#endif
            }
        }

        private static CoordinateSystemKind ToCoordinateSystemKind(Data.LandXml.HeXml.V17.CoordSysKind hexagonCoordinatesSystemKind) {
            switch (hexagonCoordinatesSystemKind) {
                case Data.LandXml.HeXml.V17.CoordSysKind.Cartesian:
                    return CoordinateSystemKind.Cartesian;
                case Data.LandXml.HeXml.V17.CoordSysKind.Ellipsoidal:
                    return CoordinateSystemKind.Ellipsoidal;
                case Data.LandXml.HeXml.V17.CoordSysKind.Grid:
                    return CoordinateSystemKind.Grid;
                case Data.LandXml.HeXml.V17.CoordSysKind.Vertical:
                    return CoordinateSystemKind.Vertical;
                // Any kind not listed, including values added to the schema later, maps to
                // LocalSystem and not to an error.
                default:
                    return CoordinateSystemKind.LocalSystem;
            }
        }

        private static CoordinateSystemKind ToCoordinateSystemKind(
            CoordinateKindType hexagonCoordinatesSystemKind) {
            switch (hexagonCoordinatesSystemKind) {
                case CoordinateKindType.cartesian:
                    return CoordinateSystemKind.Cartesian;
                case CoordinateKindType.ellipsoidal:
                    return CoordinateSystemKind.Ellipsoidal;
                case CoordinateKindType.grid:
                    return CoordinateSystemKind.Grid;
                case CoordinateKindType.vertical:
                    return CoordinateSystemKind.Vertical;
                default:
                    return CoordinateSystemKind.LocalSystem;
            }
        }

        private static GeodeticDatumKind ToGeodeticDatumKind(
            Data.LandXml.HeXml.V17.GeodeticDatumKind hexagonGeodeticDatumKind) {
            switch (hexagonGeodeticDatumKind) {
                // The e1980 datum is mapped to WGS84.
                case Data.LandXml.HeXml.V17.GeodeticDatumKind.e1980:
                    return GeodeticDatumKind.WGS84;
                case Data.LandXml.HeXml.V17.GeodeticDatumKind.Local:
                    return GeodeticDatumKind.Local;
                // Datums other than e1980 and Local become Unknown.
                default:
                    return GeodeticDatumKind.Unknown;
            }
        }

        private static GeodeticDatumKind ToGeodeticDatumKind(
            GeodeticDatumKindType hexagonGeodeticDatumKind) {
            switch (hexagonGeodeticDatumKind) {
                case GeodeticDatumKindType.e1980:
                    return GeodeticDatumKind.WGS84;
                case GeodeticDatumKindType.Local:
                    return GeodeticDatumKind.Local;
                default:
                    return GeodeticDatumKind.Unknown;
            }
        }

        private static HeightKind ToHeightKind(
            HeightKindType hexagonHeightKind) {
            switch (hexagonHeightKind) {
                case HeightKindType.undefined:
                    return HeightKind.Undefined;
                case HeightKindType.ellipsoidal:
                    return HeightKind.Ellipsoidal;
                case HeightKindType.orthometric:
                    return HeightKind.Orthometric;
                // Unknown height kinds are treated the same as undefined.
                default:
                    return HeightKind.Undefined;
            }
        }

        private static PointRole ToPointRole(
            Data.LandXml.HeXml.V17.PointClassType hexagonPointClass) {
            switch (hexagonPointClass) {
                case Data.LandXml.HeXml.V17.PointClassType.control:
                    return PointRole.ControlPoint;
                case Data.LandXml.HeXml.V17.PointClassType.adjusted:
                    return PointRole.InvariantPoint;
                case Data.LandXml.HeXml.V17.PointClassType.reference:
                    return PointRole.ReferencePoint;
                // Averaged points are given this role here; GetAndProcessTechnicalPoint merges
                // them by PointId.
                case Data.LandXml.HeXml.V17.PointClassType.averaged:
                    return PointRole.ModelpointUnknownX0;
                case Data.LandXml.HeXml.V17.PointClassType.measured:
                    return PointRole.Calculated;
                case Data.LandXml.HeXml.V17.PointClassType.navigated:
                    return PointRole.Reconstructed;
                case Data.LandXml.HeXml.V17.PointClassType.estimated:
                    return PointRole.Computed;
                case Data.LandXml.HeXml.V17.PointClassType.indefinite:
                    return PointRole.Undefined;
                default:
                    return PointRole.Undefined;
            }
        }

        //Hexagon to sprout point_role conversion (with subclass)
        private static PointRole ToPointRole(
            Data.LandXml.HeXml.V17.PointClassType hexagonPointClass,
            Data.LandXml.HeXml.V17.SubClassType hexagonPointSubClass) {
            // The subclass only refines the role for some base roles, mostly Calculated; any other
            // combination keeps the base role from the class.
            var pointRole = ToPointRole(hexagonPointClass);
            switch (hexagonPointSubClass) {
                case Data.LandXml.HeXml.V17.SubClassType.TPS:
                    if (pointRole == PointRole.Calculated) {
                        return PointRole.TPSPointWeak;
                    }
                    if (pointRole == PointRole.ReferencePoint) {
                        return PointRole.ReferencePointPoorly;
                    }
                    break;
                case Data.LandXml.HeXml.V17.SubClassType.GPScode:
                    if (pointRole == PointRole.Calculated) {
                        return PointRole.GPSPointWeakCodeSBAS;
                    }
                    break;
                case Data.LandXml.HeXml.V17.SubClassType.GPSfloat:
                    if (pointRole == PointRole.Calculated) {
                        return PointRole.GPSPointShouldBeCheckedPhaseFloat;
                    }
                    break;
                case Data.LandXml.HeXml.V17.SubClassType.GPSphase:
                    if (pointRole == PointRole.Calculated) {
                        return PointRole.GPSPointWeakPhaseFix;
                    }
                    break;
                case Data.LandXml.HeXml.V17.SubClassType.level:
                    if (pointRole == PointRole.Calculated) {
                        return PointRole.LevelledPointShouldBeChecked;
                    }
                    if (pointRole == PointRole.ReferencePoint) {
                        return PointRole.ReferencePointLevelled;
                    }
                    break;
                case Data.LandXml.HeXml.V17.SubClassType.GPSphasexRTK:
                    // RTK phase is the only subclass that also refines navigated points, whose
                    // base role is Reconstructed.
                    if (pointRole == PointRole.Calculated || pointRole == PointRole.Reconstructed) {
                        return PointRole.GPSPointPoorlyPhaseRTK;
                    }
                    break;
                case Data.LandXml.HeXml.V17.SubClassType.GPSPPPconverging:
                    if (pointRole == PointRole.Calculated) {
                        return PointRole.GPSPointWeakPPP;
                    }
                    break;
                case Data.LandXml.HeXml.V17.SubClassType.GPSPPPconverged:
                    if (pointRole == PointRole.Calculated) {
                        return PointRole.GPSPointWeakPPPconv;
                    }
                    break;
            }
            return pointRole;
        }

        /// <summary>
        /// The result is a 16-bit on/off mask, read from the most significant bit; 0 stands for a
        /// solid line, not an invisible one.
        /// </summary>
        private static int ToStrokePattern(Data.LandXml.HeXml.V17.LineStyleType lineStyleType) {
            switch (lineStyleType) {
                case Data.LandXml.HeXml.V17.LineStyleType.Solid:
                    return 0x0000; // (0000000000000000)b
                case Data.LandXml.HeXml.V17.LineStyleType.Dash:
                    // Four bits on, four off, repeated twice.
                    return 0xF0F0; // (1111000011110000)b
                case Data.LandXml.HeXml.V17.LineStyleType.Dot:
                    return 0xAAAA; // (1010101010101010)b
                case Data.LandXml.HeXml.V17.LineStyleType.DashDot:
                    // Dash of four, gap of two, one dot, one gap, repeated twice.
                    return 0xF2F2; // (1111001011110010)b
                case Data.LandXml.HeXml.V17.LineStyleType.DashDotDot:
                    return 0xFAFA; // (1111101011111010)b
                // Unknown styles are drawn solid.
                default:
                    return 0x0000; // (0000000000000000)b
            }
        }

        private void GetAndProcessTechnicalPoint(Data.LandXml.HeXml.V17.HexagonLandXMLPoint hexagonPoint) {
            TechnicalPoint technicalPoint;
            TechnicalPoint iterativelyAveragedTechnicalPoint;
            // Points without a uniqueID are skipped entirely, because the id is the key of
            // TechnicalPoints and of the abstract point lookup.
            if (string.IsNullOrEmpty(hexagonPoint.uniqueID)) {
                return;
            }
            technicalPoint = GetTechnicalPoint(hexagonPoint.uniqueID);
            if (technicalPoint == null) {
                Logger.Info("No PointId available for {0} rejecting {1}", hexagonPoint, hexagonPoint.uniqueID);
                technicalPoint = new TechnicalPoint {
                    AbstractPoint = GetOrCreateAbstractPoint(hexagonPoint.uniqueID),
                    DataSource = DataSource
                };
                TechnicalPoints.AddChecked(hexagonPoint.uniqueID, technicalPoint);
            }
            // An averaged point whose PointId was already seen reuses the first technical point
            // for that id, so several averaged records with one PointId collapse into a single
            // point and later records are not processed.
            if (hexagonPoint.@class == Data.LandXml.HeXml.V17.PointClassType.averaged) {
                // A null AbstractPoint or PointId means averaged points cannot be merged, and the
                // record is processed as a separate point.
                var pointId = technicalPoint.AbstractPoint?.PointId;
                if (pointId != null && AveragedPoints.TryGetValue(pointId, out iterativelyAveragedTechnicalPoint)) {
                    // The uniqueID is still mapped so that lines and other references by this
                    // uniqueID resolve to the shared averaged point.
                    TechnicalPoints[hexagonPoint.uniqueID] = iterativelyAveragedTechnicalPoint;
                    return;
                }
            }
            // ProcessTechnicalPoint runs before the averaged check below, so the PointId used as
            // the key is the one read from this record.
            ProcessTechnicalPoint(technicalPoint, hexagonPoint);
            // Assigning by index overwrites any entry added above with AddChecked, which keeps the
            // dictionary valid when the point already existed.
            TechnicalPoints[hexagonPoint.uniqueID] = technicalPoint;
            if (hexagonPoint.@class == Data.LandXml.HeXml.V17.PointClassType.averaged) {
                var pointId = technicalPoint.AbstractPoint?.PointId;
                if (pointId != null) {
                    // TryAdd keeps the first averaged point for a PointId; a later duplicate never
                    // replaces it.
                    AveragedPoints.TryAdd(pointId, technicalPoint);
                }
            }
        }
    }
}
