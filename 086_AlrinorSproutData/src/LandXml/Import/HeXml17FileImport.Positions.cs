namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Math.Units;

    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Copies the cofactor terms of a point's accuracy onto the position. The height standard
        /// deviation defaults to 1 when the file gives none, and is converted to the file's linear
        /// unit.
        /// </summary>
        private void ProcessPointQuality(IPosition position, HexagonLandXMLPointPointQuality pointQuality)
        {
            double heightStd = 1;
            IQuality quality;
            if (pointQuality.heightStdSpecified)
            {
                heightStd = pointQuality.heightStd.ToDistance(this.LinearUnit);
            }

            // With no cofactor term present, no quality object is attached, even if a height
            // standard deviation was read.
            if (!pointQuality.QxxSpecified
                && !pointQuality.QxySpecified
                && !pointQuality.QxzSpecified
                && !pointQuality.QyySpecified
                && !pointQuality.QyzSpecified
                && !pointQuality.QzzSpecified)
            {
                return;
            }

            position.Quality = quality = new Quality
            {
#if OTHER_DOMAIN_VERSION // Quality.HeightStd stands in no part
                HeightStd = heightStd
#endif
            };

            // Each term is copied only when present, so terms the file omits keep the default of
            // Quality.
            if (pointQuality.QxxSpecified)
            {
                quality.Q11 = pointQuality.Qxx;
            }

            if (pointQuality.QxySpecified)
            {
                quality.Q12 = pointQuality.Qxy;
            }

            if (pointQuality.QxzSpecified)
            {
                quality.Q13 = pointQuality.Qxz;
            }

            if (pointQuality.QyySpecified)
            {
                quality.Q22 = pointQuality.Qyy;
            }

            if (pointQuality.QyzSpecified)
            {
                quality.Q23 = pointQuality.Qyz;
            }

            if (pointQuality.QzzSpecified)
            {
                quality.Q33 = pointQuality.Qzz;
            }
        }

        private void ProcessPosition(IPosition position, CartesianCoordinateType hexagonPosition)
        {
            // The coordinate system is set only when the position already has a reference system;
            // the ordinates are read either way.
            ICoordinateReferenceSystem coordinateReferenceSystem = position.CRS;
            if (coordinateReferenceSystem != null)
            {
                coordinateReferenceSystem.CoordinateSystem = CoordinateSystemKind.Cartesian;
                // Cartesian points carry no height type, so any earlier height type is cleared.
                coordinateReferenceSystem.HeightKind = HeightKind.Undefined;
            }

            if (hexagonPosition.Item != null)
            {
                position.X = hexagonPosition.Item.ToDistance(this.LinearUnit);
            }

            if (hexagonPosition.Item1 != null)
            {
                position.Y = hexagonPosition.Item1.ToDistance(this.LinearUnit);
            }

            if (hexagonPosition.z != null)
            {
                position.Z = hexagonPosition.z.ToDistance(this.LinearUnit);
            }
        }

        /// <summary>
        /// Latitude and longitude go to X and Y in the file's angular unit. An ellipsoidal height
        /// wins over an orthometric one when both are given, for both the height type and Z.
        /// </summary>
        private void ProcessPosition(IPosition position, GeodeticCoordinateType hexagonPosition)
        {
            ICoordinateReferenceSystem crs = position.CRS;
            if (crs != null)
            {
                crs.CoordinateSystem = CoordinateSystemKind.Geographic;
                if (hexagonPosition.hghtESpecified)
                {
                    crs.HeightKind = HeightKind.Ellipsoidal;
                }
                else if (hexagonPosition.hghthO != null)
                {
                    crs.HeightKind = HeightKind.Orthometric;
                }
            }

            if (hexagonPosition.Item != null)
            {
                position.X = hexagonPosition.Item.ToDirection(this.LatLongAngularUnit);
            }

            if (hexagonPosition.Item1 != null)
            {
                position.Y = hexagonPosition.Item1.ToDirection(this.LatLongAngularUnit);
            }

            if (hexagonPosition.hghtESpecified)
            {
                position.Z = hexagonPosition.hghtE.ToDistance(this.HeightUnit);
            }
            else if (hexagonPosition.hghthO != null)
            {
                position.Z = hexagonPosition.hghthO.ToDistance(this.HeightUnit);
            }
        }

        /// <summary>
        /// Grid points use a local datum. Here Z prefers the orthometric value and falls back to
        /// the ellipsoidal height, the reverse of the geographic case. Heights use the height unit,
        /// not the linear unit.
        /// </summary>
        private void ProcessPosition(IPosition position, GridCoordinateType hexagonPosition, CoordSysKind coordSysKind)
        {
            ICoordinateReferenceSystem crs = position.CRS;
            if (crs != null)
            {
                crs.CoordinateSystem = coordSysKind == CoordSysKind.Vertical ? CoordinateSystemKind.VerticalOnly : CoordinateSystemKind.Easting_Northing;
                crs.GeodeticDatum = Alrinor.Sprout.Dom.GeodeticDatumKind.Local;
                if (hexagonPosition.z != null)
                {
                    crs.HeightKind = HeightKind.Orthometric;
                }
                else if (hexagonPosition.hghtESpecified)
                {
                    crs.HeightKind = HeightKind.Ellipsoidal;
                }
            }

            if (hexagonPosition.Item != null)
            {
                position.X = hexagonPosition.Item.ToDistance(this.LinearUnit);
            }

            // The easting goes to Y and Item goes to X.
            if (hexagonPosition.e != null)
            {
                position.Y = hexagonPosition.e.ToDistance(this.LinearUnit);
            }

            if (hexagonPosition.z != null)
            {
                position.Z = hexagonPosition.z.ToDistance(this.HeightUnit);
            }
            else if (hexagonPosition.hghtESpecified)
            {
                position.Z = hexagonPosition.hghtE.ToDistance(this.HeightUnit);
            }

            // For height-only points, the horizontal ordinates count as set only when both are
            // present, and the height counts as set when either height is present.
            if (coordSysKind == CoordSysKind.Vertical)
            {
                LandXmlFileImport.ProcessUndefinedOrdinates(
                    position,
                    hexagonPosition.e != null && hexagonPosition.Item != null,
                    hexagonPosition.z != null || hexagonPosition.hghtESpecified);
            }
        }
    }
}
