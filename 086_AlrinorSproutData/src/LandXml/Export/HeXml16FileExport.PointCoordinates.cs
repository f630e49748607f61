using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Image = Alrinor.Sprout.Dom.Imaging.Image;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        #region Private Methods

        /// <summary>
        /// The create coordinate type coordinates.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <returns>
        /// The <see cref="CoordinateTypeCoordinates"/>.
        /// </returns>
        private static CoordinateTypeCoordinates CreateCoordinateTypeCoordinates(DataContext context)
        {
            var coordinates = new CoordinateTypeCoordinates();

            // The chosen system, datum and height kind are recorded even when some are blank, so a
            // reader sees which local settings were requested although no Local block is written
            // for them.
#if OTHER_DOMAIN_VERSION
            coordinates.originalCoordSysKind = ToCoordSysKind(context.Options.CoordinateSystem);
#endif
#if OTHER_DOMAIN_VERSION
            coordinates.originalGeodeticDatumKind = ToGeodeticDatumKind(context.Options.GeodeticDatum);
#endif
#if OTHER_DOMAIN_VERSION
            coordinates.originalHeightKind = ToHeightKindType(context.Options.HeightComponent);
#endif

            var transformationSetProvider =
                context.TransformationSetProvider;
            var ordinateProvider = context.OrdinateProvider;

            // Builds the global block from any position by first taking it to WGS84 Cartesian with
            // the context's providers; the geodetic values are derived from that Cartesian result,
            // not from the source position.
            Func<IPosition, CoordinateTypeCoordinatesWGS84> convertToCoordinateTypeCoordinatesWGS84 =
                position =>
                    {
                        var wgs84 = new CoordinateTypeCoordinatesWGS84();

#if OTHER_DOMAIN_VERSION
                        var wgs84CartesianPosition = position.ToWGS84CartesianPosition(
                            transformationSetProvider,
                            ordinateProvider);
#endif

                        wgs84.Cartesian = new CartesianCoordinateType
                            {
#if OTHER_DOMAIN_VERSION
                                x = wgs84CartesianPosition.X,
#endif
#if OTHER_DOMAIN_VERSION
                                y = wgs84CartesianPosition.Y,
#endif
#if OTHER_DOMAIN_VERSION
                                z = wgs84CartesianPosition.Z
#endif
                            };

#if OTHER_DOMAIN_VERSION
                        var ellipsoidalPosition =
                            wgs84CartesianPosition.ConvertWGS84CartesianToEllipsoidal();
#endif

                        // The converted position is tested as a condition, so a failed ellipsoidal
                        // conversion leaves Geodetic unset while the Cartesian values are still
                        // written.
#if OTHER_DOMAIN_VERSION
                        if (ellipsoidalPosition)
                        {
                            // The Specified flags must be set, or the serializer omits lat, lon
                            // and hghtE from the output.
                            wgs84.Geodetic = new CoordinateTypeCoordinatesWGS84Geodetic
                                {
                                    lat = ellipsoidalPosition.X,
                                    lon = ellipsoidalPosition.Y,
                                    hghtE = ellipsoidalPosition.Z,
                                    latSpecified = true,
                                    lonSpecified = true,
                                    hghtESpecified = true
                                };
                        }
#endif

                        return wgs84;
                    };

            Func<IPosition, CoordinateTypeCoordinatesLocal> convertToCoordinateTypeCoordinatesLocal =
                position =>
                    {
                        var local = new CoordinateTypeCoordinatesLocal();

                        // A position that is not an ExtendedPosition yields an empty Local
                        // element, with no grid, geodetic or Cartesian values.
                        if (position is ExtendedPosition)
                        {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                            var extendedPosition = position as ExtendedPosition;
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                            var localGridPosition = extendedPosition.LocalGridPosition;
#endif

                            // Each local representation is checked on its own, so a grid value can
                            // be written while the geodetic or Cartesian value is absent, and the
                            // reverse.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                            if (localGridPosition)
                            {
                                // Grid easting, northing and height come from X, Y and Z in that
                                // order.
                                local.Grid = new GridCoordinateType
                                    {
                                        e = localGridPosition.X,
                                        n = localGridPosition.Y,
                                        hghthO = localGridPosition.Z
                                    };
                            }
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                            var localEllipsoidalPosition =
                                extendedPosition.LocalEllipsoidalPosition;
#endif

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                            if (localEllipsoidalPosition)
                            {
                                // As with the global geodetic block, the Specified flags are
                                // required for the values to be serialized.
                                local.Geodetic = new GeodeticCoordinateType
                                    {
                                        lat = localEllipsoidalPosition.X,
                                        lon = localEllipsoidalPosition.Y,
                                        hghtE = localEllipsoidalPosition.Z,
                                        latSpecified = true,
                                        lonSpecified = true,
                                        hghtESpecified = true
                                    };
                            }
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
                            var localCartesianPosition = extendedPosition.LocalCartesianPosition;
#endif

#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                            if (localCartesianPosition)
                            {
                                local.Cartesian = new CartesianCoordinateType
                                    {
                                        x = localCartesianPosition.X,
                                        y = localCartesianPosition.Y,
                                        z = localCartesianPosition.Z
                                    };
                            }
#endif
                        }

                        return local;
                    };

            // The WGS84 block is always computed and always written, whether or not a local system
            // is chosen.
#if OTHER_DOMAIN_VERSION
            var wgs84Position = context.MasterProject.WGS84Position();
#endif
#if OTHER_DOMAIN_VERSION
            var wgs84Coordinates = convertToCoordinateTypeCoordinatesWGS84(wgs84Position);
#endif

            // Local coordinates are written only when coordinate system, geodetic datum and height
            // component are all non-blank; if any one is missing, null or whitespace, only the
            // WGS84 block is exported.
#if OTHER_DOMAIN_VERSION
            if (!string.IsNullOrWhiteSpace(context.Options.CoordinateSystem) &&
                !string.IsNullOrWhiteSpace(context.Options.GeodeticDatum) && !string.IsNullOrWhiteSpace(
                    context.Options.HeightComponent))
            {
                // The local position uses the same transformation set and ordinate providers as
                // the WGS84 conversion, so both blocks derive from one set of transformations.
                var localPosition =
                    context.MasterProject.Position(
                        context.Options.CoordinateSystem,
                        context.Options.GeodeticDatum,
                        context.Options.HeightComponent,
                        context.TransformationSetProvider,
                        context.OrdinateProvider);

                var localCoordinates = convertToCoordinateTypeCoordinatesLocal(localPosition);

                // WGS84 is assigned in both branches, so the output always carries the global
                // coordinates alongside any local ones.
                coordinates.WGS84 = wgs84Coordinates;

                coordinates.Local = localCoordinates;
            }
            else
            {
                coordinates.WGS84 = wgs84Coordinates;
            }
#endif

            return coordinates;
        }

        /// <summary>
        /// The create point annotations.
        /// </summary>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <returns>
        /// The <see cref="HexagonLandXMLPointAnnotations"/>.
        /// </returns>
        private static HexagonLandXMLPointAnnotations CreatePointAnnotations(ITechnicalPoint point)
        {
            // The four annotations are copied as they stand; empty or null text passes through
            // unchanged.
            var annotations = new HexagonLandXMLPointAnnotations
                {
                    annotation1 = point.Info.Annotation1,
                    annotation2 = point.Info.Annotation2,
                    annotation3 = point.Info.Annotation3,
                    annotation4 = point.Info.Annotation4
                };

            return annotations;
        }

        #endregion
    }
}
