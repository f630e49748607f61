/*
 * Builds a flyout that lists the individual instrument readings behind one reduced total-station
 * measurement, together with each reading's residual against the reduced values. On activation,
 * Initialize creates one grid row per enabled instrument reading and computes its horizontal,
 * vertical and slope-distance residuals. It then looks up the application linked to the reduced
 * measurement and may load limits and a tolerance flag from that application's parameters. The
 * three limit properties, UseTolerances and NotifyTolerancesOfPropertyChange all recheck every row
 * against the limits held in the fields, so rows and limits stay in step. Deactivation clears the
 * rows, and the next activation builds them again.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Views;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class ReducedMeasurementFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        private readonly IDocumentContext documentContext;
		/// <summary>
		/// Row collection that the Items property exposes; it is filled in Initialize and emptied
		/// in Initialize and OnDeactivate.
		/// </summary>
		private readonly BindableCollection<TPSInstrumentMeasurementGridViewModel> tpsInstrumentMeasurementViewModels = new BindableCollection<TPSInstrumentMeasurementGridViewModel>();
        /// <summary>
        /// The limit fields start at zero and useTolerances starts false, so with those values
        /// every row passes its checks.
        /// </summary>
        private double maxHorizontalAngleResidual;
        private double maxSlopeDistanceResidual;
        private double maxVerticalAngleResidual;
        private bool useTolerances;
        private readonly ITPSReducedMeasurement tpsReducedMeasurement;

        public ReducedMeasurementFlyoutViewModel(ITPSReducedMeasurement tpsReducedMeasurement,
                                                   IDocumentContext documentContext)
        {
            // Both arguments and the context's Perspective must be non-null; the reduced
            // measurement is stored before the context is checked.
            if (tpsReducedMeasurement == null)
            {
                throw new ArgumentNullException("tpsReducedMeasurement");
            }
            this.tpsReducedMeasurement = tpsReducedMeasurement;
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }
			if (documentContext.Perspective == null)    
            {
				throw new ArgumentNullException("documentContext");
            }
			this.documentContext = documentContext;
        }
		
		public BindableCollection<TPSInstrumentMeasurementGridViewModel> Items
        {
            get
            {
                return tpsInstrumentMeasurementViewModels;
            }
        }
		
        public double MaxHorizontalAngleResidual
        {
            get
            {
                return maxHorizontalAngleResidual;
            }
            set
            {
                // Stores the limit and rechecks every row before raising the change notice, so
                // bound row flags are already current when the notice fires.
                maxHorizontalAngleResidual = value;
                RefreshToleranceChecks();
                NotifyOfPropertyChange("MaxHorizontalAngleResidual");
            }
        }
		
        public double MaxSlopeDistanceResidual
        {
            get
            {
                return maxSlopeDistanceResidual;
            }
            set
            {
                maxSlopeDistanceResidual = value;
                RefreshToleranceChecks();
                NotifyOfPropertyChange("MaxSlopeDistanceResidual");
            }
        }

        public double MaxVerticalAngleResidual
        {
            get
            {
                return maxVerticalAngleResidual;
            }
            set
            {
                maxVerticalAngleResidual = value;
                RefreshToleranceChecks();
                NotifyOfPropertyChange("MaxVerticalAngleResidual");
            }
        }

        public ITPSReducedMeasurement TPSReducedMeasurement
        {
            get
            {
                return tpsReducedMeasurement;
            }
        }
		
		/// <summary>
		/// Changing this flag rechecks the rows, as do the three limit setters and
		/// NotifyTolerancesOfPropertyChange.
		/// </summary>
		public bool UseTolerances
        {
            get
            {
                return useTolerances;
            }
            set
            {
                useTolerances = value;
                RefreshToleranceChecks();
                NotifyOfPropertyChange("UseTolerances");
            }
        }
		

        #region Implementation of IInfoFlyout

        /// <summary>
        /// Nothing to release on close, because OnDeactivate already empties the rows.
        /// </summary>
        public void OnClose()
        {
            
        }

        #endregion

        protected override void OnActivate()
        {
            base.OnActivate();
            // Holds a busy ticket while the rows are built; disposing it at the end of the using
            // block returns it to the BusyManager.
            using (var busyTicket = BusyManager.Instance.GetTicket(typeof(ReducedMeasurementFlyoutViewModel)))
            {
                Initialize();
            }
        }

        protected override void OnDeactivate(bool close)
        {
            // Rows are dropped on every deactivation and rebuilt on the next activation.
            tpsInstrumentMeasurementViewModels.Clear();
            base.OnDeactivate(close);
        }

        private void Initialize()
        {
            tpsInstrumentMeasurementViewModels.Clear();
            // In design mode the grid stays empty, and no limits are read from any application.
            if (Execute.InDesignMode)
            {
                return;
            }

            // An empty reduced measurement leaves the grid empty and the current limits unchanged.
            if (!TPSReducedMeasurement.Measurements.Any())
            {
                return;
            }

            DomainItemViewModelContext domainItemViewModelContext = documentContext.ToViewModelContext();
            // Inside this block the local name hides the field, so the Clear and Add calls below
            // go through the appender that wraps the field collection.
            using (var tpsInstrumentMeasurementViewModels = new BindableCollectionAppender<TPSInstrumentMeasurementGridViewModel>(this.tpsInstrumentMeasurementViewModels))
            {
                tpsInstrumentMeasurementViewModels.Clear();
                // Reads the children through the ICompositeMeasurement cast, skips those flagged
                // as disabled reduced measurements, and keeps only instrument measurements.
                foreach (ITPSInstrumentMeasurement tpsInstrumentMeasurement in ((ICompositeMeasurement)TPSReducedMeasurement).Measurements.Where(measurement => !((IMeasurement)measurement).IsDisabledReducedMeasurement()).OfType<ITPSInstrumentMeasurement>())
                {
                    // When the reading is a SproutDomainViewModel wrapper, the row is built from
                    // its BoxedObject; the residuals below are still read from the wrapper itself.
                    var sproutDomainViewModel = tpsInstrumentMeasurement as SproutDomainViewModel;
                    TPSInstrumentMeasurementGridViewModel tpsInstrumentMeasurementGridViewModel = sproutDomainViewModel == null
                                                        ? new TPSInstrumentMeasurementGridViewModel(domainItemViewModelContext,
                                                                                                    tpsInstrumentMeasurement)
                                                        : new TPSInstrumentMeasurementGridViewModel(domainItemViewModelContext,
                                                                                                    (ITPSInstrumentMeasurement) sproutDomainViewModel.BoxedObject);
                    // A face-two reading has its angles converted through Numerics before
                    // comparison, so that both faces are measured against the same reduced angles;
                    // readings of any other FaceKind are compared as stored.
                    if (tpsInstrumentMeasurement.FaceKind == FaceKind.Two)
                    {
                        double horizontalAngle = Numerics.HorizontalAngleToFaceOne(tpsInstrumentMeasurement.HorizontalAngle);
                        double verticalAngle = Numerics.VerticalAngleToFaceOne(tpsInstrumentMeasurement.VerticalAngle);
                        tpsInstrumentMeasurementGridViewModel.ResHz = Angle.RelativeDifferenceWithSign(TPSReducedMeasurement.HorizontalAngle, horizontalAngle);
                        tpsInstrumentMeasurementGridViewModel.ResV = Angle.RelativeDifferenceWithSign(TPSReducedMeasurement.VerticalAngle, verticalAngle);
                    }
                    else
                    {
                        double horizontalAngle = tpsInstrumentMeasurement.HorizontalAngle;
                        tpsInstrumentMeasurementGridViewModel.ResHz = Angle.RelativeDifferenceWithSign(TPSReducedMeasurement.HorizontalAngle, horizontalAngle);
                        tpsInstrumentMeasurementGridViewModel.ResV = Angle.RelativeDifferenceWithSign(TPSReducedMeasurement.VerticalAngle, tpsInstrumentMeasurement.VerticalAngle);
                    }
                    // The sign is reading minus reduced value: a reading of 100.005 against a
                    // reduced 100.000 gives +0.005, and a shorter reading gives a negative
                    // residual.
                    tpsInstrumentMeasurementGridViewModel.ResSd = tpsInstrumentMeasurement.SlopeDistance - TPSReducedMeasurement.SlopeDistance;
                    // Checks the new row against whatever limits the fields hold at this moment;
                    // every row is checked again later if an application supplies limits.
                    RefreshToleranceCheck(tpsInstrumentMeasurementGridViewModel);
                    tpsInstrumentMeasurementViewModels.Add(tpsInstrumentMeasurementGridViewModel);
                }
            }

            // Uses the first application that the query cache links to this reduced measurement;
            // with none, the limits keep their current values.
            IApplication Application = documentContext.QueryCache.TPSReducedMeasurementToApplication[TPSReducedMeasurement].FirstOrDefault();
            if (Application == null)
            {
                return;
            }
            ITPSSetsOfAnglesApplication tpsSetsOfAnglesApplication = Application as ITPSSetsOfAnglesApplication;
            // Each application type is tested on its own, so if an object matched more than one
            // interface, the last block that matches would decide the limits.
            if (tpsSetsOfAnglesApplication != null && tpsSetsOfAnglesApplication.Parameter != null)
            {
                if (((ITPSSetsOfAnglesParameter) tpsSetsOfAnglesApplication.Parameter).UseHorizontalAngleResidual)
                {
                    // Writing the fields directly skips the setters and the recheck each setter
                    // runs; NotifyTolerancesOfPropertyChange then notifies and rechecks the rows
                    // once.
                    maxHorizontalAngleResidual = ((ITPSSetsOfAnglesParameter) tpsSetsOfAnglesApplication.Parameter).HorizontalAngleResidual;
                    maxVerticalAngleResidual = ((ITPSSetsOfAnglesParameter) tpsSetsOfAnglesApplication.Parameter).VerticalAngleResidual;
                    maxSlopeDistanceResidual = ((ITPSSetsOfAnglesParameter) tpsSetsOfAnglesApplication.Parameter).SlopeDistanceResidual;
                    // The flag copied here was just tested as true, so this block always switches
                    // tolerances on.
                    useTolerances = ((ITPSSetsOfAnglesParameter)tpsSetsOfAnglesApplication.Parameter).UseHorizontalAngleResidual;
                    NotifyTolerancesOfPropertyChange();
                }
            }
            var tpsMeasureForesightApplication = Application as ITPSMeasureForesightApplication;
            if (tpsMeasureForesightApplication != null && tpsMeasureForesightApplication.Parameter != null)
            {
                if (((ITPSMeasureForesightParameter) tpsMeasureForesightApplication.Parameter).UseHorizontalAngleResidual)
                {
                    maxHorizontalAngleResidual = ((ITPSMeasureForesightParameter) tpsMeasureForesightApplication.Parameter).HorizontalAngleResidual;
                    maxVerticalAngleResidual = ((ITPSMeasureForesightParameter) tpsMeasureForesightApplication.Parameter).VerticalAngleResidual;
                    maxSlopeDistanceResidual = ((ITPSMeasureForesightParameter) tpsMeasureForesightApplication.Parameter).SlopeDistanceResidual;
                    useTolerances = ((ITPSMeasureForesightParameter)tpsMeasureForesightApplication.Parameter).UseHorizontalAngleResidual;
                    NotifyTolerancesOfPropertyChange();
                }
            }
            var tpsTraverseApplication = Application as ITPSTraverseApplication;
            if (tpsTraverseApplication != null && tpsTraverseApplication.Parameter != null)
            {
                // For a traverse, the data-review flag, not a residual flag, decides whether
                // limits are loaded and switched on.
                if (tpsTraverseApplication.Parameter.UseTraverseDataReview)
                {
                    maxHorizontalAngleResidual = tpsTraverseApplication.Parameter.HorizontalAngleResidual;
                    maxVerticalAngleResidual = tpsTraverseApplication.Parameter.VerticalAngleResidual;
                    maxSlopeDistanceResidual = tpsTraverseApplication.Parameter.SlopeDistanceResidual;
                    useTolerances = tpsTraverseApplication.Parameter.UseTraverseDataReview;
                    NotifyTolerancesOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Raises notices for all four tolerance properties, then rechecks every row once;
        /// Initialize calls it after writing the fields directly.
        /// </summary>
        private void NotifyTolerancesOfPropertyChange()
        {
            NotifyOfPropertyChange("MaxHorizontalAngleResidual");
            NotifyOfPropertyChange("MaxVerticalAngleResidual");
            NotifyOfPropertyChange("MaxSlopeDistanceResidual");
            NotifyOfPropertyChange("UseTolerances");
            RefreshToleranceChecks();
        }

        /// <summary>
        /// Takes the base grid row type, so any row in the collection can be passed.
        /// </summary>
        private void RefreshToleranceCheck(TPSMeasurementGridViewModel tpsInstrumentMeasurementGridViewModel)
        {
            // A residual passes when tolerances are off, when it is NaN, or when its absolute
            // value is at most the limit; the limit itself counts as a pass. With a limit of
            // 0.0002, a ResHz of -0.0003 fails and one of 0.0002 passes.
            tpsInstrumentMeasurementGridViewModel.ResHzIsInTolerance = !useTolerances || double.IsNaN(tpsInstrumentMeasurementGridViewModel.ResHz) ||
                System.Math.Abs(tpsInstrumentMeasurementGridViewModel.ResHz) <= maxHorizontalAngleResidual;
            tpsInstrumentMeasurementGridViewModel.ResVIsInTolerance = !useTolerances ||
            double.IsNaN((tpsInstrumentMeasurementGridViewModel.ResV)) || System.Math.Abs((tpsInstrumentMeasurementGridViewModel.ResV)) <= maxVerticalAngleResidual;
            tpsInstrumentMeasurementGridViewModel.ResSdIsInTolerance = !useTolerances || double.IsNaN((tpsInstrumentMeasurementGridViewModel.ResSd)) ||
                System.Math.Abs((tpsInstrumentMeasurementGridViewModel.ResSd)) <= maxSlopeDistanceResidual;
        }

        /// <summary>
        /// Rechecks every current row; with no rows it does nothing, and limits applied later reach
        /// new rows through the call made when each row is built.
        /// </summary>
        private void RefreshToleranceChecks()
        {
            foreach (var tpsInstrumentMeasurementGridViewModel in tpsInstrumentMeasurementViewModels)
            {
                RefreshToleranceCheck(tpsInstrumentMeasurementGridViewModel);
            }
        }
    }
}
