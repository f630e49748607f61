using System;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Xml.Serialization;

    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;

    // this is required to handle conversion from HeXML format to Sprout DOM
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds the reference system from the optional attributes. Each part that is not
        /// specified falls back to grid, local datum and orthometric height, while a part that is
        /// specified but unknown maps to Undefined.
        /// </summary>
        private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(
                CoordinateKindType coordinateKindType,
                bool isCoordinateKindTypeSpecified,
                GeodeticDatumKindType geodeticDatumKindType,
                bool isGeodeticDatumKindTypeSpecified,
                HeightKindType heightKindType,
                bool isHeightKindTypeSpecified)
        {
            CoordinateSystemKind coordinateSystemKind;
            Dom.GeodeticDatumKind datumKind;
            HeightKind heightKind;

            coordinateSystemKind = isCoordinateKindTypeSpecified ? ToCoordinateSystemKind(coordinateKindType) : CoordinateSystemKind.Grid;
            datumKind = isGeodeticDatumKindTypeSpecified ? ToGeodeticDatumKind(geodeticDatumKindType) : Dom.GeodeticDatumKind.Local;
            heightKind = isHeightKindTypeSpecified ? ToHeightKind(heightKindType) : HeightKind.Orthometric;

            var crs = new CoordinateReferenceSystem();

            crs.CoordinateSystem = coordinateSystemKind;
            crs.GeodeticDatum = datumKind;
            crs.HeightKind = heightKind;

            return crs;
        }

        /// <summary>
        /// Same defaults as the overload above, for the CoordSysKind and GeodeticDatumKind enums.
        /// </summary>
        private static ICoordinateReferenceSystem CreateCoordinateReferenceSystem(
               CoordSysKind coordinateKindType,
               bool isCoordinateKindTypeSpecified,
               HeXml.V19.GeodeticDatumKind geodeticDatumKindType,
               bool isGeodeticDatumKindTypeSpecified,
               HeightKindType heightKindType,
               bool isHeightKindTypeSpecified)
        {
            CoordinateSystemKind coordinateSystemKind;
            Dom.GeodeticDatumKind datumKind;
            HeightKind heightKind;

            coordinateSystemKind = isCoordinateKindTypeSpecified ? ToCoordinateSystemKind(coordinateKindType) : CoordinateSystemKind.Grid;
            datumKind = isGeodeticDatumKindTypeSpecified ? ToGeodeticDatumKind(geodeticDatumKindType) : Dom.GeodeticDatumKind.Local;
            heightKind = isHeightKindTypeSpecified ? ToHeightKind(heightKindType) : HeightKind.Orthometric;

            var crs = new CoordinateReferenceSystem
            {
                CoordinateSystem = coordinateSystemKind,
                GeodeticDatum = datumKind
            };

            crs.HeightKind = heightKind;

            return crs;
        }

        /// <summary>
        /// Copies code, description and the two annotations onto the point's info, creating the
        /// info first if the point has none. A null point or null annotations make this a no-op.
        /// </summary>
        private static void ProcessAnnotations(object technicalPoint, object hexagonPointAnnotations)
        {
            Sprout.Dom.IPointInfo pointInfo;

            if (technicalPoint == null || hexagonPointAnnotations == null)
            {
                return;
            }

            // The info has to exist before it is read back and filled in below.
#if OTHER_DOMAIN_VERSION // object.GetPointInfo, object.SetPointInfo
            if (technicalPoint.GetPointInfo() == null)
            {
                technicalPoint.SetPointInfo(new Sprout.Dom.PointInfo());
            }
#endif

#if OTHER_DOMAIN_VERSION // object.GetPointInfo
            pointInfo = (IPointInfo)technicalPoint.GetPointInfo();
#endif

            // Empty or null source values are skipped, so an existing value on the point is never
            // cleared by a blank field.
#if OTHER_DOMAIN_VERSION // object.GetCode
            if (!string.IsNullOrEmpty(hexagonPointAnnotations.GetCode()))
            {
#if OTHER_DOMAIN_VERSION // IPointInfo.Code
                pointInfo.Code = hexagonPointAnnotations.GetCode();
#endif
            }
#endif

#if OTHER_DOMAIN_VERSION // object.GetDescription
            if (!string.IsNullOrEmpty(hexagonPointAnnotations.GetDescription()))
            {
#if OTHER_DOMAIN_VERSION // IPointInfo.Description
                pointInfo.Description = hexagonPointAnnotations.GetDescription();
#endif
            }
#endif

            // The annotations object must be a HexagonLandXMLPointAnnotations here, or the cast
            // throws.
            if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation1))
            {
#if OTHER_DOMAIN_VERSION // pointInfo assigned in a guarded statement
                pointInfo.Annotation1 = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation1;
#endif
            }

            if (!string.IsNullOrEmpty(((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation2))
            {
#if OTHER_DOMAIN_VERSION // pointInfo assigned in a guarded statement
                pointInfo.Annotation2 = ((HexagonLandXMLPointAnnotations)hexagonPointAnnotations).annotation2;
#endif
            }
        }

        /// <summary>
        /// Ellipsoidal coordinates map to Geographic; any other value gives Undefined.
        /// </summary>
        private static CoordinateSystemKind ToCoordinateSystemKind(
            CoordSysKind hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case CoordSysKind.Cartesian:
                    return CoordinateSystemKind.Cartesian;

                case CoordSysKind.Ellipsoidal:
                    return CoordinateSystemKind.Geographic;

                case CoordSysKind.Grid:
                    return CoordinateSystemKind.Grid;

                case CoordSysKind.Vertical:
                    return CoordinateSystemKind.Vertical;
            }

            return CoordinateSystemKind.Undefined;
        }

        /// <summary>
        /// Same mapping as the CoordSysKind overload, for the lower-case enum.
        /// </summary>
        private static CoordinateSystemKind ToCoordinateSystemKind(
            CoordinateKindType hexagonCoordinatesSystemKind)
        {
            switch (hexagonCoordinatesSystemKind)
            {
                case CoordinateKindType.cartesian:
                    return CoordinateSystemKind.Cartesian;

                case CoordinateKindType.ellipsoidal:
                    return CoordinateSystemKind.Geographic;

                case CoordinateKindType.grid:
                    return CoordinateSystemKind.Grid;

                case CoordinateKindType.vertical:
                    return CoordinateSystemKind.Vertical;
            }

            return CoordinateSystemKind.Undefined;
        }

        /// <summary>
        /// Only Earth and Local are carried over; every other datum kind gives Undefined.
        /// </summary>
        private static Dom.GeodeticDatumKind ToGeodeticDatumKind(
            HeXml.V19.GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            if (hexagonGeodeticDatumKind == HeXml.V19.GeodeticDatumKind.Earth)
            {
                return Dom.GeodeticDatumKind.Earth;
            }

            if (hexagonGeodeticDatumKind == HeXml.V19.GeodeticDatumKind.Local)
            {
                return Dom.GeodeticDatumKind.Local;
            }

            return Dom.GeodeticDatumKind.Undefined;
        }

        private static Dom.GeodeticDatumKind ToGeodeticDatumKind(
            GeodeticDatumKindType hexagonGeodeticDatumKind)
        {
            if (hexagonGeodeticDatumKind == GeodeticDatumKindType.Earth)
            {
                return Dom.GeodeticDatumKind.Earth;
            }

            if (hexagonGeodeticDatumKind == GeodeticDatumKindType.Local)
            {
                return Dom.GeodeticDatumKind.Local;
            }

            return Dom.GeodeticDatumKind.Undefined;
        }

        /// <summary>
        /// Unlisted values fall back to Undefined, the same as the explicit undefined case.
        /// </summary>
        private static HeightKind ToHeightKind(
            HeightKindType hexagonHeightKind)
        {
            switch (hexagonHeightKind)
            {
                case HeightKindType.undefined:
                    return HeightKind.Undefined;

                case HeightKindType.ellipsoidal:
                    return HeightKind.Ellipsoidal;

                case HeightKindType.orthometric:
                    return HeightKind.Orthometric;
            }

            return HeightKind.Undefined;
        }

        /// <summary>
        /// Indefinite and any unlisted class both map to Undefined.
        /// </summary>
        private static PointRole ToPointRole(PointClassType hexagonPointClass)
        {
            switch (hexagonPointClass)
            {
                case PointClassType.control:
                    return PointRole.Control;

                case PointClassType.adjusted:
                    return PointRole.Adjusted;

                case PointClassType.reference:
                    return PointRole.Reference;

                case PointClassType.averaged:
                    return PointRole.Averaged;

                case PointClassType.measured:
                    return PointRole.Measured;

                case PointClassType.navigated:
                    return PointRole.Navigated;

                case PointClassType.estimated:
                    return PointRole.Estimated;

                case PointClassType.indefinite:
                    return PointRole.Undefined;
            }

            return PointRole.Undefined;
        }

        /// <summary>
        /// The class is mapped first and the subclass only refines certain classes, so a subclass
        /// that does not match its class (for example TPS on a control point) leaves the class role
        /// unchanged.
        /// </summary>
        private static PointRole ToPointRole(
            PointClassType hexagonPointClass,
            SubClassType hexagonPointSubClass)
        {
            var statusFlag = ToPointRole(hexagonPointClass);

            switch (hexagonPointSubClass)
            {
                case SubClassType.none:
                    break; // no-op

                case SubClassType.TPS:
                    if (statusFlag == PointRole.Measured)
                    {
                        statusFlag = PointRole.ObservedTps;
                    }

                    if (statusFlag == PointRole.Reference)
                    {
                        statusFlag = PointRole.ReferenceTPS;
                    }

                    break;

                case SubClassType.GPScode:
                    if (statusFlag == PointRole.Measured)
                    {
                        statusFlag = PointRole.ObservedGpsCode;
                    }

                    break;

                case SubClassType.GPSfloat:
                    if (statusFlag == PointRole.Measured)
                    {
                        statusFlag = PointRole.ObservedGpsFloat;
                    }

                    break;

                case SubClassType.GPSphase:
                    if (statusFlag == PointRole.Measured)
                    {
                        statusFlag = PointRole.ObservedGpsPhase;
                    }

                    break;

                // Level is the only subclass that refines adjusted points, and it also refines
                // reference points, like TPS.
                case SubClassType.level:
                    if (statusFlag == PointRole.Measured)
                    {
                        statusFlag = PointRole.ObservedLevel;
                    }
                    else if (statusFlag == PointRole.Reference)
                    {
                        statusFlag = PointRole.ReferenceLevel;
                    }
                    else if (statusFlag == PointRole.Adjusted)
                    {
                        statusFlag = PointRole.AdjustedLevel;
                    }

                    break;

                // These subclasses carry no distinct role, so the role from the point class is
                // kept as it is.
                case SubClassType.GPShiddenpoint:
                    break; // no-op

                case SubClassType.coordGeom:
                    break; // no-op

                case SubClassType.heightOnly:
                    break; // no-op

                case SubClassType.positionOnly:
                    break; // no-op

                case SubClassType.positionAndHeight:
                    break; // no-op

                case SubClassType.GPSphasexRTK:
                    // This is the only subclass that also refines a navigated point, not just a
                    // measured one.
                    if (statusFlag == PointRole.Measured || statusFlag == PointRole.Navigated)
                    {
                        statusFlag = PointRole.ObservedGpsPhaseXRtk;
                    }

                    break;

                case SubClassType.GPSPPPconverging:
                    if (statusFlag == PointRole.Measured)
                    {
                        statusFlag = PointRole.ObservedGpsPppConverging;
                    }

                    break;

                case SubClassType.GPSPPPconverged:
                    if (statusFlag == PointRole.Measured)
                    {
                        statusFlag = PointRole.ObservedGpsPppConverged;
                    }

                    break;
            }

            return statusFlag;
        }

        /// <summary>
        /// Maps a line style to the integer stroke pattern the document model stores. Solid and any
        /// unlisted style both yield 0, so an unknown style draws as solid.
        /// </summary>
        private static int ToStrokePattern(LineStyleType lineStyleType)
        {
            switch (lineStyleType)
            {
                case LineStyleType.Solid:
                    return 0;
                // These fixed values must stay as they are for existing line styles to draw the
                // same way after import.
                case LineStyleType.Dash:
                    return 61680;
                case LineStyleType.Dot:
                    return 43690;
                case LineStyleType.DashDot:
                    return 62194;
                case LineStyleType.DashDotDot:
                    return 64250;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Builds the accuracy figure for a point. Returns null when either argument is null, or
        /// when none of the six cofactor terms is present, even if a mean error was given.
        /// </summary>
        private IQuality CreateQuality(QualityType qualityType, Func<double, double> unitConversion)
        {
            if (qualityType == null || unitConversion == null)
            {
                return null;
            }

            // With no mean error in the file, 1.0 is used so that the cofactor terms keep their
            // own scale.
            double meanError = 1.0;

            if (qualityType.MeanErrorSpecified)
            {
                // Only the mean error goes through the unit conversion; the cofactor terms are
                // copied as they are.
                meanError = unitConversion(qualityType.MeanError);
            }

            if (qualityType.QxxSpecified || qualityType.QxySpecified || qualityType.QxzSpecified || qualityType.QyySpecified || qualityType.QyzSpecified || qualityType.QzzSpecified)
            {
                // Terms that are not specified keep the default of the Quality class, so a partial
                // matrix is allowed.
                var quality = new Dom.Quality { MeanError = meanError };

                if (qualityType.QxxSpecified)
                {
                    quality.Q11 = qualityType.Qxx;
                }

                if (qualityType.QxySpecified)
                {
                    quality.Q12 = qualityType.Qxy;
                }

                if (qualityType.QxzSpecified)
                {
                    quality.Q13 = qualityType.Qxz;
                }

                if (qualityType.QyySpecified)
                {
                    quality.Q22 = qualityType.Qyy;
                }

                if (qualityType.QyzSpecified)
                {
                    quality.Q23 = qualityType.Qyz;
                }

                if (qualityType.QzzSpecified)
                {
                    quality.Q33 = qualityType.Qzz;
                }

                return quality;
            }

            return null;
        }
    }
}
