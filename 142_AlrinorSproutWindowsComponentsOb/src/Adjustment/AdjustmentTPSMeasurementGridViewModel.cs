/*
 * Builds one row of the adjustment grid for a TPS measurement and lets the user toggle whether
 * that measurement takes part in the adjustment. UpdateValues first blanks every display value,
 * then fills the target point values from the measurement's target technical point and the station
 * values from its TPS instrument setup. The UseTPSMeasurement setter turns the requested state
 * into a before/after pair of DisabledAdjustment flags and passes a
 * ChangeMeasurementFlagsOperation to the catalog's history. Both members write the shared
 * useTPSMeasurement field, but only the setter raises a change notification.
 */
using Alrinor.Sprout.Dom.Features;
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    internal sealed partial class AdjustmentTPSMeasurementGridViewModel : TPSMeasurementGridViewModel
    {
        #region Public Properties

        /// <summary>
        /// False whenever the measurement carries a transformation parameter, and also false when
        /// there is no measurement.
        /// </summary>
        public bool CanUseTPSMeasurement { get; private set; }

        /// <summary>
        /// Stays NaN when the measurement's source is not a TPS instrument setup.
        /// </summary>
        public double InstrumentHeight { get; private set; }

        public string StationImageKey { get; private set; }

        public string StationName { get; private set; }

        public IComparable StationSorting { get; private set; }

        public string StationTooltip { get; private set; }

        public string TargetPointImageKey { get; private set; }

        public string TargetPointName { get; private set; }

        public IComparable TargetPointSorting { get; private set; }

        /// <summary>
        /// The tooltip is a lazily translated point role and is read through the lazy value on each
        /// access.
        /// </summary>
        public string TargetPointTooltip { get { return this.targetPointTooltip.Value; } }

        public bool UseTPSMeasurement
        {
            get
            {
                return this.useTPSMeasurement;
            }
            set
            {
                // Returning here keeps a repeated assignment from recording a no-op operation.
                if (value == this.useTPSMeasurement)
                {
                    return;
                }

                // Any domain object that is not a MeasurementEntity is ignored, so the field and
                // the UI keep their old value.
                var measurement = this.DomainObject as MeasurementEntity;

                if (measurement == null)
                {
                    return;
                }

                // For example, setting true on a measurement already marked DisabledAdjustment
                // gives before None and after DisabledAdjustment; setting false on an unmarked one
                // gives before DisabledAdjustment and after None.
                var before = MeasurementFlags.None;
                var after = MeasurementFlags.None;

                if (value)
                {
                    if (measurement.IsDisabledAdjustment())
                    {
                        after = MeasurementFlags.DisabledAdjustment;
                    }
                }
                else if (!measurement.IsDisabledAdjustment())
                {
                    before = MeasurementFlags.DisabledAdjustment;
                }

                // Both stay None when the entity's flag already matches the requested state, so
                // nothing is sent to the history.
                if (before == after)
                {
                    return;
                }

                (this.Context.DocumentContext.Catalog as IPersistenceCatalog).History.Do(
                    Operation.Factory.NewSingleOrCompositeOperation(new Operation[] { new ChangeMeasurementFlagsOperation(before, after, new[] { measurement }) }),
                    Operation.LogFailedOperation,
                    OperationNotificationOptions.OnFailure);

                // The field changes only after the operation has been handed to the history, and
                // the notification lets bound views refresh.
                this.useTPSMeasurement = value;
                this.NotifyOfPropertyChange("UseTPSMeasurement");
            }
        }

        #endregion Public Properties

        private void UpdateValues(IMeasurement measurement)
        {
            // Every value is reset first, so a null measurement or a missing point leaves blanks
            // instead of values from an earlier measurement.
            this.TargetPointName = string.Empty;
            this.TargetPointSorting = string.Empty;
            this.TargetPointImageKey = string.Empty;
            this.targetPointTooltip = FastLazy.Empty;
            this.InstrumentHeight = double.NaN;
            this.StationName = string.Empty;
            this.StationSorting = this.CreateSorting(string.Empty);
            this.StationImageKey = string.Empty;
            this.StationTooltip = string.Empty;
            this.CanUseTPSMeasurement = false;

            if (measurement == null)
            {
                return;
            }

            var targetPoint = measurement.TargetTechnicalPoint();

            // Name, sorting, icon and tooltip are filled only when the target technical point
            // resolves to an abstract point.
            if (targetPoint?.AbstractPoint != null)
            {
                this.TargetPointName = measurement.TargetPointId();
                this.TargetPointSorting = this.CreateSorting(this.TargetPointName);

                // The hard cast throws if the representation is not an EntityRepresentation.
                var measurementRepresentation = (EntityRepresentation)measurement.Representation();

                this.TargetPointImageKey = measurementRepresentation.ImageKey;
                this.targetPointTooltip = EnumTranslationProvider.GetLazyTranslation(targetPoint.PointRole);
            }

            var tpsInstrumentSetup = measurement.Source as ITPSInstrumentSetup;

            if (tpsInstrumentSetup != null)
            {
                this.InstrumentHeight = tpsInstrumentSetup.InstrumentHeight;

                // The instrument height is already set, even when the station point cannot be
                // resolved.
                if (tpsInstrumentSetup.TechnicalPoint?.AbstractPoint != null)
                {
                    this.StationName = tpsInstrumentSetup.PointId();
                    this.StationSorting = this.CreateSorting(this.StationName);

                    var instrumentSetupRepresentation = (EntityRepresentation)tpsInstrumentSetup.Representation();

                    this.StationImageKey = instrumentSetupRepresentation.ImageKey;
                    this.StationTooltip = instrumentSetupRepresentation.Label;
                }
            }

            // Writes the backing field directly, so no notification and no history operation take
            // place here.
            this.useTPSMeasurement = !measurement.IsDisabledAdjustment();
            this.CanUseTPSMeasurement = !measurement.HasTransformationParam();
        }
    }
}
