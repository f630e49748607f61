using System.Collections.Generic;
using System.Globalization;

using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
        private static PointRole ToPointRole(PointClassType hexagonPointClass,
                                             SubClassType hexagonPointSubClass)
        {
            // The base role comes from the class alone; the subclass only refines some roles, and
            // any combination not listed below keeps the base role unchanged.
            var pointRole = ToPointRole(hexagonPointClass);

            {
                switch (hexagonPointSubClass)
                {
                    case SubClassType.TPS:
                        {
                            switch (pointRole)
                            {
                                case PointRole.Measured:
                                    pointRole = PointRole.TpsMeasured;

                                    break;
                                case PointRole.Averaged:
                                    pointRole = PointRole.AveragedTps;

                                    break;
                            }
                        }

                        break;
                    case SubClassType.GPScode:
                        {
                            if (pointRole == PointRole.Measured)
                            {
                                pointRole = PointRole.MeasuredGpsCode;
                            }
                        }

                        break;
                    case SubClassType.GPSfloat:
                        {
                            if (pointRole == PointRole.Measured)
                            {
                                pointRole = PointRole.MeasuredGpsFloat;
                            }
                        }

                        break;
                    case SubClassType.GPSphase:
                        {
                            if (pointRole == PointRole.Measured)
                            {
                                pointRole = PointRole.MeasuredGpsPhase;
                            }
                        }

                        break;
                    // Unlike the other GPS subclasses, RTK phase also upgrades Unclassified
                    // points, so an unclassified RTK point becomes MeasuredGpsPhaseRtk.
                    case SubClassType.GPSphasexRTK:
                        {
                            switch (pointRole)
                            {
                                case PointRole.Measured:
                                case PointRole.Unclassified:
                                    pointRole = PointRole.MeasuredGpsPhaseRtk;

                                    break;
                            }
                        }

                        break;
                    case SubClassType.level:
                        {
                            switch (pointRole)
                            {
                                case PointRole.Measured:
                                    pointRole = PointRole.LevelMeasured;

                                    break;
                                case PointRole.Averaged:
                                    pointRole = PointRole.AveragedLevel;

                                    break;
                            }
                        }

                        break;
                }
            }

            return pointRole;
        }

        /// <summary>
        /// Returns a 16-bit on/off stroke mask; 0 means a continuous line, and any style not listed
        /// falls back to solid.
        /// </summary>
        private static int ToStrokePattern(LineStyleType lineStyle)
        {
            switch (lineStyle)
            {
                case LineStyleType.Solid:
                    return 0;
                case LineStyleType.Dash:
                    return 0xF0F0;
                case LineStyleType.Dot:
                    return 0xAAAA;
                case LineStyleType.DashDot:
                    return 0xF2F2;
                case LineStyleType.DashDotDot:
                    return 0xFAFA;
            }

            return 0x00;
        }

        private void GetAndProcessTechnicalPoint(HexagonLandXMLPoint hexagonPoint)
        {
            TechnicalPoint technicalPoint;

            {
                // Points without a uniqueID cannot be keyed in TechnicalPoints and are skipped
                // silently.
                if (string.IsNullOrEmpty(hexagonPoint.uniqueID))
                {
                    return;
                }

                technicalPoint = this.GetTechnicalPoint(hexagonPoint.uniqueID);

                // An unknown reference is logged and a new technical point is created and
                // registered, so later lookups of this uniqueID find it instead of logging again.
                if (technicalPoint == null)
                {
                    LandXmlFileImport.Logger.Info(CultureInfo.InvariantCulture,
                                                  Resources.NotAvailablePointReference,
                                                  hexagonPoint,
                                                  hexagonPoint.uniqueID);

                    technicalPoint = new TechnicalPoint
                                         {
                                             AbstractPoint = this.GetOrCreateAbstractPoint(hexagonPoint.uniqueID),
                                             DataSource = this.DataSource
                                         };

                    this.TechnicalPoints.AddChecked(hexagonPoint.uniqueID, technicalPoint);
                }

                // An averaged point whose PointId was already seen reuses the first averaged
                // technical point, so every uniqueID of that PointId shares one instance and the
                // later record's data is not processed.
                if (hexagonPoint.@class == PointClassType.averaged &&
                    technicalPoint.AbstractPoint?.PointId != null &&
                    this.AveragedPoints.TryGetValue(technicalPoint.AbstractPoint.PointId, out var averagedPoint))
                {
                    this.TechnicalPoints[hexagonPoint.uniqueID] = averagedPoint;

                    return;
                }

                this.ProcessTechnicalPoint(technicalPoint, hexagonPoint);

                // Stored after processing so the dictionary entry is the processed instance, also
                // when a point created above replaces itself.
                this.TechnicalPoints[hexagonPoint.uniqueID] = technicalPoint;

                // Only the first averaged point per PointId is kept; TryAdd leaves an existing
                // entry in place.
                if (hexagonPoint.@class == PointClassType.averaged && technicalPoint.AbstractPoint?.PointId != null)
                {
                    this.AveragedPoints.TryAdd(technicalPoint.AbstractPoint.PointId, technicalPoint);
                }
            }
        }

        private void ProcessAnnotations(ITechnicalPoint technicalPoint,
                                        HexagonLandXMLPointAnnotations hexagonPointAnnotations)
        {
            IPointInfo pointInfo;

            {
                // PointInfo is created lazily, so annotations from several records merge into one
                // object.
                if (technicalPoint.Info == null)
                {
                    technicalPoint.Info = new PointInfo();
                }

                pointInfo = technicalPoint.Info;

                // Empty or null annotations never clear a value set earlier; only non-empty text
                // overwrites.
                if (!string.IsNullOrEmpty(hexagonPointAnnotations.annotation1))
                {
#if OTHER_DOMAIN_VERSION
                    pointInfo.SetPointAnnotation1(hexagonPointAnnotations.annotation1);
#endif
                }

                if (!string.IsNullOrEmpty(hexagonPointAnnotations.annotation2))
                {
#if OTHER_DOMAIN_VERSION
                    pointInfo.SetPointAnnotation2(hexagonPointAnnotations.annotation2);
#endif
                }

                if (!string.IsNullOrEmpty(hexagonPointAnnotations.annotation3))
                {
#if OTHER_DOMAIN_VERSION
                    pointInfo.SetPointAnnotation3(hexagonPointAnnotations.annotation3);
#endif
                }

                if (!string.IsNullOrEmpty(hexagonPointAnnotations.annotation4))
                {
#if OTHER_DOMAIN_VERSION
                    pointInfo.SetPointAnnotation4(hexagonPointAnnotations.annotation4);
#endif
                }
            }
        }

        private void ProcessPosition(IPosition position,
                                     CartesianCoordinateType hexagonPosition)
        {
            // A position without an ICoordinateReferenceSystem still gets its ordinates; only the
            // system settings are skipped.
            var crs = position.CRS as ICoordinateReferenceSystem;

            {
                if (crs != null)
                {
#if OTHER_DOMAIN_VERSION
                    crs.SetCoordinateSystemKind(CoordinateSystemKind.Geocentric);
#endif
                    // Geocentric coordinates carry no height type, so any earlier height kind is
                    // reset to Unknown.
                    crs.HeightKind = HeightKind.Unknown;
                }
            }

            {
                // NaN marks an absent ordinate, so the existing value stays; staE feeds X, staN Y
                // and hghtE Z.
                if (!double.IsNaN(hexagonPosition.staE))
                {
                    position.X = hexagonPosition.staE.ToDistance(this.LinearUnit);
                }
            }

            {
                if (!double.IsNaN(hexagonPosition.staN))
                {
                    position.Y = hexagonPosition.staN.ToDistance(this.LinearUnit);
                }
            }

            {
                if (!double.IsNaN(hexagonPosition.hghtE))
                {
                    position.Z = hexagonPosition.hghtE.ToDistance(this.LinearUnit);
                }
            }
        }

        private void ProcessPosition(IPosition position,
                                     GeodeticCoordinateType hexagonPosition)
        {
            var crs = position.CRS as ICoordinateReferenceSystem;

            {
                if (crs != null)
                {
#if OTHER_DOMAIN_VERSION
                    crs.SetCoordinateSystemKind(CoordinateSystemKind.GlobalGeodetic);
#endif

                    // Ellipsoidal height wins when both heights are given, and the Z branch below
                    // uses the same order so kind and value agree; with neither given the height
                    // kind is left as it was.
                    if (hexagonPosition.hghtESpecified)
                    {
                        crs.HeightKind = HeightKind.Ellipsoidal;
                    }
                    else if (hexagonPosition.hghtOSpecified)
                    {
                        crs.HeightKind = HeightKind.Orthometric;
                    }
                }
            }

            {
                if (hexagonPosition.latSpecified)
                {
                    // Latitude is stored in X and longitude in Y, converted from
                    // LatLongAngularUnit and kept as a plain number rather than a distance.
                    position.X = hexagonPosition.lat.ToAngle(this.LatLongAngularUnit);
                }
            }

            {
                if (hexagonPosition.lonSpecified)
                {
                    position.Y = hexagonPosition.lon.ToAngle(this.LatLongAngularUnit);
                }
            }

            {
                if (hexagonPosition.hghtESpecified)
                {
                    position.Z = hexagonPosition.hghtE.ToDistance(this.HeightUnit);
                }
                else if (hexagonPosition.hghtOSpecified)
                {
                    position.Z = hexagonPosition.hghtO.ToDistance(this.HeightUnit);
                }
            }
        }

        private void ProcessPosition(IPosition position,
                                     GridCoordinateType hexagonPosition,
                                     CoordSysKind coordSysKind)
        {
            var crs = position.CRS as ICoordinateReferenceSystem;

            {
                if (crs != null)
                {
                    // Every non-vertical grid kind is treated as a projected local system with a
                    // local datum.
#if OTHER_DOMAIN_VERSION
                    crs.SetCoordinateSystemKind(coordSysKind == CoordSysKind.Vertical
                                                    ? CoordinateSystemKind.VerticalCoordinateSystem
                                                    : CoordinateSystemKind.ProjectedLocal);
#endif

#if OTHER_DOMAIN_VERSION
                    crs.SetGeodeticDatumKind(GeodeticDatumKind.Local);
#endif

                    // For grid points orthometric height takes priority over ellipsoidal, the
                    // reverse of the geodetic case; the Z branch below follows the same order.
                    if (hexagonPosition.hghthOSpecified)
                    {
                        crs.HeightKind = HeightKind.Orthometric;
                    }
                    else if (hexagonPosition.hghtESpecified)
                    {
                        crs.HeightKind = HeightKind.Ellipsoidal;
                    }
                }
            }

            {
                // Northing goes to X and easting to Y, the swap of the Cartesian mapping, where
                // easting-like staE fills X.
                if (hexagonPosition.nSpecified)
                {
                    position.X = hexagonPosition.n.ToDistance(this.LinearUnit);
                }
            }

            {
                if (hexagonPosition.eSpecified)
                {
                    position.Y = hexagonPosition.e.ToDistance(this.LinearUnit);
                }
            }

            {
                if (hexagonPosition.hghthOSpecified)
                {
                    position.Z = hexagonPosition.hghthO.ToDistance(this.HeightUnit);
                }
                else if (hexagonPosition.hghtESpecified)
                {
                    position.Z = hexagonPosition.hghtE.ToDistance(this.HeightUnit);
                }
            }

            {
                if (coordSysKind == CoordSysKind.Vertical)
                {
                    // Vertical systems carry only a height, so the undefined-ordinate handling is
                    // told whether both plan ordinates and whether any height were present.
                    ProcessUndefinedOrdinates(position,
                                              hexagonPosition.eSpecified && hexagonPosition.nSpecified,
                                              hexagonPosition.hghthOSpecified || hexagonPosition.hghtESpecified);
                }
            }
        }
    }
}
