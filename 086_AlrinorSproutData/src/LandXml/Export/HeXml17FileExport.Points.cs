using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Geometry.Contracts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Provides methods to export <see cref="Alrinor.Sprout.Workspace.RootRepository"/> data to LandXml format.
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Creates the hexagon application results.
        /// </summary>
        private void CreateHexagonApplicationResults()
        {
            // Repeated calls keep the existing results object instead of replacing it.
            if (this.rawHexagonLandXml.ApplicationResults == null)
            {
                this.rawHexagonLandXml.ApplicationResults = new HexagonLandXMLApplicationResults();
            }
        }

        private HexagonLandXMLPoint CreateHexagonLandXMLPoint(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            string id;
            // The reference lookup takes the point by ref and may replace it, so every later read
            // uses the point it hands back. A false result drops the point from the export, and
            // the caller receives null.
            if (!this.TryGetCgPointReference(ref technicalPoint, out id))
            {
                return null;
            }

            var point = new HexagonLandXMLPoint
            {
                name = id,
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.PointClass stands in no part
                pointClass = ToPointClassType(technicalPoint.PointClass),
#endif
                averageUsageSpecified = true,
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.IsExcludedFromAverage stands in no part
                averageUsage = !technicalPoint.IsExcludedFromAverage,
#endif
                locked = false,
                displayLinework = GetDisplayLinework(technicalPoint)
            };

#if OTHER_DOMAIN_VERSION // ITechnicalPoint.PointClass stands in no part
            var hexagonSubclassType = ToSubClassType(technicalPoint.PointClass);
#endif

            var abstractPoint = technicalPoint as IAbstractPoint;
            if (abstractPoint?.CodeInstances != null && abstractPoint.CodeInstances.Any())
            {
                // Only the first code instance is exported, even when the point carries several
                // codes.
                point.PointCode = this.CreatePointCode(abstractPoint.CodeInstances.FirstOrDefault());
            }
            else
            {
                point.PointCode = null;
            }

            if (technicalPoint.Info != null)
            {
                if (point.Remark != null && !string.IsNullOrEmpty(technicalPoint.Info.Note))
                {
                    point.Remark.Text = technicalPoint.Info.Note;
                }

                if (technicalPoint.Info.HasAnnotations())
                {
                    point.PointAnnotations = CreatePointAnnotations(technicalPoint.Info);
                }
            }

#if OTHER_DOMAIN_VERSION // ITechnicalPoint.GetDesignPosition stands in no part
            var position = technicalPoint.GetDesignPosition();
#endif
#if OTHER_DOMAIN_VERSION // needs position (guarded above)
            if (position != null)
            {
                // Only design points have their subclass overridden by the position's dimension.
                // Any dimension not listed here keeps the value taken from the point class.
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.IsDesign stands in no part
                if (technicalPoint.IsDesign)
                {
                    switch (position.Dimension)
                    {
                        case DimensionKind.Two:
                            hexagonSubclassType = SubClassType.positionOnly;
                            break;

                        case DimensionKind.Three:
                        case DimensionKind.Position3DWithUncertainty:
                            hexagonSubclassType = SubClassType.positionAndHeight;
                            break;

                        case DimensionKind.One:
                            hexagonSubclassType = SubClassType.heightOnly;
                            break;
                    }
                }
#endif

                var crs = position.CoordinateReferenceSystem;
                if ((position.HasXY() || position.HasZ()) && crs != null)
                {
                    point.Coordinates = CreateCoordinateTypeCoordinates(crs);
                    if (point.Coordinates != null)
                    {
                        CoordinateTypeCoordinatesWGS84 coordinateTypeCoordinatesWgs84 = null;
                        CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal = null;

                        var datumKind = crs.GeodeticDatum;
                        if (datumKind == GeodeticDatumKind.Wgs84)
                        {
                            coordinateTypeCoordinatesWgs84 = new CoordinateTypeCoordinatesWGS84();
                            var coordinateSystemKind = crs.CoordinateSystem;
                            if (coordinateSystemKind == CoordinateSystemKind.Cartesian)
                            {
                                coordinateTypeCoordinatesWgs84.Cartesian = CreateCartesianCoordinateType(position);
                                // The conversion works on a new Position, so the Cartesian values
                                // written just above come from the unconverted position.
                                var geodeticPosition = new Position(position);
                                // If the geodetic conversion fails, Geod stays unset and only the
                                // Cartesian form is exported.
#if OTHER_DOMAIN_VERSION // Position.TryConvertToGeodetic stands in no part
                                if (geodeticPosition.TryConvertToGeodetic())
                                {
                                    coordinateTypeCoordinatesWgs84.Geod = CreateCoordinateTypeCoordinatesWgs84Geodetic(geodeticPosition);
                                }
#endif
                            }
                            else if (coordinateSystemKind == CoordinateSystemKind.Ellipsoidal)
                            {
                                coordinateTypeCoordinatesWgs84.Geod = CreateCoordinateTypeCoordinatesWgs84Geodetic(position);
                                var cartesianPosition = new Position(position);
#if OTHER_DOMAIN_VERSION // Position.TryConvertToCartesian stands in no part
                                if (cartesianPosition.TryConvertToCartesian())
                                {
                                    coordinateTypeCoordinatesWgs84.Cartesian = CreateCartesianCoordinateType(cartesianPosition);
                                }
#endif
                            }
                            else
                            {
                                coordinateTypeCoordinatesWgs84.Cartesian = null;
                                coordinateTypeCoordinatesWgs84.Geod = null;
                                LandXmlFileExport.Logger.Warn(
                                    "Point {0} uses an unsupported coordinate reference system (datum {1}, coordinate system {2}).",
                                    technicalPoint,
                                    crs.GeodeticDatum,
                                    crs.CoordinateSystem);
                                // A WGS84 position whose coordinate system is neither Cartesian
                                // nor ellipsoidal drops the whole point, after the warning is
                                // logged. It is not exported with empty coordinates.
                                return null;
                            }

                            // WGS84 points also carry any local grid, ellipsoidal or Cartesian
                            // positions that ExtendedPosition can derive. This can be null when
                            // none exist.
                            coordinateTypeCoordinatesLocal = CreateLocalCoordinateType(technicalPoint);
                        }
                        else if (datumKind == GeodeticDatumKind.Local)
                        {
                            coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                            switch (crs.CoordinateSystem)
                            {
                                // With no coordinate system, an empty local element is still
                                // attached.
                                case CoordinateSystemKind.None:
                                    break;

                                case CoordinateSystemKind.Cartesian:
                                    coordinateTypeCoordinatesLocal.Cartesian = CreateCartesianCoordinateType(position);
                                    // The ref overload only fills slots that are still null, so
                                    // the Cartesian value set from the stored position takes
                                    // precedence over a derived one.
                                    CreateLocalCoordinateType(technicalPoint, ref coordinateTypeCoordinatesLocal);
                                    break;

                                case CoordinateSystemKind.Ellipsoidal:
                                    coordinateTypeCoordinatesLocal.Geod = CreateGeodeticCoordinateType(position);
                                    CreateLocalCoordinateType(technicalPoint, ref coordinateTypeCoordinatesLocal);
                                    break;

                                // Grid positions are not supplemented with derived local values.
                                // Geod and Cartesian are cleared explicitly.
                                case CoordinateSystemKind.Projected:
                                case CoordinateSystemKind.Grid:
                                    coordinateTypeCoordinatesLocal.Grid = CreateGridCoordinateType(position);
                                    coordinateTypeCoordinatesLocal.Geod = null;
                                    coordinateTypeCoordinatesLocal.Cartesian = null;
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException(
                                        nameof(technicalPoint),
                                        string.Format(
                                            CultureInfo.InvariantCulture,
                                            $"{nameof(CreateHexagonLandXMLPoint)}( {nameof(CoordinateSystemKind)} ) is not implemented"));
                            }
                        }

                        // If the datum is neither WGS84 nor local, both stay null and only the
                        // empty coordinates container from CreateCoordinateTypeCoordinates is
                        // kept.
                        point.Coordinates.WGS84 = coordinateTypeCoordinatesWgs84;
                        point.Coordinates.Local = coordinateTypeCoordinatesLocal;
                    }

                    // Quality is written for every point with a design position, even when no
                    // coordinates were produced.
                    point.PointQuality = this.CreatePointQuality(technicalPoint);
                }
            }
#endif

            // The subclass is only written when it differs from the enum default.
            // subClassSpecified must be set with it, or the serializer leaves subClass out.
#if OTHER_DOMAIN_VERSION // needs hexagonSubclassType (guarded above)
            if (hexagonSubclassType != default(SubClassType))
            {
                point.subClassSpecified = true;
                point.subClass = hexagonSubclassType;
            }
#endif

            // The image map is optional. Without it, no point gets document references.
            if (this.assignedImages == null)
            {
                return point;
            }

            // The point must implement IMetadataProvider, or this cast throws. Points with no
            // entry in the image map are exported without document references.
            if (!this.assignedImages.TryGetValue((IMetadataProvider)technicalPoint, out var images))
            {
                return point;
            }

            var docFileRefs = new List<DocFileRef>(images.Count);
            docFileRefs.AddRange(images.Select(ToDocFileRef));
            point.DocFileRefArray = docFileRefs.ToArray();

            return point;
        }

        /// <summary>
        /// Creates the Point coordinate type corresponding to the specified <paramref name="technicalPoint"/> position.
        /// </summary>
        /// <param name="technicalPoint">The Point whose coordinates are to be exported.</param>
        /// <param name="coordinateTypeCoordinatesLocal">The corresponding point Local Coordinate Type to be filled.</param>
        private void CreateLocalCoordinateType(ITechnicalPoint technicalPoint, ref CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal)
        {
            // When null is passed in, a new container is created and handed back through the ref
            // parameter.
            if (coordinateTypeCoordinatesLocal == null)
            {
                coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
            }

            var extendedPosition = new ExtendedPosition(technicalPoint, this.DataContext.OrdinateProvider, this.DataContext.TransformationSetProvider);

            // Each slot is only filled when it is still empty, so values the caller already set
            // are never overwritten.
            if (coordinateTypeCoordinatesLocal.Grid == null)
            {
                if (extendedPosition.LocalGridPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Grid = this.CreateGridCoordinateType(extendedPosition.LocalGridPosition);
                }
            }

            if (coordinateTypeCoordinatesLocal.Geod == null)
            {
                if (extendedPosition.LocalEllipsoidalPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Geod = this.CreateGeodeticCoordinateType(extendedPosition.LocalEllipsoidalPosition);
                }
            }

            if (coordinateTypeCoordinatesLocal.Cartesian == null)
            {
                if (extendedPosition.LocalCartesianPosition != null)
                {
                    coordinateTypeCoordinatesLocal.Cartesian = this.CreateCartesianCoordinateType(extendedPosition.LocalCartesianPosition);
                }
            }
        }

        /// <summary>
        /// Creates the Point coordinate type corresponding to the specified <paramref name="technicalPoint"/> position.
        /// </summary>
        /// <param name="technicalPoint">The Point whose coordinates are to be exported.</param>
        private CoordinateTypeCoordinatesLocal CreateLocalCoordinateType(ITechnicalPoint technicalPoint)
        {
            // This returns null when no local grid, ellipsoidal or Cartesian position can be
            // derived. The container is only created once a first value exists.
            CoordinateTypeCoordinatesLocal coordinateTypeCoordinatesLocal = null;
            var extendedPosition = new ExtendedPosition(technicalPoint, this.DataContext.OrdinateProvider, this.DataContext.TransformationSetProvider);
            if (extendedPosition.LocalGridPosition != null)
            {
                coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                coordinateTypeCoordinatesLocal.Grid = this.CreateGridCoordinateType(extendedPosition.LocalGridPosition);
            }

            if (extendedPosition.LocalEllipsoidalPosition != null)
            {
                if (coordinateTypeCoordinatesLocal == null)
                {
                    coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                }

                coordinateTypeCoordinatesLocal.Geod = this.CreateGeodeticCoordinateType(extendedPosition.LocalEllipsoidalPosition);
            }

            if (extendedPosition.LocalCartesianPosition != null)
            {
                if (coordinateTypeCoordinatesLocal == null)
                {
                    coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                }

                coordinateTypeCoordinatesLocal.Cartesian = this.CreateCartesianCoordinateType(extendedPosition.LocalCartesianPosition);
            }

            return coordinateTypeCoordinatesLocal;
        }
    }
}
