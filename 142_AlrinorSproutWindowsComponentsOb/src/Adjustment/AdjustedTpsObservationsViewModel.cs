/*
 * Turns the adjustment results of one TPS measurement into flat, read-only properties for display.
 * The constructor stores the measurement, the dimension kind and an optional w-test limit, then
 * calls Update once. Update resets every numeric output to NaN and every text output to empty,
 * then fills in target and station details, residuals, standard deviations and w-test figures from
 * the measurement's adjusted result. Adjusted values are then derived as observed value minus
 * residual, so a missing residual leaves its adjusted value NaN. The trigonometric height residual
 * is the one numeric output recomputed from the measurement on every read rather than stored by
 * Update.
 */
using Alrinor.Sprout.Dom.Features;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    /// <summary>
    /// Serves as a domain object container whose Root and DomainObject are the measurement itself,
    /// while Entity stays null.
    /// </summary>
    internal sealed class AdjustedTpsObservationsViewModel : BaseViewModel, IDomainObjectContainer, ISelectionExtensionProvider
    {
        /// <summary>
        /// Decides where the Distance observation lands: XY fills the horizontal-distance
        /// properties, XYH fills the slope-distance ones, and any other kind leaves both sets NaN.
        /// </summary>
        private readonly DimensionKind dimensionKind;
        private readonly FastLazy<IObjectReference> objectReference;
        private readonly ITPSMeasurement tpsMeasurement;
        /// <summary>
        /// Compared against the absolute w-test value with a strict greater-than; when NaN, which
        /// is the default, no estimated-error property is ever filled.
        /// </summary>
        private readonly double wTestLimit;

        private FastLazy<string> filterName;
        /// <summary>
        /// Holds the raw trigonometric height residual from the result dictionary; it is read by
        /// the public residual property and by the adjusted height calculation.
        /// </summary>
        private double residualTrigonometricHeightDifference;
        private FastLazy<string> targetPointTooltip;

        public AdjustedTpsObservationsViewModel(ITPSMeasurement tpsMeasurement, DimensionKind dimensionKind, double wTestLimit = double.NaN)
        {
            if (tpsMeasurement == null)
            {
                throw new ArgumentNullException(nameof(tpsMeasurement));
            }

            this.tpsMeasurement = tpsMeasurement;
            this.dimensionKind = dimensionKind;
            this.wTestLimit = wTestLimit;
            // The reference is built only on the first ERef read; the explicit cast throws
            // InvalidCastException at that moment if the measurement does not implement IEntity.
            objectReference = new FastLazy<IObjectReference>(() => ObjectReference.Create((Alrinor.Sprout.Model.IEntity)tpsMeasurement));

            // Runs once, so the numeric properties are a snapshot taken at construction and do not
            // follow later changes to the measurement.
            Update();
        }

        public double AdjustedHorizontalAngle { get; private set; }

        public double AdjustedHorizontalDistance { get; private set; }

        public double AdjustedSlopeDistance { get; private set; }

        public double AdjustedTrigonometricHeightDifference { get; private set; }

        public double AdjustedVerticalAngle { get; private set; }

        public double BnrHorizontalAngle { get; private set; }

        public double BnrHorizontalDistance { get; private set; }

        public double BnrSlopeDistance { get; private set; }

        public double BnrTrigonometricHeightDifference { get; private set; }

        public double BnrVerticalAngle { get; private set; }

        public IDomainObject DomainObject => (Alrinor.Sprout.Model.IDomainObject)tpsMeasurement;

        public IEntity Entity => null;

        public IObjectReference ERef => objectReference?.Value;

        public double EstimatedErrorHorizontalAngle { get; private set; }

        public double EstimatedErrorHorizontalDistance { get; private set; }

        public double EstimatedErrorSlopeDistance { get; private set; }

        public double EstimatedErrorTrigonometricHeightDifference { get; private set; }

        public double EstimatedErrorVerticalAngle { get; private set; }

        public override string FilterName => filterName.Value;

        public double MdbHorizontalAngle { get; private set; }

        public double MdbHorizontalDistance { get; private set; }

        public double MdbSlopeDistance { get; private set; }

        public double MdbTrigonometricHeightDifference { get; private set; }

        public double MdbVerticalAngle { get; private set; }

        public double RedundancyHorizontalAngle { get; private set; }

        public double RedundancyHorizontalDistance { get; private set; }

        public double RedundancySlopeDistance { get; private set; }

        public double RedundancyTrigonometricHeightDifference { get; private set; }

        public double RedundancyVerticalAngle { get; private set; }

        public double ResidualHorizontalAngle { get; private set; }

        public double ResidualHorizontalDistance { get; private set; }

        public double ResidualSlopeDistance { get; private set; }

        public double ResidualTrigonometricHeightDifference
        {
            get
            {
                // Rebuilds the trigonometric height from slope distance times the cosine of the
                // vertical angle plus instrument height minus reflector height, the same formula
                // Update uses for the adjusted height.
                double calculatedHeightDifference = tpsMeasurement.SlopeDistance * System.Math.Cos(tpsMeasurement.VerticalAngle) + tpsMeasurement.InstrumentHeight() - tpsMeasurement.ReflectorHeight();
                // Returns the measurement's height difference minus the adjusted trigonometric
                // height, and is NaN when no residual was found. Example: slope distance 100,
                // vertical angle π/2 gives a cosine term of about 0; with instrument height 1.5
                // and reflector height 1.2 the calculated value is 0.3. A residual of 0.01 gives
                // an adjusted height of 0.29, and a height difference of 0.31 yields 0.02.
                return tpsMeasurement.HeightDifference() - (calculatedHeightDifference - residualTrigonometricHeightDifference);
            }
        }

        public double ResidualVerticalAngle { get; private set; }

        public IEntity Root => (Alrinor.Sprout.Model.IEntity)tpsMeasurement;

        public double StandardDeviationHorizontalAngle { get; private set; }

        public double StandardDeviationHorizontalDistance { get; private set; }

        public double StandardDeviationSlopeDistance { get; private set; }

        public double StandardDeviationTrigonometricHeightDifference { get; private set; }

        public double StandardDeviationVerticalAngle { get; private set; }

        public string StationImageKey { get; private set; }

        public string StationName { get; private set; }

        public IComparable StationSorting { get; private set; }

        public string StationTooltip { get; private set; }

        public string TargetPointImageKey { get; private set; }

        public string TargetPointName { get; private set; }

        public IComparable TargetPointSorting { get; private set; }

        public string TargetPointTooltip => targetPointTooltip.Value;

        public double WTestHorizontalAngle { get; private set; }

        public double WTestHorizontalDistance { get; private set; }

        public double WTestSlopeDistance { get; private set; }

        public double WTestTrigonometricHeightDifference { get; private set; }

        public double WTestVerticalAngle { get; private set; }

        /// <summary>
        /// Creates a new extension instance on each call, always in read-only mode.
        /// </summary>
        public object GetSelectionExtension() => new AdjustmentResultSelectionExtension
                                                 {
                                                     IsReadOnlyMode = true
                                                 };

        private void Update()
        {
            ITechnicalPoint technicalPoint;
            ITPSInstrumentSetup tpsInstrumentSetup;
            IAdjustedMeasurementResult adjustedMeasurementResult;
            Dictionary<ObservationKind, IResidual> residuals;
            EntityRepresentation instrumentSetupRepresentation;
            EntityRepresentation targetPointRepresentation;
            IResidual residual;
            IWTest wTest;

            // Every output starts as NaN, so an observation kind missing from the result, or
            // rejected by the w-test guards, shows as NaN rather than zero.
            AdjustedHorizontalDistance = double.NaN;
            AdjustedHorizontalAngle = double.NaN;
            AdjustedVerticalAngle = double.NaN;
            AdjustedSlopeDistance = double.NaN;
            AdjustedTrigonometricHeightDifference = double.NaN;
            ResidualHorizontalAngle = double.NaN;
            ResidualHorizontalDistance = double.NaN;
            ResidualVerticalAngle = double.NaN;
            ResidualSlopeDistance = double.NaN;
            residualTrigonometricHeightDifference = double.NaN;
            StandardDeviationHorizontalAngle = double.NaN;
            StandardDeviationHorizontalDistance = double.NaN;
            StandardDeviationVerticalAngle = double.NaN;
            StandardDeviationSlopeDistance = double.NaN;
            StandardDeviationTrigonometricHeightDifference = double.NaN;
            MdbHorizontalDistance = double.NaN;
            MdbHorizontalAngle = double.NaN;
            MdbVerticalAngle = double.NaN;
            MdbSlopeDistance = double.NaN;
            MdbTrigonometricHeightDifference = double.NaN;
            RedundancyHorizontalAngle = double.NaN;
            RedundancyHorizontalDistance = double.NaN;
            RedundancyVerticalAngle = double.NaN;
            RedundancySlopeDistance = double.NaN;
            RedundancyTrigonometricHeightDifference = double.NaN;
            WTestHorizontalAngle = double.NaN;
            WTestHorizontalDistance = double.NaN;
            WTestVerticalAngle = double.NaN;
            WTestSlopeDistance = double.NaN;
            WTestTrigonometricHeightDifference = double.NaN;
            BnrHorizontalAngle = double.NaN;
            BnrHorizontalDistance = double.NaN;
            BnrVerticalAngle = double.NaN;
            BnrSlopeDistance = double.NaN;
            BnrTrigonometricHeightDifference = double.NaN;
            EstimatedErrorHorizontalAngle = double.NaN;
            EstimatedErrorHorizontalDistance = double.NaN;
            EstimatedErrorVerticalAngle = double.NaN;
            EstimatedErrorSlopeDistance = double.NaN;
            EstimatedErrorTrigonometricHeightDifference = double.NaN;

            // Text outputs start empty, so a missing target or station leaves blank names, sort
            // keys and images instead of null.
            TargetPointName = string.Empty;
            TargetPointSorting = string.Empty;
            TargetPointImageKey = string.Empty;
            targetPointTooltip = FastLazy.Empty;
            StationName = string.Empty;
            StationSorting = string.Empty;
            StationImageKey = string.Empty;
            StationTooltip = string.Empty;

            if (tpsMeasurement == null)
            {
                return;
            }

            technicalPoint = tpsMeasurement.TargetTechnicalPoint();
            // Target fields are filled only when the target technical point has an abstract point;
            // otherwise they stay empty and the tooltip stays FastLazy.Empty.
            if (technicalPoint?.AbstractPoint != null)
            {
                TargetPointName = tpsMeasurement.TargetPointId();
                TargetPointSorting = CreateSorting(TargetPointName);
                // The image key comes from the measurement's own representation, while the tooltip
                // is a lazily translated text of the point role.
                targetPointRepresentation = tpsMeasurement.Representation();
                TargetPointImageKey = targetPointRepresentation.ImageKey;
                targetPointTooltip = EnumTranslationProvider.GetLazyTranslation(technicalPoint.PointRole);
            }

            // The as cast yields null when Source is not a TPS instrument setup, which leaves all
            // station fields empty.
            tpsInstrumentSetup = tpsMeasurement.Source as ITPSInstrumentSetup;
            if (tpsInstrumentSetup?.TechnicalPoint?.AbstractPoint != null)
            {
                StationName = tpsInstrumentSetup.PointId();
                StationSorting = CreateSorting(StationName);
                instrumentSetupRepresentation = tpsInstrumentSetup.Representation();
                StationImageKey = instrumentSetupRepresentation.ImageKey;
                StationTooltip = instrumentSetupRepresentation.Label;
            }

            // A null result passes the cast, but a non-null result of another type throws
            // InvalidCastException here.
            adjustedMeasurementResult = (IAdjustedMeasurementResult)tpsMeasurement.AdjustedResult;
            if (adjustedMeasurementResult == null)
            {
                // Without an adjusted result, all numeric outputs stay NaN and only the filter
                // name is set before returning.
                filterName = new FastLazy<string>(() => $"{Name}{TargetPointName}");
                return;
            }

            residuals = adjustedMeasurementResult.Residuals;
            if (residuals != null)
            {
                // A Direction residual becomes the horizontal angle residual.
                if (residuals.TryGetValue(ObservationKind.Direction, out residual))
                {
                    ResidualHorizontalAngle = residual.Value;
                }

                // A Distance residual is routed by dimension kind, so in XY the slope-distance
                // residual and its adjusted value stay NaN, and in XYH the horizontal ones do.
                if (residuals.TryGetValue(ObservationKind.Distance, out residual))
                {
                    if (dimensionKind == DimensionKind.XY)
                    {
                        ResidualHorizontalDistance = residual.Value;
                    }
                    else if (dimensionKind == DimensionKind.XYH)
                    {
                        ResidualSlopeDistance = residual.Value;
                    }
                }

                // A ZenithAngle residual becomes the vertical angle residual.
                if (residuals.TryGetValue(ObservationKind.ZenithAngle, out residual))
                {
                    ResidualVerticalAngle = residual.Value;
                }

                // The height residual goes into the private field; the public property combines it
                // with the current measurement values.
                if (residuals.TryGetValue(ObservationKind.TrigonometricHeightDifference, out residual))
                {
                    residualTrigonometricHeightDifference = residual.Value;
                }
            }

            // Standard deviations are copied as given, with no presence check, unlike residuals
            // and w-tests.
            StandardDeviationHorizontalAngle = adjustedMeasurementResult.StandardDeviationAdjustedHz;
            StandardDeviationSlopeDistance = adjustedMeasurementResult.StandardDeviationAdjustedSlopeDistance;
            StandardDeviationHorizontalDistance = adjustedMeasurementResult.StandardDeviationAdjustedHorizontalDistance;
            StandardDeviationVerticalAngle = adjustedMeasurementResult.StandardDeviationAdjustedVerticalAngle;
            StandardDeviationTrigonometricHeightDifference = adjustedMeasurementResult.StandardDeviationAdjustedTrigonometricHeightDifference;

            if (adjustedMeasurementResult.WTests != null)
            {
                // A w-test entry is used only if its redundancy is not about zero and its BNR is
                // below 1000 in absolute value. For example, redundancy 0.000005 or BNR 1500
                // rejects the entry, and all five related properties stay NaN.
                if (adjustedMeasurementResult.WTests.TryGetValue(ObservationKind.Direction, out wTest) &&
                    System.Math.Abs(wTest.RedundancyValue) > 0.00001 && System.Math.Abs(wTest.BNR) < 1000)
                {
                    WTestHorizontalAngle = wTest.WTestValue;
                    MdbHorizontalAngle = wTest.MDB;
                    RedundancyHorizontalAngle = wTest.RedundancyValue;
                    BnrHorizontalAngle = wTest.BNR;
                    // The estimated error is shown only for a failing test. With a limit of 3, a
                    // w-test of -3.5 passes the absolute check and fills it, while -2.9 leaves it
                    // NaN.
                    if (!double.IsNaN(wTestLimit) && System.Math.Abs(WTestHorizontalAngle) > wTestLimit)
                    {
                        EstimatedErrorHorizontalAngle = wTest.WTestEstimatedError;
                    }
                }

                // The same guards apply to Distance, and the results are then routed by dimension
                // kind as with the residual; any other dimension kind fills nothing.
                if (adjustedMeasurementResult.WTests.TryGetValue(ObservationKind.Distance, out wTest) &&
                    System.Math.Abs(wTest.RedundancyValue) > 0.00001 && System.Math.Abs(wTest.BNR) < 1000)
                {
                    if (dimensionKind == DimensionKind.XY)
                    {
                        WTestHorizontalDistance = wTest.WTestValue;
                        MdbHorizontalDistance = wTest.MDB;
                        RedundancyHorizontalDistance = wTest.RedundancyValue;
                        BnrHorizontalDistance = wTest.BNR;
                        if (!double.IsNaN(wTestLimit) && System.Math.Abs(WTestHorizontalDistance) > wTestLimit)
                        {
                            EstimatedErrorHorizontalDistance = wTest.WTestEstimatedError;
                        }
                    }
                    else if (dimensionKind == DimensionKind.XYH)
                    {
                        WTestSlopeDistance = wTest.WTestValue;
                        MdbSlopeDistance = wTest.MDB;
                        RedundancySlopeDistance = wTest.RedundancyValue;
                        BnrSlopeDistance = wTest.BNR;
                        if (!double.IsNaN(wTestLimit) && System.Math.Abs(WTestSlopeDistance) > wTestLimit)
                        {
                            EstimatedErrorSlopeDistance = wTest.WTestEstimatedError;
                        }
                    }
                }

                // The ZenithAngle test fills the vertical angle properties under the same guards
                // and limit rule.
                if (adjustedMeasurementResult.WTests.TryGetValue(ObservationKind.ZenithAngle, out wTest) &&
                    System.Math.Abs(wTest.RedundancyValue) > 0.00001 && System.Math.Abs(wTest.BNR) < 1000)
                {
                    WTestVerticalAngle = wTest.WTestValue;
                    MdbVerticalAngle = wTest.MDB;
                    RedundancyVerticalAngle = wTest.RedundancyValue;
                    BnrVerticalAngle = wTest.BNR;
                    if (!double.IsNaN(wTestLimit) && System.Math.Abs(WTestVerticalAngle) > wTestLimit)
                    {
                        EstimatedErrorVerticalAngle = wTest.WTestEstimatedError;
                    }
                }

                // The trigonometric height test fills its properties under the same guards and
                // limit rule.
                if (adjustedMeasurementResult.WTests.TryGetValue(ObservationKind.TrigonometricHeightDifference, out wTest) &&
                    System.Math.Abs(wTest.RedundancyValue) > 0.00001 && System.Math.Abs(wTest.BNR) < 1000)
                {
                    WTestTrigonometricHeightDifference = wTest.WTestValue;
                    MdbTrigonometricHeightDifference = wTest.MDB;
                    RedundancyTrigonometricHeightDifference = wTest.RedundancyValue;
                    BnrTrigonometricHeightDifference = wTest.BNR;
                    if (!double.IsNaN(wTestLimit) && System.Math.Abs(WTestTrigonometricHeightDifference) > wTestLimit)
                    {
                        EstimatedErrorTrigonometricHeightDifference = wTest.WTestEstimatedError;
                    }
                }
            }

            // Each adjusted value is the observed value minus its residual; for example, an
            // observed angle of 1.2000 with a residual of 0.0003 gives 1.1997.
            if (!double.IsNaN(ResidualHorizontalAngle))
            {
                AdjustedHorizontalAngle = tpsMeasurement.HorizontalAngle - ResidualHorizontalAngle;
            }

            if (!double.IsNaN(ResidualSlopeDistance))
            {
                AdjustedSlopeDistance = tpsMeasurement.SlopeDistance - ResidualSlopeDistance;
            }

            if (!double.IsNaN(ResidualHorizontalDistance))
            {
                // The observed horizontal distance is not stored on the measurement; it is
                // computed by CalculateApproximateHorizontalDistance before the residual is
                // subtracted.
                AdjustedHorizontalDistance = tpsMeasurement.CalculateApproximateHorizontalDistance() - ResidualHorizontalDistance;
            }

            if (!double.IsNaN(ResidualVerticalAngle))
            {
                AdjustedVerticalAngle = tpsMeasurement.VerticalAngle - ResidualVerticalAngle;
            }

            if (!double.IsNaN(residualTrigonometricHeightDifference))
            {
                // The adjusted height is the trigonometric height from slope distance, vertical
                // angle and the two heights, minus the height residual.
                AdjustedTrigonometricHeightDifference = tpsMeasurement.SlopeDistance * System.Math.Cos(tpsMeasurement.VerticalAngle) + tpsMeasurement.InstrumentHeight() - tpsMeasurement.ReflectorHeight() - residualTrigonometricHeightDifference;
            }

            // The filter name is created here, or just before the return for a missing adjusted
            // result. If the null-measurement return is taken, it keeps no value from this method.
            filterName = new FastLazy<string>(() => $"{Name}{TargetPointName}");
        }
    }
}
