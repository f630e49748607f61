/*
 * Turns domain values into what a SKI-ASCII file records. ToCRS brings a position into a target
 * CRS, and ToCoordinateType classifies a converted position, using its source position for the
 * height. ToSkiAsciiUnit reduces a unit to one of the three file units, and the ToString overloads
 * give the field texts. None of the methods keeps state.
 */
namespace Alrinor.Sprout.Data.SkiAscii
{
    using Alrinor.Sprout.Data.SkiAscii.Base;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// Converts between the SKI-ASCII record values and the domain values.
    /// </summary>
    internal static class Conversion
    {
        /// <summary>
        /// Gives a copy of the position in the given CRS, or null when it cannot be converted.
        /// </summary>
        internal static IPosition ToCRS(ITransformationSetProvider transformationSetProvider, IDataSource dataSource, IPosition position, ICoordinateReferenceSystem crs)
        {
            // A null position gives null before crs is read, so callers must handle null both here
            // and on a failed conversion.
            if (position == null)
            {
                return null;
            }

            // When the datum and coordinate system already match, a new Position built from the
            // input comes back with no transformation.
            if (crs.GeodeticDatumAndCoordinateSystemEquals(position.CRS))
            {
                return new Position(position);
            }

            // WGS84 Cartesian and ellipsoidal forms convert into each other without a transformation set.
            if (crs.IsWGS84() && position.IsWGS84())
            {
                var result = new Position(position);
                // A WGS84 target that is neither ellipsoidal nor Cartesian gets the new Position
                // without any conversion.
                if (crs.IsEllipsoidal())
                {
                    result.ConvertWGS84CartesianToEllipsoidal();
                }
                else if (crs.IsCartesian())
                {
                    result.ConvertWGS84EllipsoidalToCartesian();
                }

                return result;
            }

            // Null comes back when no provider is given or when its Convert yields null; otherwise
            // the converted position is brought into crs.
            return transformationSetProvider?.Convert(dataSource, position)?.ToCRS(crs);
        }

        /// <summary>
        /// Gives the SKI-ASCII coordinate type of a converted position. A source position without a
        /// height gives the type without height.
        /// </summary>
        internal static CoordinateType ToCoordinateType(IPosition position, IPosition sourcePosition)
        {
            // A null position, or one without a CRS, gives Unknown before any coordinate is read.
            if (position?.CRS == null)
            {
                return CoordinateType.Unknown;
            }

            bool hasPosition = !double.IsNaN(position.X) && !double.IsNaN(position.Y);
            // Without a source position only the converted Z decides; with one, both Z values must
            // be numbers.
            bool hasHeight = !double.IsNaN(position.Z) && (sourcePosition == null || !double.IsNaN(sourcePosition.Z));
            bool hasUndulation = !double.IsNaN(position.Undulation);
            bool orthometric = position.CRS.HeightKind == HeightKind.Orthometric;

            // A Cartesian type needs X and Y. After that, a missing height wins over undulation
            // and height kind.
            if (position.CRS.IsCartesian())
            {
                if (!hasPosition)
                {
                    return CoordinateType.Unknown;
                }

                if (!hasHeight)
                {
                    return CoordinateType.CartesianXYZMissingHeightInformation;
                }

                if (orthometric)
                {
                    return hasUndulation ? CoordinateType.CartesianXYZUndulationOrthometricHeight : CoordinateType.CartesianXYZOrthometricHeight;
                }

                return hasUndulation ? CoordinateType.CartesianXYZUndulation : CoordinateType.CartesianXYZ;
            }

            // The geodetic types 21..29 and the grid types 31..39 follow the same order.
            int first;
            if (position.CRS.IsEllipsoidal())
            {
                first = (int)CoordinateType.GeodeticLatLongEllHeightUndulation;
            }
            else if (position.CRS.IsGrid())
            {
                first = (int)CoordinateType.GridEastingNorthingEllHeightUndulation;
            }
            else
            {
                return CoordinateType.Unknown;
            }

            // The offset encodes the three flags. With position and height, ellipsoidal gives 0
            // with undulation and 1 without, and orthometric gives 3 and 4. Without a height the
            // offset is 2. With height but no position, ellipsoidal gives 5 and 6, and orthometric
            // gives 7 and 8. Example: a grid point with orthometric height and no undulation gives
            // 0 + 3 + 1 = 4.
            int offset;
            if (!hasHeight)
            {
                if (!hasPosition)
                {
                    return CoordinateType.Unknown;
                }

                offset = 2;
            }
            else
            {
                offset = (hasPosition ? 0 : 5) + (orthometric ? (hasPosition ? 3 : 2) : 0) + (hasUndulation ? 0 : 1);
            }

            return (CoordinateType)(first + offset);
        }

