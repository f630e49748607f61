using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the grid block for a position, or returns null when the position has no reference
        /// system or its system is neither Grid nor LocalGrid. Easting comes from X and northing
        /// from Y, both in LinearUnit.
        /// </summary>
        private GridCoordinateType CreateGridCoordinateType(IPosition position)
        {
            GridCoordinateType gridType;

            ICoordinateReferenceSystem crs = (ICoordinateReferenceSystem)position.CRS;

            if (crs == null) return null;

            if (crs.CoordinateSystem != CoordinateSystemKind.Grid && crs.CoordinateSystem != CoordinateSystemKind.LocalGrid) return null;

            gridType = new GridCoordinateType();

            if (position.HasXY())
            {
                gridType.nSpecified = true;
                gridType.e = position.X.ToDistanceInUnit(LinearUnit);
                gridType.eSpecified = true;
                gridType.n = position.Y.ToDistanceInUnit(LinearUnit);
            }

            // A grid block with only easting and northing is still returned when the position has
            // no height.
            if (!position.HasZ()) return gridType;

            // Height goes to elevation for heights above mean sea level and to hghthO for WGS84
            // ellipsoidal heights. Any other height kind is left out, while easting and northing
            // are kept.
            if (crs.HeightKind == HeightKind.ElevationAboveMsl)
            {
                gridType.elevationSpecified = true;
                gridType.elevation = position.GetZ().ToDistanceInUnit(HeightUnit);
            }
            else if (crs.HeightKind == HeightKind.EllipsoidalWgs84)
            {
                gridType.hghthOSpecified = true;
                gridType.hghthO = position.GetZ().ToDistanceInUnit(HeightUnit);
            }

            return gridType;
        }

        /// <summary>
        /// Creates the application-results container only once, so any results already on
        /// rawHexagonLandXml are kept.
        /// </summary>
        private void CreateHexagonApplicationResults()
        {
            if (rawHexagonLandXml.ApplicationResults == null)
            {
                rawHexagonLandXml.ApplicationResults = new HexagonLandXMLApplicationResults();
            }
        }

        /// <summary>
        /// Builds one exported point, or returns null when no unique id can be resolved or when a
        /// WGS84 point uses a coordinate system other than Cartesian or Geodetic. Throws when
        /// technicalPoint is null.
        /// </summary>
        private HexagonLandXMLPoint CreateHexagonLandXMLPoint(ITechnicalPoint technicalPoint, string uniqueId = null)
        {
            if (technicalPoint is null)
                throw new ArgumentNullException(nameof(technicalPoint));

            // The reference lookup only runs when no id was passed in, and it may replace
            // technicalPoint through ref. Everything below then reads from the point it resolved
            // to.
            if (string.IsNullOrEmpty(uniqueId) && !TryGetCgPointReference(ref technicalPoint, out uniqueId))
            {
                return null;
            }

            HexagonLandXMLPoint point = new HexagonLandXMLPoint();
            point.objName = uniqueId;
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Averaging
            point.averageUsage = ToAverageUsage(technicalPoint.Averaging());
#endif
            point.averageUsageSpecified = true;
            // The state is computed as the inverse of DoNotUpdate, but the Specified flag stays
            // false, so the value is not written out.
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.DoNotUpdate
            point.averageState = !technicalPoint.DoNotUpdate();
#endif
            point.averageStateSpecified = false;
            point.lineworkFlag = GetDisplayLinework(technicalPoint);

            // This is the default subclass taken from averaging. A control point with a known
            // dimension overrides it further down.
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Averaging
            SubClassType subClass = ToSubClassType(technicalPoint.Averaging());
#endif
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Abstract
            IAbstractPoint abstractPoint = (IAbstractPoint)technicalPoint.Abstract();
#endif
#if OTHER_DOMAIN_VERSION // abstractPoint guarded above
            if (abstractPoint?.CodeInstances != null && abstractPoint.CodeInstances.Any())
            {
                // Only the first code instance is exported. The other instances are dropped.
                point.PointCode = CreatePointCode(abstractPoint.CodeInstances.FirstOrDefault());
            }
            else
            {
                point.PointCode = null;
            }
#endif

#if OTHER_DOMAIN_VERSION // ITechnicalPoint.PointInfo
            if (technicalPoint.PointInfo() != null)
            {
                // A note is only written as the code's comment, so a point without a code loses
                // its note.
                if (point.PointCode != null && !string.IsNullOrEmpty(technicalPoint.PointInfo().Note))
                {
                    point.PointCode.comment = technicalPoint.PointInfo().Note;
                }

                if (technicalPoint.PointInfo().HasAnnotations())
                {
                    point.Annotations = CreatePointAnnotations(technicalPoint.PointInfo());
                }
            }
#endif

#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Position
            IPosition position = technicalPoint.Position();
#endif
#if OTHER_DOMAIN_VERSION // position guarded above
            if (position != null)
            {
                if (technicalPoint.IsControl())
                {
                    // A control point's subclass follows its stored dimensions. For example, Xyzm
                    // is treated like Xyz, and the M value has no effect.
#if OTHER_DOMAIN_VERSION // CS1955 Non-invocable member 'IPosition.Dimension' cannot be used like a metho
                    switch (position.Dimension())
                    {
                        case DimensionKind.XY:
                            subClass = SubClassType.positionOnly;
                            break;
                        case DimensionKind.Xyz:
                        case DimensionKind.Xyzm:
                            subClass = SubClassType.positionAndHeight;
                            break;
                        case DimensionKind.Z:
                            subClass = SubClassType.heightOnly;
                            break;
                    }
#endif
                }

                ICoordinateReferenceSystem crs = (ICoordinateReferenceSystem)position.CRS;
                // Coordinates and quality are only written when there is a horizontal or height
                // component and a reference system. A point without them still goes out with name
                // and code.
                if ((position.HasXY() || position.HasZ()) && crs != null)
                {
                    point.Coordinates = CreateCoordinateTypeCoordinates(crs);
                    if (point.Coordinates != null)
                    {
                        CoordinateTypeCoordinatesWGS84 wgs84 = null;
                        CoordinateTypeCoordinatesLocal local = null;
                        // Datums other than WGS84 and Local leave both blocks null.
                        switch (crs.GeodeticDatum)
                        {
                            case GeodeticDatumKind.Wgs84:
                                wgs84 = new CoordinateTypeCoordinatesWGS84();
                                switch (crs.CoordinateSystem)
                                {
                                    case CoordinateSystemKind.Cartesian:
                                    {
                                        wgs84.Cartesian = CreateCartesianCoordinateType(position);
                                        // The conversion runs on a copy, so the source position
                                        // keeps its original form. The second form is added only
                                        // if the conversion succeeds.
                                        var pos = new Position(position);
                                        if (pos.ConvertWGS84CartesianToEllipsoidal())
                                        {
                                            wgs84.Geodetic = CreateCoordinateTypeCoordinatesWgs84Geodetic(pos);
                                        }

                                        local = CreateLocalCoordinateType(technicalPoint);
                                        break;
                                    }
                                    case CoordinateSystemKind.Geodetic:
                                    {
                                        wgs84.Geodetic = CreateCoordinateTypeCoordinatesWgs84Geodetic(position);
                                        var pos = new Position(position);
                                        if (pos.ConvertWGS84EllipsoidalToCartesian())
                                        {
                                            wgs84.Cartesian = CreateCartesianCoordinateType(pos);
                                        }

                                        local = CreateLocalCoordinateType(technicalPoint);
                                        break;
                                    }
                                    default:
                                        wgs84.Cartesian = null;
                                        wgs84.Geodetic = null;
                                        // For the WGS84 datum, any other coordinate system drops
                                        // the whole point instead of writing it without
                                        // coordinates.
                                        Logger.Warn("Point {0} skipped: datum {1} with coordinate system {2} is not supported.", technicalPoint, crs.GeodeticDatum, crs.CoordinateSystem);
                                        return null;
                                }
                                break;
                            case GeodeticDatumKind.Local:
                                local = new CoordinateTypeCoordinatesLocal();
                                switch (crs.CoordinateSystem)
                                {
                                    // An Unknown local system still writes an empty local block.
                                    case CoordinateSystemKind.Unknown:
                                        break;
                                    case CoordinateSystemKind.Cartesian:
                                        local.Cartesian = CreateCartesianCoordinateType(position);
                                        CreateLocalCoordinateType(technicalPoint, ref local);
                                        break;
                                    case CoordinateSystemKind.Geodetic:
                                        local.Geodetic = CreateGeodeticCoordinateType(position);
                                        CreateLocalCoordinateType(technicalPoint, ref local);
                                        break;
                                    case CoordinateSystemKind.Grid:
                                    // For grid input only the grid block is written, and the
                                    // derived local positions are not added.
                                    case CoordinateSystemKind.LocalGrid:
                                        local.Grid = CreateGridCoordinateType(position);
                                        local.Geodetic = null;
                                        local.Cartesian = null;
                                        break;
                                    default:
                                        throw new ArgumentOutOfRangeException(nameof(technicalPoint), string.Format(CultureInfo.InvariantCulture, "Encountered invalid enum value."));
                                }
                                break;
                        }

                        point.Coordinates.WGS84 = wgs84;
                        point.Coordinates.Local = local;
                    }

                    point.PointQuality = CreatePointQuality(technicalPoint);
                }
            }
#endif

            // The default enum value means no subclass, so the flag and the attribute are left
            // unset.
#if OTHER_DOMAIN_VERSION // subClass guarded above
            if (subClass != default(SubClassType))
            {
                point.subclassSpecified = true;
                point.subclass = subClass;
            }
#endif

            // The images are looked up with the point cast to IMetadataProvider. A point that does
            // not implement that interface throws an InvalidCastException here.
            if (assignedImages != null && assignedImages.TryGetValue((IMetadataProvider)technicalPoint, out IList<Image> images))
            {
                var docFileRefs = new List<DocFileRef>(images.Count);
                docFileRefs.AddRange(images.Select(LandXml12FileExport.ToDocFileRef));
                point.DocFileRef = docFileRefs.ToArray();
            }

            return point;
        }

        /// <summary>
        /// Fills only the local blocks that are still null, so a block already taken from the
        /// source position is never overwritten by a derived one. A null reference is first
        /// replaced with a new block.
        /// </summary>
        private void CreateLocalCoordinateType(ITechnicalPoint technicalPoint, ref CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal)
        {
            if (coordinateTypeCoordinatesLocal == null)
            {
                coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
            }

            // The derived local grid, ellipsoidal and Cartesian positions are worked out from the
            // data context's Ordin and TransSet. Any of them may be null, and a null one leaves
            // its block empty.
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'ITechnicalPoint' to 'IPosition', DataContext.Ordin, DataContext.TransSet
            var extPos = new ExtendedPosition(technicalPoint, DataContext.Ordin(), DataContext.TransSet());
#endif

            if (coordinateTypeCoordinatesLocal.Grid == null)
            {
#if OTHER_DOMAIN_VERSION // extPos guarded above
                if (extPos.LocalGridPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Grid = CreateGridCoordinateType(extPos.LocalGridPosition);
                }
#endif
            }
            if (coordinateTypeCoordinatesLocal.Geodetic == null)
            {
#if OTHER_DOMAIN_VERSION // extPos guarded above
                if (extPos.LocalEllipsoidalPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Geodetic = CreateGeodeticCoordinateType(extPos.LocalEllipsoidalPosition);
                }
#endif
            }
            if (coordinateTypeCoordinatesLocal.Cartesian == null)
            {
#if OTHER_DOMAIN_VERSION // extPos guarded above
                if (extPos.LocalCartesianPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Cartesian = CreateCartesianCoordinateType(extPos.LocalCartesianPosition);
                }
#endif
            }
        }
    }
}
