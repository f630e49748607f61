namespace Alrinor.Sprout.Data.SkiAscii.Base
{
    using System;
    using Alrinor.Sprout.Data.SkiAscii.Base;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Persistence.Contracts;

    /// <summary>
    /// Static class containing the previously implemented extensions to the <see cref="ISkiAsciiFile"/>.
    /// </summary>
    internal static class SkiAsciiFileExtensions
    {
        #region Internal methods

        /// <summary>
        /// Method to calculate the target position of the <see cref="IGNSSBaseline"/>
        /// from the source <see cref="IPosition"/>.
        /// </summary>
        /// <param name="gnssBaseline">The GNSS-Baseline containing the deltas.</param>
        /// <param name="position">The calculated position.</param>
        /// <returns>True if calculation has been possible, else false.</returns>
        internal static bool CalculateTargetPosition(this IGNSSBaseline gnssBaseline, out IPosition position)
        {
            // The out value is null on every false return.
            position = null;

            if (gnssBaseline == null)
            {
                return false;
            }

            // In the ISN-Specification it is stated: if a session contains source and target
            // coordinates (points with code 119/129, i.e. SE<pti>&TL018&SE<pti>), they are
            // written as grid coordinates in GPLO and GPLA lines.
            // As this is the case, we will NEVER have the coordinate of the target specially stated.
            // These GPLA/GPLO do provide the coordinates within a point, we therefore have to get
            // the source technical point and calculate position by adding the deltas to the source
            // point.
            ITechnicalPoint technicalPoint = (ITechnicalPoint)gnssBaseline.SourceTechnicalPoint();
            // The cast throws InvalidCastException if the source point is not null but is not an
            // ITechnicalPoint. Only a null source leads to false.
            if (technicalPoint != null)
            {
                return CalculateTargetPosition(gnssBaseline, technicalPoint.Position, out position);
            }

            return false;
        }

        /// <summary>
        /// Method to calculate the target position of the <see cref="IGNSSBaseline"/>
        /// from the source <see cref="IPosition"/>.
        /// </summary>
        /// <param name="gnssBaseline">The GNSS-Baseline containing the deltas.</param>
        /// <param name="sourcePosition">Position of the source of the baseline.</param>
        /// <param name="targetPosition">Targeting position where to set the calculated coordinates.</param>
        /// <returns>True if calculation has been possible, else false.</returns>
        internal static bool CalculateTargetPosition(this IGNSSBaseline gnssBaseline, IPosition sourcePosition, out IPosition targetPosition)
        {
            // On every early false return the out value stays null. After the target is assigned,
            // later false returns still leave it set.
            targetPosition = null;

            if (gnssBaseline == null)
            {
                return false;
            }

            if (sourcePosition == null)
            {
                return false;
            }

            // Source position must contain information about the source coordinate frame.
            if (sourcePosition.CRS == null)
            {
                return false;
            }

            // Baselines does always contain WGS84 deltas.
            if (!sourcePosition.IsWGS84())
            {
                return false;
            }

            // Create a new Position being the target position from the provided source position
            targetPosition = new Position(sourcePosition);

            // A NaN delta leaves that axis unchanged rather than turning the target coordinate
            // into NaN.
            if (!double.IsNaN(gnssBaseline.DX))
            {
                targetPosition.X += gnssBaseline.DX;
            }

            if (!double.IsNaN(gnssBaseline.DY))
            {
                targetPosition.Y += gnssBaseline.DY;
            }

            if (!double.IsNaN(gnssBaseline.DZ))
            {
                targetPosition.Z += gnssBaseline.DZ;
            }

            // For ellipsoidal sources the deltas were added to the ellipsoidal values. They are
            // then replaced with Cartesian deltas, so this call changes the baseline it was given.
            // For example, source X 10 with DX 2 gives target X 12; the stored DX then becomes the
            // difference of the two converted points.
            if (sourcePosition.IsEllipsoidal())
            {
                // Convert source and target into the cartesian frame.
                Position sourceWGS84 = new Position(sourcePosition);
                // The conversion works on copies, so sourcePosition and targetPosition keep their
                // original frame.
                if (!sourceWGS84.ConvertWGS84EllipsoidalToCartesian())
                {
                    return false;
                }

                Position targetWGS84 = new Position(targetPosition);
                if (!targetWGS84.ConvertWGS84EllipsoidalToCartesian())
                {
                    return false;
                }

                // Calculate the difference between source and target base point.
                gnssBaseline.DX = targetWGS84.X - sourceWGS84.X;
                gnssBaseline.DY = targetWGS84.Y - sourceWGS84.Y;
                gnssBaseline.DZ = targetWGS84.Z - sourceWGS84.Z;
            }

            return true;
        }

        /// <summary>
        /// Method which validates with the provided position to be valid. If valid then
        /// it will return true. Otherwise it will return false.
        /// False will be returned as well if the given position is NULL.
        /// </summary>
        /// <param name="position">The actual position to compare against.</param>
        /// <param name="other">Position to compare for.</param>
        /// <param name="decimalPlaces">DecimalPlaces for comparison.</param>
        /// <returns>True if the given positions are equal.</returns>
        internal static bool ComparePosition(this IPosition position, IPosition other, int decimalPlaces)
        {
            // Null on either side gives false, even when both are null.
            if (null != position)
            {
                if (null != other)
                {
                    // Each axis is compared to the given number of decimal places with a NaN-aware
                    // helper, so NaN handling depends on that helper. The axes are checked in the
                    // order X, Y, Z and stop at the first one that differs.
                    if (MathPrecision.AlmostEqualInDecimalPlacesNaNAware(position.X, other.X, decimalPlaces))
                    {
                        if (MathPrecision.AlmostEqualInDecimalPlacesNaNAware(position.Y, other.Y, decimalPlaces))
                        {
                            if (MathPrecision.AlmostEqualInDecimalPlacesNaNAware(position.Z, other.Z, decimalPlaces))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Extension method which validates the given string input to
        /// contain base-line information. This means this input consists
        /// of a BDS pattern will be returned true otherwise false.
        /// </summary>
        /// <param name="input">Represents the input string to be investigated.</param>
        /// <returns>Returns true for BDS patterns(standing for BAseLine) otherwise false.</returns>
        internal static bool HasBaselineInformation(this string input)
        {
            // This throws on a null input, and throws ArgumentOutOfRangeException on a line
            // shorter than two characters. Callers must filter out short lines first.
            return string.Equals(input.Substring(0, 2), Constants.RecordBaseLine);
        }

        /// <summary>
        /// Extension method which validates the given string input to
        /// contain point information. This means this input consists
        /// of a SE pattern will be returned true otherwise false.
        /// </summary>
        /// <param name="input">Represents the input string to be investigated.</param>
        /// <returns>Returns true for SE patterns otherwise false.</returns>
        internal static bool HasPointInformation(this string input)
        {
            // This checks the same two-character prefix as the baseline test and has the same
            // length requirement.
            return string.Equals(input.Substring(0, 2), Constants.RecordStartProcessTrigger);
        }

        /// <summary>
        /// Extension method which validates the given string input to
        /// contain point or baseline information.
        /// </summary>
        /// <param name="input">Represents the input string to be investigated.</param>
        /// <returns>Returns true for point or baseline patterns otherwise false.</returns>
        internal static bool HasPointInformationOrBaselineInformation(this string input)
        {
            // Does contain any point or baseline information...
            if (HasPointInformation(input))
            {
                return true;
            }

            return input.HasBaselineInformation();
        }

        /// <summary>
        /// Method which validates that the <see cref="ITechnicalPoint"/> has a valid
        /// point role. This means the point role should not be jobbing, stakeout or control.
        /// </summary>
        ///
        /// <param name="technicalPoint">Represents the actual technical point.</param>
        /// <returns>False if point does not contain valid role information.</returns>
        internal static bool HasValidPointRole(this ITechnicalPoint technicalPoint)
        {
            // Null, Jobbing and StakeOut give false here. Control is excluded by the return below,
            // so every other role passes.
            if ((null != technicalPoint) &&
                ((PointRole.Jobbing != technicalPoint.PointRole) &&
                 (PointRole.StakeOut != technicalPoint.PointRole)))
            {
                return (PointRole.Control != technicalPoint.PointRole);
            }

            return false;
        }

        /// <summary>
        /// Method which validates that the <see cref="ISetup"/> <see cref="ITechnicalPoint"/> has a valid
        /// point role. This means the point role should not be jobbing, stakeout or control.
        /// </summary>
        ///
        /// <param name="setup">Represents the actual setup and its <see cref="ITechnicalPoint"/>.</param>
        /// <returns>False if point does not contain valid role information.</returns>
        internal static bool HasValidPointRole(this ISetup setup)
        {
            if (null != setup)
            {
                // A setup whose TechnicalPoint is null gives false through the null check in the
                // point overload, rather than throwing.
                return setup.TechnicalPoint.HasValidPointRole();
            }

            return false;
        }

        /// <summary>
        /// Method which encapsulates putting a SKIAscii entity of type <see cref="Groupable"/> to the given
        /// operation unit for the provided entity.
        /// Use this method to ensure that the datasource is set on the provided entity. Set
        /// often is needed when creating a new instance of the provided entity.
        /// </summary>
        /// <param name="unit">Represents the operation unit.</param>
        /// <param name="dataSource">The data source to set on the provided entity.</param>
        /// <param name="entity">Represents the data source entity.</param>
        /// <param name="overwrite">If true then an existing data source instance will be overwritten.</param>
        /// <typeparam name="T">Represents the type of the entity.</typeparam>
        internal static void Put<T>(this ICatalogOperationUnit unit, IDataSource dataSource, T entity, bool overwrite = false)
            where T : Groupable
        {
            // The data source is assigned before Put, so the unit never receives the entity
            // without it. It is overwritten on every call, whatever the overwrite flag says. That
            // flag only affects the unit. A null entity throws here.
            entity.DataSource = dataSource;
            unit.Put(entity, overwrite);
        }

        #endregion
    }
}