        /// <summary>
        /// Gives the unit a SKI-ASCII file is written in: meters, international feet or US survey
        /// feet, after the family of the given unit.
        /// </summary>
        internal static LinearUnit ToSkiAsciiUnit(LinearUnit linearUnit)
        {
            // Only the unit is chosen here; no value is scaled. Kilometer gives Meter, Mile gives
            // Foot, UsSurveyMile gives UsSurveyFoot, and any unlisted unit gives Undefined.
            switch (linearUnit)
            {
                case LinearUnit.Millimeter:
                case LinearUnit.Centimeter:
                case LinearUnit.Meter:
                case LinearUnit.Kilometer:
                    return LinearUnit.Meter;
                case LinearUnit.Inch:
                case LinearUnit.Foot:
                case LinearUnit.Yard:
                case LinearUnit.Mile:
                    return LinearUnit.Foot;
                case LinearUnit.UsSurveyFoot:
                case LinearUnit.UsSurveyMile:
                    return LinearUnit.UsSurveyFoot;
                default:
                    return LinearUnit.Undefined;
            }
        }

        /// <summary>
        /// Gives the SKI-ASCII name of a linear unit.
        /// </summary>
        internal static string ToString(LinearUnit linearUnit)
        {
            // Only the three file units have a name, and every other unit gives an empty string.
            // Passing a unit through ToSkiAsciiUnit first therefore yields a name for the ten
            // units mapped there.
            switch (linearUnit)
            {
                case LinearUnit.Meter:
                    return SkiAsciiFields.LinearUnitMeter;
                case LinearUnit.Foot:
                    return SkiAsciiFields.LinearUnitFoot;
                case LinearUnit.UsSurveyFoot:
                    return SkiAsciiFields.LinearUnitUsSurveyFoot;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gives the SKI-ASCII name of a coordinate system.
        /// </summary>
        internal static string ToString(CoordinateSystemKind coordinateSystemKind)
        {
            // Any kind other than Cartesian and Ellipsoidal falls to the grid text.
            switch (coordinateSystemKind)
            {
                case CoordinateSystemKind.Cartesian:
                    return SkiAsciiFields.CoordinateTypeCartesian;
                case CoordinateSystemKind.Ellipsoidal:
                    return SkiAsciiFields.CoordinateTypeGeodetic;
                default:
                    return SkiAsciiFields.CoordinateTypeGrid;
            }
        }

        /// <summary>
        /// Gives the SKI-ASCII coordinate class of a point role.
        /// </summary>
        internal static string ToString(PointRole pointRole)
        {
            // These three roles are matched first, so their own class wins over any category they
            // might have.
            switch (pointRole)
            {
                case PointRole.Navigated:
                    return SkiAsciiFields.CoordinateClassNavigated;
                case PointRole.SPP:
                    return SkiAsciiFields.CoordinateClassSpp;
                case PointRole.GNSSBaseStation:
                    return SkiAsciiFields.CoordinateClassReference;
            }

            PointRoleCategory category;
            // The category written by TryGetCategory decides the class. Measured, Reduced and
            // Setup share the measured class, and any category not listed gives the estimated
            // class.
            PointRoleCategoryExtensions.TryGetCategory(pointRole, out category);
            switch (category)
            {
                case PointRoleCategory.Adjusted:
                    return SkiAsciiFields.CoordinateClassAdjusted;
                case PointRoleCategory.Control:
                    return SkiAsciiFields.CoordinateClassControl;
                case PointRoleCategory.Averaged:
                    return SkiAsciiFields.CoordinateClassMean;
                case PointRoleCategory.Measured:
                case PointRoleCategory.Reduced:
                case PointRoleCategory.Setup:
                    return SkiAsciiFields.CoordinateClassMeasured;
                default:
                    return SkiAsciiFields.CoordinateClassEstimated;
            }
        }
    }
}
