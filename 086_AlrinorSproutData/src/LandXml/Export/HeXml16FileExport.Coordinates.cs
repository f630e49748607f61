/*
 * Builds the HeXml 1.6 coordinate elements for a position, choosing the element by the kind of
 * coordinate system on the position's CRS, and makes sure the application-results container
 * exists. Each coordinate factory reads position.CRS first and returns null when the CRS is
 * missing or of another kind, so a null result means the position does not fit that element.
 * Planar values are converted with the export's LinearUnit, angles with LatLongAngularUnit, and
 * heights in the geodetic and grid factories with HeightUnit. The horizontal pair and the height
 * are filled independently, so a position may yield an element with only one of them set.
 */
namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Xml.Linq;
    using AutoMapper;
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    ///     The HeXml16 file export.
    /// </summary>
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// The create cartesian coordinate type.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <returns>
        /// The <see cref="CartesianCoordinateType"/>.
        /// </returns>
        private CartesianCoordinateType CreateCartesianCoordinateType(IPosition position)
        {
            var crs = position.CRS;
            // Only a Cartesian CRS is accepted here; a position with no CRS gets null rather than
            // an empty element.
            if (crs == null || crs.CoordinateSystem != CoordinateSystemKind.Cartesian)
            {
                return null;
            }
            var cartesianCoordinateType = new CartesianCoordinateType();
            // When the position has no XY, x and y are left unassigned, so the element may carry
            // only z.
            if (position.HasXY())
            {
                cartesianCoordinateType.x = position.X.ToDistanceInUnit(this.LinearUnit);
                cartesianCoordinateType.y = position.Y.ToDistanceInUnit(this.LinearUnit);
            }
            if (position.HasZ())
            {
                // Z is converted with LinearUnit here, whereas the geodetic and grid factories
                // convert heights with HeightUnit.
                cartesianCoordinateType.z = position.Z.ToDistanceInUnit(this.LinearUnit);
            }
            return cartesianCoordinateType;
        }

        /// <summary>
        /// The create coordinate type coordinates WGS84 geodetic.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <returns>
        /// The <see cref="CoordinateTypeCoordinatesWGS84Geodetic"/>.
        /// </returns>
        private CoordinateTypeCoordinatesWGS84Geodetic CreateCoordinateTypeCoordinatesWgs84Geodetic(IPosition position)
        {
            var crs = position.CRS;
            // Geodetic output needs a Spherical CRS; a null CRS or any other kind returns null.
            if (crs == null || crs.CoordinateSystem != CoordinateSystemKind.Spherical)
            {
                return null;
            }
            var wgs84Geodetic = new CoordinateTypeCoordinatesWGS84Geodetic();
            if (position.HasXY())
            {
                // X is read as latitude and Y as longitude, and each Specified flag is set so
                // these optional values are marked as present.
                wgs84Geodetic.lat = position.X.ToLatitudeInUnit(this.LatLongAngularUnit);
                wgs84Geodetic.latSpecified = true;
                wgs84Geodetic.lon = position.Y.ToLongitudeInUnit(this.LatLongAngularUnit);
                wgs84Geodetic.lonSpecified = true;
            }
            if (position.HasZ())
            {
                // The height goes to hghthE for ellipsoid height or hghthO for elevation above
                // mean sea level; any other HeightKind leaves both unset, so Z is dropped even
                // though the position has one.
                if (crs.HeightKind == HeightKind.EllipsoidHeight)
                {
                    wgs84Geodetic.hghthESpecified = true;
                    wgs84Geodetic.hghthE = position.Z.ToDistanceInUnit(this.HeightUnit);
                }
                else if (crs.HeightKind == HeightKind.ElevationAboveMeanSeaLevel)
                {
                    wgs84Geodetic.hghthOSpecified = true;
                    wgs84Geodetic.hghthO = position.Z.ToDistanceInUnit(this.HeightUnit);
                }
            }
            return wgs84Geodetic;
        }

        /// <summary>
        /// The create geodetic coordinate type.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <returns>
        /// The <see cref="GeodeticCoordinateType"/>.
        /// </returns>
        private GeodeticCoordinateType CreateGeodeticCoordinateType(IPosition position)
        {
            var crs = position.CRS;
            // Same Spherical check and field mapping as the WGS84 factory, but the result is a
            // GeodeticCoordinateType.
            if (crs == null || crs.CoordinateSystem != CoordinateSystemKind.Spherical)
            {
                return null;
            }
            var geodeticCoordinateType = new GeodeticCoordinateType();
            if (position.HasXY())
            {
                geodeticCoordinateType.lat = position.X.ToLatitudeInUnit(this.LatLongAngularUnit);
                geodeticCoordinateType.latSpecified = true;
                geodeticCoordinateType.lon = position.Y.ToLongitudeInUnit(this.LatLongAngularUnit);
                geodeticCoordinateType.lonSpecified = true;
            }
            if (position.HasZ())
            {
                if (crs.HeightKind == HeightKind.EllipsoidHeight)
                {
                    geodeticCoordinateType.hghthESpecified = true;
                    geodeticCoordinateType.hghthE = position.Z.ToDistanceInUnit(this.HeightUnit);
                }
                else if (crs.HeightKind == HeightKind.ElevationAboveMeanSeaLevel)
                {
                    geodeticCoordinateType.hghthOSpecified = true;
                    geodeticCoordinateType.hghthO = position.Z.ToDistanceInUnit(this.HeightUnit);
                }
            }
            return geodeticCoordinateType;
        }

        /// <summary>
        /// The create grid coordinate type.
        /// </summary>
        /// <param name="position">
        /// The position.
        /// </param>
        /// <returns>
        /// The <see cref="GridCoordinateType"/>.
        /// </returns>
        private GridCoordinateType CreateGridCoordinateType(IPosition position)
        {
            var crs = position.CRS;
            // Both MapProjected and Local systems map to grid coordinates; Cartesian and Spherical
            // fall through to null.
            if (crs == null ||
                (crs.CoordinateSystem != CoordinateSystemKind.MapProjected &&
                 crs.CoordinateSystem != CoordinateSystemKind.Local))
            {
                return null;
            }
            var gridCoordinateType = new GridCoordinateType();
            if (position.HasXY())
            {
                // X becomes the northing n and Y the easting e, both in LinearUnit, with their
                // Specified flags raised.
                gridCoordinateType.nSpecified = true;
                gridCoordinateType.n = position.X.ToDistanceInUnit(this.LinearUnit);
                gridCoordinateType.eSpecified = true;
                gridCoordinateType.e = position.Y.ToDistanceInUnit(this.LinearUnit);
            }
            if (position.HasZ())
            {
                // For a grid position an ellipsoid height is written to z, not to an hghthE field,
                // while elevation above mean sea level still goes to hghthO.
                if (crs.HeightKind == HeightKind.EllipsoidHeight)
                {
                    gridCoordinateType.zSpecified = true;
                    gridCoordinateType.z = position.Z.ToDistanceInUnit(this.HeightUnit);
                }
                else if (crs.HeightKind == HeightKind.ElevationAboveMeanSeaLevel)
                {
                    gridCoordinateType.hghthOSpecified = true;
                    gridCoordinateType.hghthO = position.Z.ToDistanceInUnit(this.HeightUnit);
                }
            }
            return gridCoordinateType;
        }

        /// <summary>
        /// The create hexagon application results.
        /// </summary>
        private void CreateHexagonApplicationResults()
        {
            // The container is created only when absent, so repeated calls keep any results
            // already added to rawHexagonLandXml.
            if (this.rawHexagonLandXml.ApplicationResults == null)
            {
                this.rawHexagonLandXml.ApplicationResults = new HexagonLandXMLApplicationResults();
            }
        }
    }
}
