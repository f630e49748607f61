using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Windows.Components.Contracts;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Reduced measurement grid view model
    /// </summary>
    public sealed class TPSReducedMeasurementGridViewModel : TPSMeasurementGridViewModel
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Dictionary of measurements in the reduced measurement
        /// </summary>
        private readonly Dictionary<Alrinor.Sprout.Dom.Tps.TPSMeasurement, TPSMeasurementGridViewModel> measurementDictionary;

        /// <summary>
        /// List of measurements in the reduced measurement
        /// </summary>
        private readonly BindableCollection<TPSMeasurementGridViewModel> tpsMeasurementGridViewModels;

        /// <summary>
        /// Flag, if the instance if already disposed.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// flag if visible in application
        /// </summary>
        private bool isUsedInReducedMeasurementApplication;

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSReducedMeasurementGridViewModel" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="tpsMeasurement">The TPS measurement.</param>
        /// <param name="measurements">The measurements.</param>
        public TPSReducedMeasurementGridViewModel(DomainItemViewModelContext context, ITPSMeasurement tpsMeasurement, ICollection<TPSMeasurementGridViewModel> measurements)
            : this(context, tpsMeasurement, measurements, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSReducedMeasurementGridViewModel" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="tpsMeasurement">The TPS measurement.</param>
        /// <param name="measurements">The measurements.</param>
        /// <param name="isBacksight">if set to <c>true</c> this TPS Measurement already exists as a measurement in the collection as well.</param>
        public TPSReducedMeasurementGridViewModel(DomainItemViewModelContext context, ITPSMeasurement tpsMeasurement, ICollection<TPSMeasurementGridViewModel> measurements, bool isBacksight)
            : base(context, tpsMeasurement, isBacksight)
        {
            // Initialize
            measurementDictionary = new Dictionary<Alrinor.Sprout.Dom.Tps.TPSMeasurement, TPSMeasurementGridViewModel>();
            tpsMeasurementGridViewModels = new BindableCollection<TPSMeasurementGridViewModel>();

            if (measurements != null && measurements.Count > 0)
            {
                // Children are kept in time order, and the grid shows them in that order.
                foreach (var tpsMeasurementViewModel in measurements.OrderBy(i => i.DateTime))
                {
                    // Subscribe for localized property changed
                    tpsMeasurementViewModel.PropertyChanged += OnTPSMeasurementViewModelPropertyChanged;

                    // Add the measurement to the dictionary
                    measurementDictionary.TryAdd((Alrinor.Sprout.Dom.Tps.TPSMeasurement)(object)tpsMeasurementViewModel.DomainObject, tpsMeasurementViewModel);

                    // Add the TPS measurement grid view model
                    tpsMeasurementGridViewModels.Add(tpsMeasurementViewModel);
                }
            }
        }

        /// <summary>
        /// Gets all active measurement view models.
        /// </summary>
        /// <value>All active measurement view models.</value>
        public IList<TPSInstrumentMeasurementGridViewModel> ActiveMeasurementViewModels
        {
            get
            {
                // Only instrument measurement rows are returned; a null flag counts as inactive.
                return tpsMeasurementGridViewModels.OfType<TPSInstrumentMeasurementGridViewModel>().Where(m =>
                {
                    var isActive = m.IsActive;
                    if (isActive != null)
                    {
                        return isActive.Value;
                    }
                    
                    return false;
                }).ToList();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public override bool? IsActive
        {
            // The group is true only when every child is active, false only when every child is
            // inactive, and null when mixed. A child whose flag is null counts as neither, so it
            // forces null. With no children both counts equal zero, so the result is true.
            get
            {
                // The total amount of measurements
                var count = MeasurementViewModels.Count;

                // Get the active measurements
                if (MeasurementViewModels.Count(m =>
                {
                    var isActive = m.IsActive;
                    if (isActive != null)
                    {
                        return isActive.Value;
                    }
                    
                    return false;
                }).Equals(count))
                {
                    return true;
                }

                if (MeasurementViewModels.Count(m2 =>
                {
                    var isActive = m2.IsActive;
                    if (isActive != null)
                    {
                        return !isActive.Value;
                    }
                    
                    return false;
                }).Equals(count))
                {
                    return false;
                }

                return null;
            }

            // A null value is treated as false, so setting the mixed state deactivates every
            // child.
            set
            {
                // The default value
                var active = false;
                if (value.HasValue)
                {
                    active = value.Value;
                }

                // Iterate over the measurements
                foreach (var tpsMeasurementViewModel in MeasurementViewModels)
                {
                    // Set the new active state
                    tpsMeasurementViewModel.IsActive = active;
                }

                // Each child also raises IsActive, which reaches this row through the subscribed
                // handler, so this notification can fire several times for one set.
                NotifyOfPropertyChange("IsActive");
            }
        }

        /// <summary>
        /// Is this reduced measurement used in the Reduced Measurement Application
        /// </summary>
        public override bool IsUsedInReducedMeasurementApplication
        {
            get 
            { 
                return isUsedInReducedMeasurementApplication; 
            }

            set
            {
                // Unchanged values return early so children are not rewritten and no notification
                // is raised.
                if (value.Equals(isUsedInReducedMeasurementApplication))
                {
                    return;
                }

                // set every single measurement
                foreach (var tpsMeasurementViewModel in this.MeasurementViewModels)
                {
                    // Children are updated before the row's own field, so each child already holds
                    // the new value when this row notifies.
                    tpsMeasurementViewModel.IsUsedInReducedMeasurementApplication = value;
                }

                // set measurement
                isUsedInReducedMeasurementApplication = value;

                // notify of property change
                this.NotifyOfPropertyChange("IsUsedInReducedMeasurementApplication");
            }
        }

        /// <summary>
        /// Gets the measurements.
        /// </summary>
        /// <value>The measurements.</value>
        public BindableCollection<TPSMeasurementGridViewModel> MeasurementViewModels
        {
            get
            {
                return this.tpsMeasurementGridViewModels;
            }
        }

        /// <summary>
        /// Gets the reduced measurement.
        /// </summary>
        /// <value>The reduced measurement.</value>
        public IList<IMeasurement> Measurements
        {
            get
            {
                return ReducedMeasurement.Measurements;
            }
        }

        /// <summary>
        /// Gets the reduced measurement.
        /// </summary>
        /// <value>The reduced measurement.</value>
        public TPSReducedMeasurement ReducedMeasurement
        {
            get
            {
                // The cast through object assumes the domain object is always a reduced
                // measurement; any other kind throws here.
                return (TPSReducedMeasurement)(object)DomainObject;
            }
        }

        /// <summary>
        /// Gets the target point-id.
        /// </summary>
        /// <value>The target point-id.</value>
        public override string TargetPointId
        {
            get
            {
                // Backsight rows show the bare point id; all other rows get a leading slash.
                // Example: point 1005 shows as /1005 for a foresight.
                var prefix = IsBacksight ? string.Empty : "/";

                // The reduced form is tried first and the instrument form second; a domain object
                // of any other kind yields an empty label.
                var reductionMeasurement = (object)DomainObject as ITPSReducedMeasurement;
                if (reductionMeasurement != null)
                {
                    return string.Format(CultureInfo.CurrentUICulture, "{0}{1}", prefix, ((IMeasurement)reductionMeasurement).Target.TechnicalPoint.AbstractPoint.PointId);
                }

                var baseMeasurement = (object)DomainObject as ITPSInstrumentMeasurement;
                if (baseMeasurement != null)
                {
                    return string.Format(CultureInfo.CurrentUICulture, "{0}{1}", prefix, ((IMeasurement)baseMeasurement).Target.TechnicalPoint.AbstractPoint.PointId);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [use IsActive].
        /// </summary>
        /// <value><c>true</c> if [use IsActive]; otherwise, <c>false</c>.</value>
        public override bool UseIsActive
        {
            // Returns false, so this row is marked as not using IsActive; its state is read from
            // the children through IsActive.
            get { return false; }
        }

        /// <summary>
        /// Clears the quality values.
        /// </summary>
        public void ClearQualityValues()
        {
            // NaN marks a residual as not computed, and null marks a tolerance as not checked,
            // matching what UpdateQuality writes.
            foreach (var grid in this.tpsMeasurementGridViewModels)
            {
                grid.ResHz = double.NaN;
                grid.ResHzIsInTolerance = null;
                grid.ResV = double.NaN;
                grid.ResVIsInTolerance = null;
                grid.ResSd = double.NaN;
                grid.ResSdIsInTolerance = null;
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls do nothing, so handlers are never detached twice.
            if (this.isDisposed)
            {
                return;
            }

            // remove event handler
            foreach (var tpsMeasurementViewModel in this.tpsMeasurementGridViewModels)
            {
                // Children can outlive this row, so their events must be released here or this row
                // would keep reacting to them.
                tpsMeasurementViewModel.PropertyChanged -= this.OnTPSMeasurementViewModelPropertyChanged;
            }

            // mark as disposed
            this.isDisposed = true;
        }

        /// <summary>
        /// Updates the measurement.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        public void UpdateMeasurement(ITPSReducedMeasurement measurement)
        {
            // Only a reduced measurement domain view model is updated; for any other kind this
            // call does nothing.
            var viewModel = (object)this.DomainViewModel as TPSReducedMeasurementViewModel;
            if (viewModel != null)
            {
                viewModel.HorizontalAngle = measurement.HorizontalAngle;
                viewModel.VerticalAngle = measurement.VerticalAngle;
                viewModel.SlopeDistance = measurement.SlopeDistance;
                viewModel.HorizontalDistance = measurement.HorizontalDistance;
                viewModel.SdHorizontalAngle = measurement.SdHorizontalAngle;
                viewModel.SdHorizontalDistance = measurement.SdHorizontalDistance;
                viewModel.SdSlopeDistance = measurement.SdSlopeDistance;
                viewModel.SdVerticalAngle = measurement.SdVerticalAngle;
                viewModel.SdVerticalDistance = measurement.SdVerticalDistance;
                // Refresh raises change notifications for all bound properties after the values
                // are copied, rather than one by one.
                viewModel.Refresh();
            }
        }

        /// <summary>
        /// Updates the instrument measurement quality.
        /// </summary>
        /// <param name="quality">The quality.</param>
        public void UpdateQuality(Dictionary<IMeasurement, MeasurementResiduals> quality)
        {
            // With tolerance off the limits are ignored and every tolerance flag is set to null,
            // which the grid treats as unchecked rather than failed.
            UpdateQuality(quality, 0, 0, 0, false);
        }

        /// <summary>
        /// Updates the quality.
        /// </summary>
        /// <param name="quality">The quality.</param>
        /// <param name="maxResHz">The max res hz.</param>
        /// <param name="maxResV">The max res v.</param>
        /// <param name="maxResSd">The max res sd.</param>
        /// <param name="isToleranceInUse">if set to <c>true</c> maxValues will be taken into account for determining if tolerance is used or not (satisified).</param>
        public void UpdateQuality(Dictionary<IMeasurement, MeasurementResiduals> quality, double maxResHz, double maxResV, double maxResSd, bool isToleranceInUse = true)
        {
            var anglesSum = 0.0;
            var verticalSum = 0.0;
            var distancesSum = 0.0;

            foreach (var qualityPair in quality)
            {
                // Every key is assumed to be an instrument measurement; any other IMeasurement
                // type makes this cast throw.
                var instrumentMeasurement = (TPSInstrumentMeasurement)(object)qualityPair.Key;
                TPSMeasurementGridViewModel tpsMeasurementGridViewModel;
                // Residuals for measurements not grouped under this row are skipped; lookup is by
                // the domain measurement the child row was built from.
                if (measurementDictionary.TryGetValue(instrumentMeasurement, out tpsMeasurementGridViewModel))
                {
                    tpsMeasurementGridViewModel.ResHz = qualityPair.Value.HorizontalAngle;
                    tpsMeasurementGridViewModel.ResV = qualityPair.Value.VerticalAngle;
                    tpsMeasurementGridViewModel.ResSd = qualityPair.Value.SlopeDistance;

                    // NaN residuals are left out of the sums, so a missing component does not turn
                    // the consistency check into NaN.
                    if (!double.IsNaN(tpsMeasurementGridViewModel.ResHz))
                    {
                        anglesSum += tpsMeasurementGridViewModel.ResHz;
                    }

                    if (!double.IsNaN(tpsMeasurementGridViewModel.ResV))
                    {
                        verticalSum += tpsMeasurementGridViewModel.ResV;
                    }

                    if (!double.IsNaN(tpsMeasurementGridViewModel.ResSd))
                    {
                        distancesSum += tpsMeasurementGridViewModel.ResSd;
                    }

                    if (isToleranceInUse)
                    {
                        // A NaN residual counts as within tolerance, so a component that was not
                        // measured is never flagged. Example: with maxResHz 0.0010, a residual of
                        // -0.0008 passes and 0.0012 fails.
                        tpsMeasurementGridViewModel.ResHzIsInTolerance = double.IsNaN(qualityPair.Value.HorizontalAngle) || System.Math.Abs(qualityPair.Value.HorizontalAngle) <= maxResHz;
                        tpsMeasurementGridViewModel.ResVIsInTolerance = double.IsNaN(qualityPair.Value.VerticalAngle) || System.Math.Abs(qualityPair.Value.VerticalAngle) <= maxResV;
                        tpsMeasurementGridViewModel.ResSdIsInTolerance = double.IsNaN(qualityPair.Value.SlopeDistance) || System.Math.Abs(qualityPair.Value.SlopeDistance) <= maxResSd;
                    }
                    else
                    {
                        tpsMeasurementGridViewModel.ResHzIsInTolerance = null;
                        tpsMeasurementGridViewModel.ResVIsInTolerance = null;
                        tpsMeasurementGridViewModel.ResSdIsInTolerance = null;
                    }
                }
            }

            // Residuals of an adjusted set are expected to sum to zero; a sum off by more than
            // five decimal places in any of the three components only logs a warning and leaves
            // the grid values as they are. Example: Hz residuals 0.00002 and 0.00003 sum to
            // 0.00005, which is not zero at five places.
            if (!MathPrecision.AlmostEqualInDecimalPlaces(anglesSum, 0, 5) || !MathPrecision.AlmostEqualInDecimalPlaces(verticalSum, 0, 5) || !MathPrecision.AlmostEqualInDecimalPlaces(distancesSum, 0, 5))
            {
                Logger.Warn(() => string.Format("Check reduced measurement {0} for validity", DomainObject));
            }
        }

        /// <summary>
        /// Called when [TPS measurement view model property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnTPSMeasurementViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Check if property 'IsActive' or a property which is being localised has a changed value
            if (string.Equals(e.PropertyName, "IsActive") || string.Equals(e.PropertyName, "IsLocalized"))
            {
                // Both names are raised whichever one changed, so the row's derived active state
                // and localised display refresh together.
                NotifyOfPropertyChange("IsActive");
                NotifyOfPropertyChange("IsLocalized");
            }
        }
    }
}
