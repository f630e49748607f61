using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// HeXml16 File Export handling and routine
    /// </summary>
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        private HexagonLandXMLPoint CreateHexagonLandXMLPoint(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null) {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            // The reference lookup may replace technicalPoint itself, so everything below works on
            // the point it resolved to; when no reference is found the point is skipped by
            // returning null.
            if (!TryGetCgPointReference(ref technicalPoint, out var cgPointReference)) {
                return null;
            }

            // isControl follows the averaging setting: a point forced out of averaging is not
            // written as a control point.
            var point = new HexagonLandXMLPoint
            {
                CgPointReference = cgPointReference,
#if OTHER_DOMAIN_VERSION
                Class = technicalPoint.Class.ToClassType(),
#endif
                isFixed = true,
                isControl = !technicalPoint.IsAveragingUsageForceExclude(),
                isBenchMark = false,
                DisplayLinework = GetDisplayLinework(technicalPoint)
            };

            // The class gives a first subclass, which the position dimension below may override.
#if OTHER_DOMAIN_VERSION
            var subClass = technicalPoint.Class.ToSubClassType();
#endif

            // Point code
            var abstractPoint = technicalPoint.AbstractPoint;
            if (abstractPoint?.CodeInstances != null && abstractPoint.CodeInstances.Any()) {
                // Only the first code instance is exported; any further codes on the point are
                // dropped.
                point.PointCode = CreatePointCode(abstractPoint.CodeInstances.FirstOrDefault());
            }
            else {
                point.PointCode = null;
            }

            // Annotations
            if (technicalPoint.Info != null) {
                // The note is copied into the comment only when the comment object already exists;
                // this block never creates one.
                if (point.Comment != null && !string.IsNullOrEmpty(technicalPoint.Info.Note)) {
                    point.Comment.Text = technicalPoint.Info.Note;
                }

#if OTHER_DOMAIN_VERSION
                if (technicalPoint.Info.HasAnnotations()) {
                    point.Note = technicalPoint.Info.Note;
                }
#endif
            }

            var position = technicalPoint.Position;
            if (position != null) {
                // Dimension Full is written like HorizontalAndVertical, so the file cannot tell
                // them apart.
#if OTHER_DOMAIN_VERSION
                if (technicalPoint.HasDimension()) {
                    switch (position.Dimension) {
                        case DimensionKind.Horizontal:
                            subClass = SubClassType.positionOnly;
                            break;
                        case DimensionKind.Full:
                        case DimensionKind.HorizontalAndVertical:
                            subClass = SubClassType.positionAndHeight;
                            break;
                        case DimensionKind.Vertical:
                            subClass = SubClassType.heightOnly;
                            break;
                    }
                }
#endif

                var crs = position.CRS;
                // Coordinates and quality are written only when the position has a horizontal or
                // height part and a reference system.
                if ((position.HasXY() || position.HasZ()) && crs != null) {
#if OTHER_DOMAIN_VERSION
                    point.CoordinateSystemName = crs.Name;
#endif

                    if (point.Coordinates != null) {
                        CoordinateTypeCoordinatesWGS84 wgs84Coordinates = null;
                        CoordinateTypeCoordinatesLocal localCoordinates = null;

                        switch (crs.GeodeticDatum) {
                            case Alrinor.Sprout.Dom.GeodeticDatumKind.Wgs84:
                                wgs84Coordinates = new CoordinateTypeCoordinatesWGS84();

                                switch (crs.CoordinateSystem) {
                                    case CoordinateSystemKind.Cartesian:
                                        wgs84Coordinates.Cartesian = CreateCartesianCoordinateType(position);

                                        // The conversion works on a copy so the point's own
                                        // position stays Cartesian; when it fails the geodetic
                                        // block is left out and only Cartesian values are written.
                                        var ellipsoidalPosition = new Position(position);
                                        if (ellipsoidalPosition.ConvertWGS84CartesianToEllipsoidal()) {
                                            wgs84Coordinates.Geodetic = CreateCoordinateTypeCoordinatesWgs84Geodetic(ellipsoidalPosition);
                                        }

                                        // Local coordinates for a global datum are derived from
                                        // the extended position and may stay null when none can be
                                        // computed.
                                        localCoordinates = CreateLocalCoordinateType(technicalPoint);
                                        break;
                                    case CoordinateSystemKind.Ellipsoidal:
                                        wgs84Coordinates.Geodetic = CreateCoordinateTypeCoordinatesWgs84Geodetic(position);

                                        // Same as the Cartesian case in reverse: the copy is
                                        // converted and the Cartesian block is written only on
                                        // success.
                                        var cartesianPosition = new Position(position);
                                        if (cartesianPosition.ConvertWGS84EllipsoidalToCartesian()) {
                                            wgs84Coordinates.Cartesian = CreateCartesianCoordinateType(cartesianPosition);
                                        }

                                        localCoordinates = CreateLocalCoordinateType(technicalPoint);
                                        break;
                                    default:
                                        // Returning null here drops the whole point, not only its
                                        // coordinates.
                                        Logger.Warn("Point {0} has an unsupported combination of geodetic datum {1} and coordinate system {2}.", technicalPoint, crs.GeodeticDatum, crs.CoordinateSystem);
                                        return null;
                                }
                                break;
                            case Alrinor.Sprout.Dom.GeodeticDatumKind.Local:
                                localCoordinates = new CoordinateTypeCoordinatesLocal();

                                switch (crs.CoordinateSystem) {
                                    case CoordinateSystemKind.None:
                                        break;
                                    case CoordinateSystemKind.Cartesian:
                                        localCoordinates.Cartesian = CreateCartesianCoordinateType(position);
                                        // The local block already holds the measured Cartesian
                                        // values; the derived call fills only the forms still
                                        // empty, so the measured values are never overwritten.
                                        CreateLocalCoordinateType(technicalPoint, ref localCoordinates);
                                        break;
                                    case CoordinateSystemKind.Ellipsoidal:
                                        localCoordinates.Geodetic = CreateGeodeticCoordinateType(position);
                                        CreateLocalCoordinateType(technicalPoint, ref localCoordinates);
                                        break;
                                    // Grid and projected systems write only the grid form;
                                    // geodetic and Cartesian are cleared on purpose and no derived
                                    // forms are added.
                                    case CoordinateSystemKind.Grid:
                                    case CoordinateSystemKind.Projected:
                                        localCoordinates.Grid = CreateGridCoordinateType(position);
                                        localCoordinates.Geodetic = null;
                                        localCoordinates.Cartesian = null;
                                        break;
                                    default:
                                        throw new ArgumentOutOfRangeException(nameof(technicalPoint), string.Format(CultureInfo.InvariantCulture, "Unsupported coordinate system."));
                                }
                                break;
                        }

                        // For a local datum WGS84 stays null, and for a datum outside the cases
                        // above both blocks are written as null.
                        point.Coordinates.WGS84 = wgs84Coordinates;
                        point.Coordinates.Local = localCoordinates;
                    }

                    point.PointQuality = CreatePointQuality(technicalPoint);
                }
            }

            // The subclass is marked as specified only when it is not the enum default, so the
            // default value is never written to the file.
#if OTHER_DOMAIN_VERSION
            if (subClass != default(SubClassType)) {
                point.subclassSpecified = true;
                point.subclass = subClass;
            }
#endif

            // Images
            if (this.assignedImages != null && this.assignedImages.TryGetValue((IMetadataProvider)technicalPoint, out var images)) {
                var docFileRefs = new List<DocFileRef>(images.Count);
                docFileRefs.AddRange(images.Select(ToDocFileRef));
                point.DocFileRef = docFileRefs.ToArray();
            }

            return point;
        }

        /// <summary>
        /// Create derived coordinate type of technical points
        /// </summary>
        /// <param name="technicalPoint"></param>
        /// <param name="coordinateTypeCoordinatesLocal"></param>
        private void CreateLocalCoordinateType(ITechnicalPoint technicalPoint, ref CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal)
        {
            if (coordinateTypeCoordinatesLocal == null)
            {
                coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
            }

#if OTHER_DOMAIN_VERSION
            var extendedPosition = new ExtendedPosition(technicalPoint, this.DataContext.OrdinateProvider, this.DataContext.GeomaticsProject.TransformationSetProvider);
#endif

            if (coordinateTypeCoordinatesLocal.Grid == null)
            {
#if OTHER_DOMAIN_VERSION
                if (extendedPosition.LocalGridPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Grid = CreateGridCoordinateType(extendedPosition.LocalGridPosition);
                }
#endif
            }

            if (coordinateTypeCoordinatesLocal.Cartesian == null)
            {
#if OTHER_DOMAIN_VERSION
                if (extendedPosition.LocalCartesianPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Cartesian = CreateCartesianCoordinateType(extendedPosition.LocalCartesianPosition);
                }
#endif
            }

            if (coordinateTypeCoordinatesLocal.Geodetic == null)
            {
#if OTHER_DOMAIN_VERSION
                if (extendedPosition.LocalEllipsoidalPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Geodetic = CreateGeodeticCoordinateType(extendedPosition.LocalEllipsoidalPosition);
                }
#endif
            }
        }

        /// <summary>
        /// Creates local coordinate type of technical point
        /// </summary>
        /// <param name="technicalPoint"></param>
        /// <returns></returns>
        private CoordinateTypeCoordinatesLocal CreateLocalCoordinateType(ITechnicalPoint technicalPoint)
        {
            CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal = null;

#if OTHER_DOMAIN_VERSION
            var extendedPosition = new ExtendedPosition(technicalPoint, this.DataContext.OrdinateProvider, this.DataContext.GeomaticsProject.TransformationSetProvider);
#endif

            // The container is created lazily by whichever form comes first, so an empty local
            // block is never returned.
#if OTHER_DOMAIN_VERSION
            if (extendedPosition.LocalGridPosition != null)
            {
                coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal
                {
                    Grid = CreateGridCoordinateType(extendedPosition.LocalGridPosition)
                };
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (extendedPosition.LocalCartesianPosition != null)
            {
                if(coordinateTypeCoordinatesLocal == null)
                {
                    coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                }

                coordinateTypeCoordinatesLocal.Cartesian = CreateCartesianCoordinateType(extendedPosition.LocalCartesianPosition);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (extendedPosition.LocalEllipsoidalPosition != null)
            {
                if (coordinateTypeCoordinatesLocal == null)
                {
                    coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                }

                coordinateTypeCoordinatesLocal.Geodetic = CreateGeodeticCoordinateType(extendedPosition.LocalEllipsoidalPosition);
            }
#endif

            return coordinateTypeCoordinatesLocal;
        }

        private IEnumerable<CgPoints> CreatePoints()
        {
            // Display linework must be prepared before any point is built, because
            // CreateHexagonLandXMLPoint reads it through GetDisplayLinework.
            PrepareDisplayLinework();

            var returnValue = new List<CgPoints>();
            var cgPoints = new List<CgPoint>();

            // Only active, non-deleted points are exported; they are ordered by measurement record
            // descending and then deduplicated by reference identity, so when two points resolve
            // to the same reference the first kept is the one with the highest record.
            foreach (var technicalPoint in DataContext.GetFiltered(
                    QueryCache.TechnicalPoints
#if OTHER_DOMAIN_VERSION // TechnicalPoint.IsActive/IsDeleted, IPointInfo.Measurement
                    .Where(tp => tp.IsActive && !tp.IsDeleted)
#endif
                    )
                    .WhereNotNull().Select(GetCgPointReference)
#if OTHER_DOMAIN_VERSION // TechnicalPoint.IsActive/IsDeleted, IPointInfo.Measurement
                    .OrderByDescending(ele => ele.Info.Measurement.Record)
#endif
                    .ToHashSet(IdentityComparer<ITechnicalPoint>.Instance))
            {

                if (technicalPoint.AbstractPoint != null)
                {
                    var cgPoint = CreateCgPoint(technicalPoint);

                    if (cgPoint != null)
                    {
                        cgPoints.Add(cgPoint);

                        // The extended point is added only when the plain CgPoint was created,
                        // which keeps both lists in step; the added value may still be null if the
                        // reference lookup or the datum and system check fails.
                        this.hexagonXmlPoints.Add(CreateHexagonLandXMLPoint(technicalPoint));
                    }
                }
            }
            // All points go into a single CgPoints group, even when none were found, in which case
            // the array is empty.
            returnValue.Add(new CgPoints { CgPoint = cgPoints.ToArray() });
            return returnValue;
        }
    }
}
