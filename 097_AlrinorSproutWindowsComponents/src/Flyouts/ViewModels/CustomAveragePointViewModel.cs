/*
 * Lets the user pick how one average point takes part in an averaging calculation, and keeps two
 * choices in step: the calculation usage (automatic, force include, force exclude) and the
 * ordinate usage (none, height, position, or both). Both choices are stored as flags in the
 * wrapped AveragePointViewModel's AveragingUsage, and each setter changes the other choice where
 * needed before copying the combined flags to the technical point. The read-only values
 * (distances, heights, WGS 84 coordinates, measurement values) are read from the wrapped view
 * model or from an extended technical point, and each returns NaN when its data is missing.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    ///  A custom ViewModel for Average Point related to different Average calculation methods and the corresponding averaging ordinate calculation methods.
    /// </summary>
    public sealed class CustomAveragePointViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Kept in step with the Automatic, ForceInclude and ForceExclude flags of
        /// AveragePointViewModel.AveragingUsage by
        /// SetAveragingCalculationUsage(AveragingCalculationUsage).
        /// </summary>
        private AveragingCalculationUsage averagingCalculationUsage;

        /// <summary>
        /// Kept in step with the ExcludeHeight and ExcludePosition flags by
        /// SetAveragingOrdinateUsage(AveragingOrdinateUsage).
        /// </summary>
        private AveragingOrdinateUsage averagingOrdinateUsage;

        /// <summary>
        /// The three out-of-tolerance flags are only stored and announced here; nothing in this
        /// class computes them.
        /// </summary>
        private bool outOfToleranceDelta3D;

        private bool outOfToleranceHeightDifference;

        private bool outOfToleranceHorizontalDistance;

        /// <summary>
        /// The Value of each enum view model is set to the matching field by the Set methods, so
        /// bound drop-downs follow changes made through either property.
        /// </summary>
        private readonly Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel averagingCalculationUsageViewModel;
        private readonly Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel averagingOrdinateUsageViewModel;

        private readonly Dom.ISetup dropDownSetup;

        /// <summary>
        ///  Gets the associated average point view model.
        /// </summary>
        public Alrinor.Sprout.Dom.Windows.Averaging.AveragePointViewModel AveragePointViewModel
        {
            get
            {
                // A direct cast, so a DomainViewModel of another type throws here instead of
                // giving null.
                return (Alrinor.Sprout.Dom.Windows.Averaging.AveragePointViewModel)DomainViewModel;
            }
        }

        public AveragingCalculationUsage AveragingCalculationUsage
        {
            get
            {
                return this.averagingCalculationUsage;
            }
            set
            {
                // Returning early on an equal value avoids rewriting the flags and raising
                // notifications again.
                if (object.Equals(this.averagingCalculationUsage, value))
                    return;

                // The calculation usage is written first because
                // SetAveragingOrdinateUsage(AveragingCalculationUsage) then decides from the new
                // value; for example ForceExclude forces the ordinate usage to None, while
                // Automatically leaves it as it is.
                SetAveragingCalculationUsage(value);

                SetAveragingOrdinateUsage(value);

                // The flag word changed, so views bound to AveragingUsage are told as well.
                NotifyOfPropertyChange("AveragingUsage");
                this.NotifyOfPropertyChange("AveragingCalculationUsage");
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel AveragingCalculationUsageViewModel
        {
            get
            {
                return this.averagingCalculationUsageViewModel;
            }
        }

        public AveragingOrdinateUsage AveragingOrdinateUsage
        {
            get
            {
                return this.averagingOrdinateUsage;
            }
            set
            {
                if (object.Equals(this.averagingOrdinateUsage, value))
                    return;

                // The ordinate usage is written first, then the calculation usage is adjusted to
                // match it: choosing Height while the calculation usage is ForceExclude switches
                // it to Automatically, and choosing None switches it to ForceExclude.
                SetAveragingOrdinateUsage(value);

                SetAveragingCalculationUsage(value);

                NotifyOfPropertyChange("AveragingOrdinateUsage");
                NotifyOfPropertyChange("AveragingUsage");
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel AveragingOrdinateUsageViewModel
        {
            get
            {
                return this.averagingOrdinateUsageViewModel;
            }
        }

        /// <summary>
        ///  Gets the associated averaging usage.
        /// </summary>
        public Alrinor.Sprout.Dom.Averaging.AveragingUsage AveragingUsage
        {
            get
            {
                // Reads through to the wrapped view model, so this always shows the flags written
                // by the Set methods below.
                return AveragePointViewModel.AveragingUsage;
            }
        }

        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel AveragingUsageViewModel
        {
            get
            {
                return AveragePointViewModel.AveragingUsageViewModel;
            }
        }

        /// <summary>
        ///  Gets the date of the underlying technical point.
        /// </summary>
        public override DateTime DateTime
        {
            get
            {
                var dateTimeCache = default(DateTime?);

                var average = AveragePointViewModel;

                if (average != null)
                {
                    var technicalPoint = average.TechnicalPoint;

                    dateTimeCache = technicalPoint?.DateTime;
                }
                else
                {
                    dateTimeCache = null;
                }

                // DateTime.MinValue is returned when there is no average point view model or no
                // technical point.
                return dateTimeCache ?? DateTime.MinValue;
            }
        }

        /// <summary>
        ///  Gets the delta 3D value.
        /// </summary>
        public double Delta3D
        {
            get
            {
                // These checks use this class's own gated properties, so Delta3D is NaN unless
                // both the 2D and the 1D usage hold and the homogenized position has XY and a
                // non-ellipsoidal Z.
                if (double.IsNaN(HorizontalDistance) || double.IsNaN(HeightDifference))
                    return double.NaN;

                // The result is the straight-line distance from the raw horizontal and height
                // values; for example 3 and 4 give sqrt(9 + 16) = 5.
                return System.Math.Sqrt((AveragePointViewModel.HorizontalDistance * AveragePointViewModel.HorizontalDistance) + (AveragePointViewModel.HeightDifference * AveragePointViewModel.HeightDifference));
            }
        }

        /// <summary>
        /// NaN when there is no extended technical point, it has no position, or the position has
        /// no ellipsoidal height.
        /// </summary>
        public double EllipsoidalHeight
        {
            get
            {
                var height = default(double?);

                var averagePointExtendedPoint = ExtendedTechnicalPoint;

                if (averagePointExtendedPoint != null)
                {
                    var position = averagePointExtendedPoint.Position;

                    height = position?.EllipsoidalHeight;
                }
                else
                {
                    height = null;
                }

                // Return NaN if the value has not been set
                if (!height.HasValue)
                    return double.NaN;

                return height.GetValueOrDefault();
            }
        }

        public Dom.Extended.ExtendedTechnicalPoint ExtendedTechnicalPoint
        {
            get
            {
                // The extended point is built again on every read, so each of the position-based
                // getters below calls CreateExtended once per access.
                TechnicalPointViewModel technicalPointViewModel;

                if (AveragePointViewModel != null)
                    technicalPointViewModel = AveragePointViewModel.TechnicalPoint as TechnicalPointViewModel;
                else
                    technicalPointViewModel = null;

                if (technicalPointViewModel == null)
                    return null;

                // The current perspective of the document context is passed in, so the values read
                // through the extended point depend on that perspective.
                var referenceSystemPerspective = Context.DocumentContext.Perspective;

                var technicalPointContext = technicalPointViewModel.CreateExtended<Dom.Extended.ExtendedTechnicalPoint>(referenceSystemPerspective);

                return technicalPointContext;
            }
        }

		/// <summary>
		///  Gets the value of the first measurement.
		/// </summary>
		public double FirstValue
        {
            get
            {
                // Same pattern as EllipsoidalHeight: any missing link from extended point to
                // position to value ends in NaN.
                var value = default(double?);

                var averagePointExtendedPoint = ExtendedTechnicalPoint;

                if (averagePointExtendedPoint != null)
                {
                    var position = averagePointExtendedPoint.Position;
                    
                    value = position?.FirstValue;
                }
                else
                {
                    value = null;
                }

                // Return NaN if the value has not been set
                if (!value.HasValue)
                    return double.NaN;

                return value.GetValueOrDefault();
            }
        }

        /// <summary>
        ///  Gets the height difference value.
        /// </summary>
        public double HeightDifference
        {
            get
            {
                if (AveragePointViewModel == null)
                    return double.NaN;

                // Height difference is only shown when the point is averaged in 1D.
                if (!AveragePointViewModel.IsAveragingUsage1D())
                    return double.NaN;

                var homogenizedPosition = AveragePointViewModel.HomogenizedPosition;

                // The "as" cast gives null for a CRS that does not implement
                // ICoordinateReferenceSystem, and the check below turns that into NaN.
                var homogenizedCrs = homogenizedPosition.CRS as Dom.ICoordinateReferenceSystem;

                if (!homogenizedPosition.HasZ())
                    return double.NaN;

                // Ellipsoidal heights give NaN, so a height difference is only reported for
                // non-ellipsoidal height kinds.
                if (homogenizedCrs == null || homogenizedCrs.HeightKind == Dom.HeightKind.Ellipsoidal)
                    return double.NaN;

                // Otherwise, return the height difference
                return AveragePointViewModel.HeightDifference;
            }
        }

        /// <summary>
        ///  Gets the horizontal distance value.
        /// </summary>
        public double HorizontalDistance
        {
            get
            {
                // The checks short-circuit in order, so HomogenizedPosition is only read when the
                // view model exists and the 2D usage is set.
                if (AveragePointViewModel != null && AveragePointViewModel.IsAveragingUsage2D() && AveragePointViewModel.HomogenizedPosition.HasXY())
                    return AveragePointViewModel.HorizontalDistance;

                return double.NaN;
            }
        }

        public bool OutOfToleranceDelta3D
        {
            get
            {
                return this.outOfToleranceDelta3D;
            }
            set
            {
                // The equality check keeps a repeated set from raising another change
                // notification.
                if (this.outOfToleranceDelta3D == value)
                    return;

                this.outOfToleranceDelta3D = value;

                NotifyOfPropertyChange("OutOfToleranceDelta3D");
            }
        }

        public bool OutOfToleranceHeightDifference
        {
            get
            {
                return this.outOfToleranceHeightDifference;
            }
            set
            {
                if (this.outOfToleranceHeightDifference == value)
                    return;

                this.outOfToleranceHeightDifference = value;

                NotifyOfPropertyChange(nameof(OutOfToleranceHeightDifference));
            }
        }

        public bool OutOfToleranceHorizontalDistance
        {
            get
            {
                return this.outOfToleranceHorizontalDistance;
            }
            set
            {
                if (this.outOfToleranceHorizontalDistance == value)
                    return;

                this.outOfToleranceHorizontalDistance = value;

                this.NotifyOfPropertyChange(nameof(OutOfToleranceHorizontalDistance));
            }
        }

		/// <summary>
		///  Gets the value of the second measurement.
		/// </summary>
		public double SecondValue
        {
            get
            {
                // Same null-to-NaN pattern as FirstValue, reading the second measured value.
                var value = default(double?);

                var averagePointExtendedPoint = ExtendedTechnicalPoint;

                if (averagePointExtendedPoint != null)
                {
                    var position = averagePointExtendedPoint.Position;

                    value = position?.SecondValue;
                }
                else
                {
                    value = null;
                }

                // Return NaN if the value has not been set
                if (!value.HasValue)
                    return double.NaN;

                return value.GetValueOrDefault();
            }
        }

        /// <summary>
        ///  Gets the associated setup.
        /// </summary>
        public Dom.ISetup Setup
        {
            get
            {
                return this.dropDownSetup;
            }
        }

        /// <summary>
        ///  Gets the value of the third measurement.
        /// </summary>
        public double ThirdValue
        {
            get
            {
                // Same null-to-NaN pattern, reading the third measured value.
                var value = default(double?);

                var averagePointExtendedPoint = ExtendedTechnicalPoint;

                if (averagePointExtendedPoint != null)
                {
                    var position = averagePointExtendedPoint.Position;
                    
                    value = position?.ThirdValue;
                }
                else
                {
                    value = null;
                }

                // Return NaN if the value has not been set
                if (!value.HasValue)
                    return double.NaN;

                return value.GetValueOrDefault();
            }
        }

        /// <summary>
        ///  Gets the WGS 84 ellipsoidal height value.
        /// </summary>
        public double WGS84EllipsoidalHeight
        {
            get
            {
                // NaN when there is no extended point, no position, or no WGS 84 ellipsoidal
                // height.
                var height = default(double?);

                var averagePointExtendedPoint = ExtendedTechnicalPoint;

                if (averagePointExtendedPoint != null)
                {
                    var position = averagePointExtendedPoint.Position;

                    height = position?.WGS84EllipsoidalHeight;
                }
                else
                {
                    height = null;
                }

                // Return NaN if the value has not been set
                if (!height.HasValue)
                    return double.NaN;

                return height.GetValueOrDefault();
            }
        }

        /// <summary>
        ///  Gets the WGS 84 latitude value.
        /// </summary>
        public double WGS84Latitude
        {
            get
            {
                // Same null-to-NaN pattern for the WGS 84 latitude.
                var latitude = default(double?);

                var averagePointExtendedPoint = ExtendedTechnicalPoint;

                if (averagePointExtendedPoint != null)
                {
                    var position = averagePointExtendedPoint.Position;
                    
                    latitude = position?.WGS84Latitude;
                }
                else
                {
                    latitude = null;
                }

                // Return NaN if the value has not been set
                if (!latitude.HasValue)
                    return double.NaN;

                return latitude.GetValueOrDefault();
            }
        }

        /// <summary>
        ///  Gets the WGS 84 longitude value.
        /// </summary>
        public double WGS84Longitude
        {
            get
            {
                // Same null-to-NaN pattern for the WGS 84 longitude.
                var longitude = default(double?);

                var averagePointExtendedPoint = ExtendedTechnicalPoint;

                if (averagePointExtendedPoint != null)
                {
                    var position = averagePointExtendedPoint.Position;
                    
                    longitude = position?.WGS84Longitude;
                }
                else
                {
                    longitude = null;
                }

                // Return NaN if the value has not been set
                if (!longitude.HasValue)
                    return double.NaN;

                return longitude.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Tells whether an ordinate usage choice is offered for the current point; a DomainObject
        /// that is not an IAveragePoint is passed as null, which makes every choice false.
        /// </summary>
        internal bool AverageOrdinateUsageDisplayFiler(AveragingOrdinateUsage usage)
        {
            return AverageOrdinateUsageDisplayFiler(usage, this.DomainObject as IAveragePoint);
        }

        private static bool AverageOrdinateUsageDisplayFiler(AveragingOrdinateUsage usage, object averagePoint)
        {
            Dom.ITechnicalPoint technicalPoint;

            if (averagePoint != null)
                technicalPoint = ((IAveragePoint)averagePoint).TechnicalPoint;
            else
                technicalPoint = null;

            // With no technical point, every choice, None included, is filtered out.
            if (technicalPoint == null)
                return false;

            switch (usage)
            {
                case AveragingOrdinateUsage.None:
                    // None is offered whenever a technical point exists.
                    return true;

                case AveragingOrdinateUsage.Height:
                    if (!technicalPoint.HasZ())
                        return false;

                    // Height needs a Z value and is not offered for GNSS-measured points.
                    return !technicalPoint.IsGnssMeasured();

                case AveragingOrdinateUsage.Position:
                    if (!technicalPoint.HasXY())
                        return false;

                    // Position needs XY and is not offered for level-measured points.
                    return !technicalPoint.IsLevelMeasured();

                case AveragingOrdinateUsage.PositionAndHeight:
                    if (!technicalPoint.HasXY() || !technicalPoint.HasZ())
                        return false;

                    // Position and height needs both XY and Z and, like Position, is not offered
                    // for level-measured points.
                    return !technicalPoint.IsLevelMeasured();
            }

            // Filter out everything else otherwise.
            return false;
        }

        /// <summary>
        /// Maps the point's flags to a calculation usage; the checks run in the order automatic,
        /// force exclude, force include, so the first flag found wins, and null or no matching flag
        /// gives ForceExclude.
        /// </summary>
        private static AveragingCalculationUsage ToAveragingCalculationUsage(object averagePoint)
        {
            if (averagePoint == null)
                return AveragingCalculationUsage.ForceExclude;

            if (((IAveragePoint)averagePoint).IsAveragingUsageAutomatic())
                return AveragingCalculationUsage.Automatically;
            else if (((IAveragePoint)averagePoint).IsAveragingUsageForceExclude())
                return AveragingCalculationUsage.ForceExclude;
            else if (((IAveragePoint)averagePoint).IsAveragingUsageForceInclude())
                return AveragingCalculationUsage.ForceInclude;

            // Otherwise, return the default value
            return AveragingCalculationUsage.ForceExclude;
        }

        /// <summary>
        /// Maps the point's flags to an ordinate usage, checking 3D, then 1D, then 2D; for example
        /// a level-measured point with 3D usage skips the first branch and, if also 1D, gets
        /// Height.
        /// </summary>
        private static AveragingOrdinateUsage ToAveragingOrdianateUsage(object averagePoint)
        {
            if (averagePoint == null)
                return AveragingOrdinateUsage.None;

            var technicalPoint = ((IAveragePoint)averagePoint).TechnicalPoint;

            if (((IAveragePoint)averagePoint).IsAveragingUsage3D() && !technicalPoint.IsLevelMeasured())
                return AveragingOrdinateUsage.PositionAndHeight;

            if (((IAveragePoint)averagePoint).IsAveragingUsage1D() && !technicalPoint.IsGnssMeasured())
                return AveragingOrdinateUsage.Height;

            if (!((IAveragePoint)averagePoint).IsAveragingUsage2D())
                return AveragingOrdinateUsage.None;

            // A level-measured point with only 2D usage gets None, as in the display filter.
            if (technicalPoint.IsLevelMeasured())
                return AveragingOrdinateUsage.None;
            else
                return AveragingOrdinateUsage.Position;
        }

        /// <summary>
        /// Picks the widest usage the position can support: XYZ gives PositionAndHeight, Z without
        /// full XYZ gives Height, and XY alone gives Position.
        /// </summary>
        private static AveragingOrdinateUsage IntegralUsageToAveragingOrdinateUsageconvert(object position)
        {
            if (position == null)
                return AveragingOrdinateUsage.None;

            // XYZ is tested before Z and XY, because a full position also satisfies each of those
            // later checks.
            if (((Dom.IPosition)position).HasXYZ())
                return AveragingOrdinateUsage.PositionAndHeight;

            if (((Dom.IPosition)position).HasZ())
                return AveragingOrdinateUsage.Height;

            if (((Dom.IPosition)position).HasXY())
                return AveragingOrdinateUsage.Position;

            return AveragingOrdinateUsage.None;
        }

        /// <summary>
        /// Adjusts the calculation usage after an ordinate usage change; it calls the overload with
        /// AveragingCalculationUsage, which does not call back here, so the two setters do not
        /// recurse.
        /// </summary>
        private void SetAveragingCalculationUsage(AveragingOrdinateUsage value)
        {
            if (value == AveragingOrdinateUsage.None)
            {
                // None only forces exclusion when the point is not already excluded.
                if (this.averagingCalculationUsage == AveragingCalculationUsage.ForceExclude)
                    return;

                SetAveragingCalculationUsage(AveragingCalculationUsage.ForceExclude);

                NotifyOfPropertyChange("AveragingCalculationUsage");
            }
            else if (value == AveragingOrdinateUsage.Height || value == AveragingOrdinateUsage.Position || value == AveragingOrdinateUsage.PositionAndHeight)
            {
                // Choosing any ordinate only changes the calculation usage when it was
                // ForceExclude, which becomes Automatically; ForceInclude and Automatically are
                // kept.
                if (this.averagingCalculationUsage != AveragingCalculationUsage.ForceExclude)
                    return;

                SetAveragingCalculationUsage(AveragingCalculationUsage.Automatically);

                NotifyOfPropertyChange("AveragingCalculationUsage");
            }
        }

        /// <summary>
        /// Writes the field, then sets exactly one of the Automatic, ForceInclude and ForceExclude
        /// flags and clears the other two, leaving the ExcludeHeight and ExcludePosition flags
        /// untouched.
        /// </summary>
        private void SetAveragingCalculationUsage(AveragingCalculationUsage value)
        {
            this.averagingCalculationUsage = value;

            switch (this.averagingCalculationUsage)
            {
                case AveragingCalculationUsage.Automatically:
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.ForceExclude);
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.ForceInclude);
                    AveragePointViewModel.AveragingUsage |= AveragingUsage.Automatic;
                    break;

                case AveragingCalculationUsage.ForceExclude:
                    AveragePointViewModel.AveragingUsage |= AveragingUsage.ForceExclude;
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.ForceInclude);
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.Automatic);
                    break;

                case AveragingCalculationUsage.ForceInclude:
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.ForceExclude);
                    AveragePointViewModel.AveragingUsage |= (AveragingUsage.ForceInclude);
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.Automatic);
                    break;

                default:
                    // Any value other than the three named members throws, after the field has
                    // already been written.
                    throw new ArgumentOutOfRangeException();
            }

            this.AveragingCalculationUsageViewModel.Value = value;

            // The combined flags, read back through AveragingUsage, are copied to the technical
            // point so that it carries the same usage as the view model.
            AveragePointViewModel.TechnicalPoint.AveragingUsage = AveragingUsage;
        }

        /// <summary>
        /// Adjusts the ordinate usage after a calculation usage change; Automatically leaves it
        /// unchanged.
        /// </summary>
        private void SetAveragingOrdinateUsage(AveragingCalculationUsage value)
        {
            if (value == AveragingCalculationUsage.ForceExclude)
            {
                // Excluding the point also excludes both its height and its position.
                SetAveragingOrdinateUsage(AveragingOrdinateUsage.None);

                NotifyOfPropertyChange("AveragingOrdinateUsage");
            }
            else if (value == AveragingCalculationUsage.ForceInclude && this.averagingOrdinateUsage == AveragingOrdinateUsage.None)
            {
                // ForceInclude with no ordinate chosen takes the ordinate from the technical
                // point's position; without a technical point nothing changes.
                if (AveragePointViewModel.TechnicalPoint == null)
                    return;

                // For example a position with XY but no Z gives Position, which sets ExcludeHeight
                // and clears ExcludePosition.
                SetAveragingOrdinateUsage(IntegralUsageToAveragingOrdinateUsageconvert(AveragePointViewModel.TechnicalPoint.Position));

                NotifyOfPropertyChange("AveragingOrdinateUsage");
            }
        }

        /// <summary>
        /// Writes the field and maps it to the two exclusion flags: None sets both, Height clears
        /// ExcludeHeight only, Position clears ExcludePosition only, and PositionAndHeight clears
        /// both.
        /// </summary>
        private void SetAveragingOrdinateUsage(AveragingOrdinateUsage value)
        {
            this.averagingOrdinateUsage = value;

            switch (this.averagingOrdinateUsage)
            {
                case AveragingOrdinateUsage.None:
                    AveragePointViewModel.AveragingUsage |= AveragingUsage.ExcludeHeight;
                    AveragePointViewModel.AveragingUsage |= AveragingUsage.ExcludePosition;
                    break;

                case AveragingOrdinateUsage.Height:
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.ExcludeHeight);
                    AveragePointViewModel.AveragingUsage |= AveragingUsage.ExcludePosition;
                    break;

                case AveragingOrdinateUsage.Position:
                    AveragePointViewModel.AveragingUsage |= AveragingUsage.ExcludeHeight;
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.ExcludePosition);
                    break;

                case AveragingOrdinateUsage.PositionAndHeight:
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.ExcludeHeight);
                    AveragePointViewModel.AveragingUsage &= ~(AveragingUsage.ExcludePosition);
                    break;

                default:
                    // Any other value throws, after the field has already been written.
                    throw new ArgumentOutOfRangeException();
            }

            this.AveragingOrdinateUsageViewModel.Value = value;

            // As in the calculation setter, the updated flags are copied to the technical point.
            AveragePointViewModel.TechnicalPoint.AveragingUsage = AveragingUsage;
        }
    }
}
