/*
 * Holds one grid row for a TPS setup observation: it wraps a TPSSetupObservationViewModel, reports
 * its deltas and the target point's coordinates, and lets the user choose a different target
 * technical point through a flyout. SetTPSSetupObservationViewModel is the entry point. It calls
 * Reset to drop the old observation's handler, stores the new observation, fills the point fields
 * through RefreshTechnicalPoint, and then subscribes to PropertyChanged so delta changes reach the
 * grid. TargetTechnicalPointFilter builds the predicate that decides which points the flyout
 * offers. OnAcceptSelectTechnicalPoint writes the chosen point back to the observation's
 * TargetSource and then refreshes the row.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.UpdateSetupsWizard.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;

    using Caliburn.Micro;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Tps.Applications;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// TPSSetupObservationGridViewModel
    /// </summary>
    public sealed partial class TPSSetupObservationGridViewModel : DomainItemViewModel
    {
        #region Private Fields

        /// <summary>
        /// extendedPosition
        /// </summary>
        private FastLazy<ExtendedPosition> extendedPosition;

        /// <summary>
        /// isFlyoutOpen
        /// </summary>
        private bool isFlyoutOpen;

        /// <summary>
        /// pointRole
        /// </summary>
        private FastLazy<string> pointRole;

        /// <summary>
        /// tpsSetupObservationViewModel
        /// </summary>
        private TPSSetupObservationViewModel tpsSetupObservationViewModel;

        #endregion

        #region Private Properties

        /// <summary>
        /// AcceptSelectTechnicalPointCommand
        /// </summary>
        public ICommand AcceptSelectTechnicalPointCommand { get; }

        /// <summary>
        /// CancelSelectTechnicalPointCommand
        /// </summary>
        public ICommand CancelSelectTechnicalPointCommand { get; }

        /// <summary>
        /// PointId
        /// </summary>
        public string PointId { get; private set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// DateTime
        /// </summary>
        public override DateTime DateTime
        {
            get
            {
                // Falls back to DateTime.MinValue when there is no observation or the observation
                // has no measurement, so the getter never throws on a missing link.
                return this.tpsSetupObservationViewModel?.Measurement?.DateTime ?? DateTime.MinValue;
            }
        }

        /// <summary>
        /// DeltaFirstOrdinate
        /// </summary>
        public double DeltaFirstOrdinate
        {
            get
            {
                // Maps the delta to the first displayed ordinate using the document's coordinate
                // order; only an explicit YX order changes the result.
                CoordinateOrder? coordinateOrder = null;

                // Returns NaN, not zero, when no observation is attached, so an absent value can
                // be told apart from a real zero delta.
                if (this.tpsSetupObservationViewModel == null)
                {
                    return double.NaN;
                }

                // Each missing link in DocumentContext, CoordinateSystemSettings and Current falls
                // back to the default XY meaning, so the first ordinate is easting.
                var documentContext = this.Context.DocumentContext;
                if (documentContext == null)
                {
                    return this.tpsSetupObservationViewModel.DeltaEasting;
                }

                var setting = documentContext.CoordinateSystemSettings;
                if (setting == null)
                {
                    return this.tpsSetupObservationViewModel.DeltaEasting;
                }

                var coordinateSystemSettings = setting.Current;
                if (coordinateSystemSettings == null)
                {
                    return this.tpsSetupObservationViewModel.DeltaEasting;
                }

                coordinateOrder = coordinateSystemSettings.CoordinateOrder;
                // Example: with CoordinateOrder.YX the first column shows DeltaNorthing; with any
                // other order, or no order, it shows DeltaEasting.
                return coordinateOrder == CoordinateOrder.YX
                           ? this.tpsSetupObservationViewModel.DeltaNorthing
                           : this.tpsSetupObservationViewModel.DeltaEasting;
            }
        }

        /// <summary>
        /// DeltaHeight
        /// </summary>
        public double DeltaHeight
        {
            get
            {
                if (this.tpsSetupObservationViewModel == null)
                {
                    return double.NaN;
                }

                return this.tpsSetupObservationViewModel.DeltaHeight;
            }
        }

        /// <summary>
        /// DeltaAzimuth
        /// </summary>
        public double DeltaAzimuth
        {
            get
            {
                if (this.tpsSetupObservationViewModel == null)
                {
                    return double.NaN;
                }

                return this.tpsSetupObservationViewModel.DeltaAzimuth;
            }
        }

        /// <summary>
        /// DeltaHorizontalDistance
        /// </summary>
        public double DeltaHorizontalDistance
        {
            get
            {
                if (this.tpsSetupObservationViewModel == null)
                {
                    return double.NaN;
                }

                return this.tpsSetupObservationViewModel.DeltaHorizontalDistance;
            }
        }

        /// <summary>
        /// DeltaSecondOrdinate
        /// </summary>
        public double DeltaSecondOrdinate
        {
            get
            {
                // Mirror of DeltaFirstOrdinate: the two getters must stay in step so that, between
                // them, easting and northing each appear exactly once.
                CoordinateOrder? coordinateOrder = null;

                if (this.tpsSetupObservationViewModel == null)
                {
                    return double.NaN;
                }

                // Each missing settings link falls back to northing, matching the easting fallback
                // of DeltaFirstOrdinate.
                var documentContext = this.Context.DocumentContext;
                if (documentContext == null)
                {
                    return this.tpsSetupObservationViewModel.DeltaNorthing;
                }

                var setting = documentContext.CoordinateSystemSettings;
                if (setting == null)
                {
                    return this.tpsSetupObservationViewModel.DeltaNorthing;
                }

                var coordinateSystemSettings = setting.Current;
                if (coordinateSystemSettings == null)
                {
                    return this.tpsSetupObservationViewModel.DeltaNorthing;
                }

                coordinateOrder = coordinateSystemSettings.CoordinateOrder;
                // Example: with YX this returns DeltaEasting, while DeltaFirstOrdinate returns
                // DeltaNorthing.
                return coordinateOrder == CoordinateOrder.YX
                           ? this.tpsSetupObservationViewModel.DeltaEasting
                           : this.tpsSetupObservationViewModel.DeltaNorthing;
            }
        }

        /// <summary>
        /// DeltaSlopeDistance
        /// </summary>
        public double DeltaSlopeDistance
        {
            get
            {
                if (this.tpsSetupObservationViewModel == null)
                {
                    return double.NaN;
                }

                return this.tpsSetupObservationViewModel.DeltaSlopeDistance;
            }
        }

        /// <summary>
        /// FirstOrdinate
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                // extendedPosition stays null until RefreshTechnicalPoint has run with a non-null
                // point, so a row with no target reports NaN.
                if (this.extendedPosition == null)
                {
                    return double.NaN;
                }

                // Reading Value builds the ExtendedPosition on first access, and it reads the
                // document perspective at that moment rather than when the point was set.
                return this.extendedPosition.Value.FirstValue;
            }
        }

        /// <summary>
        /// IsFlyoutOpen
        /// </summary>
        public bool IsFlyoutOpen
        {
            get
            {
                return this.isFlyoutOpen;
            }

            set
            {
                // The equality guard skips redundant change notifications when the view writes
                // back the same value.
                if (this.isFlyoutOpen == value)
                {
                    return;
                }

                this.isFlyoutOpen = value;

                // Notifies the view so it can show or hide the flyout bound to this property.
                this.NotifyOfPropertyChange(() => this.IsFlyoutOpen);
            }
        }

        /// <summary>
        /// OrthometricHeight
        /// </summary>
        public double OrthometricHeight
        {
            get
            {
                if (this.extendedPosition == null)
                {
                    return double.NaN;
                }

                return this.extendedPosition.Value.OrthometricHeight;
            }
        }

        /// <summary>
        /// PointRole
        /// </summary>
        public string PointRole
        {
            get
            {
                // The translated role text is computed on first read. After Reset it comes from
                // FastLazy.Empty.
                return this.pointRole.Value;
            }
        }

        /// <summary>
        /// SecondOrdinate
        /// </summary>
        public double SecondOrdinate
        {
            get
            {
                if (this.extendedPosition == null)
                {
                    return double.NaN;
                }

                return this.extendedPosition.Value.SecondValue;
            }
        }

        /// <summary>
        /// SelectTechnicalPointFlyout
        /// </summary>
        public SelectTechnicalPointFlyoutViewModel SelectTechnicalPointFlyout { get; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// OnSelectTechnicalPoint
        /// </summary>
        public void OnSelectTechnicalPoint()
        {
            // Opens the flyout before activating it. The as-cast makes activation happen only when
            // the flyout view model implements IActivate.
            this.IsFlyoutOpen = true;
            (this.SelectTechnicalPointFlyout as IActivate)?.Activate();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Targets the technical point filter.
        /// </summary>
        /// <param name="documentContext">
        /// The document context.
        /// </param>
        /// <param name="tpsSetupObservationViewModel">
        /// The TPS measurement.
        /// </param>
        /// <param name="tpsSetupMethod">
        /// The TPS setup application method.
        /// </param>
        /// <returns>
        /// the function.
        /// </returns>
        internal static Func<ITechnicalPoint, bool> TargetTechnicalPointFilter(
            IDocumentContext documentContext,
            TPSSetupObservationViewModel tpsSetupObservationViewModel,
            TPSSetupMethod tpsSetupMethod)
        {
            // No observation means no filter; callers receive null instead of a predicate.
            if (tpsSetupObservationViewModel == null)
            {
                return null;
            }

            // May be null when the measurement's Source is not an ITPSInstrumentSetup;
            // IsForesightReducedMeasurementTargetPoint then returns false.
            var tpsInstrumentSetup = tpsSetupObservationViewModel.Measurement.Source as ITPSInstrumentSetup;

            TechnicalPoint targetTechnicaPoint = null;
            // Unwraps the view model to the domain TechnicalPoint. It stays null if either the
            // view model or its boxed object has another type.
            if (tpsSetupObservationViewModel.TargetTechnicalPoint() is TechnicalPointViewModel targetTechnicalPoint)
            {
                targetTechnicaPoint = targetTechnicalPoint.BoxedObject as TechnicalPoint;
            }

            TechnicalPoint setupTechnicaPoint = null;
            // The setup station point is resolved the same way, so it can be left out of the
            // candidates.
            if (tpsSetupObservationViewModel.SourceTechnicalPoint() is TechnicalPointViewModel setupTechnicalPoint)
            {
                setupTechnicaPoint = setupTechnicalPoint.BoxedObject as TechnicalPoint;
            }

            Func<ITechnicalPoint, bool> excludeMeasurementPoints = null;
            // The default only requires a position. The switch tightens this to the coordinates
            // the setup method needs at minimum.
            Func<ITechnicalPoint, bool> filterDimension = tp => tp.Position != null;
            // The minimum target dimension depends on the setup method and drives both
            // filterDimension and HasValidPosition.
            var minimumDimensionKind = TPSSetupApplicationMetadata.GetMinimumTargetDimension(tpsSetupMethod);
            switch (minimumDimensionKind)
            {
                case DimensionKind.OneD3: 
                    filterDimension = tp => tp.Position != null && tp.Position.HasXYOrZ();
                    break;
                case DimensionKind.TwoD2:
                    filterDimension = tp => tp.Position != null && tp.Position.HasXY();
                    break;
                case DimensionKind.ThreeD3:
                    filterDimension = tp => tp.Position != null && tp.Position.HasXYZ();
                    break;
            }

            // Exclusions apply only when both the current target and the setup point were
            // resolved. They drop those two points and any measurement point already used as a
            // reduced foresight target of this setup.
            if (targetTechnicaPoint != null && setupTechnicaPoint != null)
            {
                excludeMeasurementPoints = tp =>
                    !tp.IsIdentical(targetTechnicaPoint)
                    && !tp.IsIdentical(setupTechnicaPoint)
                    && !TPSSetupObservationGridViewModel.IsForesightReducedMeasurementTargetPoint(tp, tpsInstrumentSetup);
            }

            if (excludeMeasurementPoints != null)
            {
                // Cheaper checks come first, and && short-circuits, so HasValidPosition runs only
                // for points that pass the dimension and exclusion tests.
                return tp => filterDimension(tp) && excludeMeasurementPoints(tp) &&
                             TPSSetupObservationGridViewModel.HasValidPosition(tp, minimumDimensionKind, documentContext?.Perspective);
            }

            // Without a resolved target or setup point, nothing is excluded and only the dimension
            // and position checks remain.
            return tp => filterDimension(tp) && 
                         TPSSetupObservationGridViewModel.HasValidPosition(tp, minimumDimensionKind, documentContext?.Perspective);
        }

        /// <summary>
        /// Determines whether [has valid observation] [the specified technical point].
        /// </summary>
        /// <param name="technicalPoint">
        /// The technical point.
        /// </param>
        /// <param name="minimumDimensionKind">
        /// The minimum dimension kind.
        /// </param>
        /// <param name="perspective">
        /// The perspective.
        /// </param>
        /// <returns>
        /// <c>true</c> if [has valid observation] [the specified technical point]; otherwise, <c>false</c>.
        /// </returns>
        private static bool HasValidPosition(object technicalPoint, DimensionKind minimumDimensionKind, object perspective)
        {
            // Any object that is not an ITechnicalPoint, or a point without a position, is
            // rejected before the casts below.
            var value = (technicalPoint as ITechnicalPoint)?.Position;
            if (value == null)
            {
                return false;
            }

            // Checks that the point has the required coordinates in the local grid of the given
            // perspective. A null document context passes a null perspective.
            switch (minimumDimensionKind)
            {
                case DimensionKind.TwoD2:
                     return ExtendedTechnicalPoint.HasLocalGridXYPosition((ITechnicalPoint)technicalPoint, (IPerspective)perspective);
                case DimensionKind.ThreeD3:
                     return ExtendedTechnicalPoint.HasLocalGridXYZPosition((ITechnicalPoint)technicalPoint, (IPerspective)perspective);
                case DimensionKind.OneD3:
                     return ExtendedTechnicalPoint.HasLocalGridXYOrZPosition((ITechnicalPoint)technicalPoint, (IPerspective)perspective);
            }

            // Any other dimension kind is rejected here. For such a kind the predicate built by
            // TargetTechnicalPointFilter returns false for every point.
            return false;
        }

        /// <summary>
        /// Determines whether [is target dimension the same as foresight reduced] [the specified technical point].
        /// </summary>
        /// <param name="technicalPoint">
        /// The technical point.
        /// </param>
        /// <param name="tpsInstrumentSetup">
        /// The TPS instrument setup.
        /// </param>
        /// <returns>
        /// <c>true</c> if [is target dimension the same as foresight reduced] [the specified technical point]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsForesightReducedMeasurementTargetPoint(object technicalPoint, object tpsInstrumentSetup)
        {
            var tp = technicalPoint as ITechnicalPoint;
            // Only points with the Measurement role can qualify; a null point also fails this test
            // and returns false.
            if (tp?.PointRole != Alrinor.Sprout.Dom.PointRole.Measurement)
            {
                return false;
            }

            // A missing setup, or a setup without measure-foresight applications, means no point
            // is treated as a foresight target.
            var measureForesightApplications =
                (tpsInstrumentSetup as ITPSInstrumentSetup)?.MeasureForesightApplications;
            if (measureForesightApplications == null)
            {
                return false;
            }

            // Flattens the foresights of every measure-foresight application into one sequence.
            var targets =
                measureForesightApplications.SelectMany(
                    tpsMeasureForesightApplication => tpsMeasureForesightApplication.Foresights);
           
            // True when any foresight with a reduced result targets this same point. Foresights
            // without a reduced result are skipped.
            return targets.Any(
                foresight => foresight.Reduced != null && foresight.Reduced.TargetTechnicalPoint().IsIdentical(tp));
        }

        /// <summary>
        /// OnAcceptSelectTechnicalPoint
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        private void OnAcceptSelectTechnicalPoint(object sender)
        {
            // Set measurement target technical point
            if (this.SelectTechnicalPointFlyout?.SelectedTechnicalPoint != null)
            {
                // TryBoxAdditional wraps the flyout's selection for this observation, and the
                // result becomes the observation's new target source.
                this.tpsSetupObservationViewModel.TargetSource =
                        this.tpsSetupObservationViewModel.TryBoxAdditional<ITechnicalPoint>(
                            this.SelectTechnicalPointFlyout.SelectedTechnicalPoint);

                // The casts assume the boxed target implements ITechnicalPoint. A missing quality
                // is filled in; an existing quality is left as it is.
                if (((ITechnicalPoint)this.tpsSetupObservationViewModel.TargetSource).Position != null
                    && ((ITechnicalPoint)this.tpsSetupObservationViewModel.TargetSource).Position.Quality == null)
                {
                    // Reset quality when new target technical point is set
                    ((ITechnicalPoint)this.tpsSetupObservationViewModel.TargetSource).Position.Quality = 
                        this.tpsSetupObservationViewModel.TryBoxAdditional<IQuality>(new Quality());    
                }

                // Updates the row's position, id, role and icon to match the newly chosen target.
                this.RefreshTechnicalPoint((ITechnicalPoint)this.tpsSetupObservationViewModel.TargetSource);
            }

            // The flyout closes and deactivates whether or not a point was selected.
            this.IsFlyoutOpen = false;
            (this.SelectTechnicalPointFlyout as IDeactivate)?.Deactivate(true);

            // Refresh raises change notifications so the grid rereads the ordinates and height
            // from the new extendedPosition.
            this.Refresh();
        }

        /// <summary>
        /// OnCancelSelectTechnicalPoint
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        private void OnCancelSelectTechnicalPoint(object sender)
        {
            (this.SelectTechnicalPointFlyout as IDeactivate)?.Deactivate(true);

            // Cancelling only closes the flyout; the observation's target is not touched.
            this.IsFlyoutOpen = false;
        }

        /// <summary>
        /// RefreshTechnicalPoint
        /// </summary>
        /// <param name="technicalPoint">
        /// The technical point.
        /// </param>
        private void RefreshTechnicalPoint(ITechnicalPoint technicalPoint)
        {
            // A null point returns early and leaves the previous point values in place.
            if (technicalPoint == null)
            {
                return;
            }

            // The closure captures this point. The perspective is read only when a coordinate is
            // first requested.
            this.extendedPosition = new FastLazy<ExtendedPosition>(
                () => new ExtendedPosition(
                    technicalPoint,
                    this.Context.DocumentContext.Perspective));

            // PointId is computed eagerly, while the role translation is deferred until PointRole
            // is read.
            this.PointId = technicalPoint.PointId();
            this.pointRole = new FastLazy<string>(
                () => technicalPoint.PointRole.GetTranslation());

            // The representation is read now, with the current perspective, to set the row's icon
            // and tooltip.
            var entityRepresentation =
                technicalPoint.Representation(this.Context.DocumentContext.Perspective);

            this.ImageKey = entityRepresentation.ImageKey;
            this.ToolTip = entityRepresentation.ToolTip;
        }

        /// <summary>
        /// Reset
        /// </summary>
        private void Reset()
        {
            // Clears the row's identity text and icon before a new observation is attached.
            this.PointId = string.Empty;
            this.pointRole = FastLazy.Empty;

            this.ImageKey = string.Empty;
            this.ToolTip = string.Empty;

            if (this.tpsSetupObservationViewModel != null)
            {
                // Must run while the field still holds the old observation; otherwise its handler
                // would stay attached and keep raising notifications on this row.
                this.tpsSetupObservationViewModel.PropertyChanged -= this.OnTpsSetupObservationPropertyChanged;
            }
        }

        /// <summary>
        /// OnTpsSetupObservationPropertyChanged
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void OnTpsSetupObservationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // These four names match this class's own delta properties, so the event name is
            // forwarded unchanged.
            if (string.Equals(e.PropertyName, nameof(TPSSetupObservationViewModel.DeltaAzimuth))
                || string.Equals(e.PropertyName, nameof(TPSSetupObservationViewModel.DeltaHeight))
                || string.Equals(e.PropertyName, nameof(TPSSetupObservationViewModel.DeltaHorizontalDistance))
                || string.Equals(e.PropertyName, nameof(TPSSetupObservationViewModel.DeltaSlopeDistance)))
            {
                this.NotifyOfPropertyChange(e.PropertyName);
                return;
            }

            // A northing or easting change raises both ordinate properties, because which one
            // shows which value depends on the coordinate order. Other property names are ignored.
            if (string.Equals(e.PropertyName, nameof(TPSSetupObservationViewModel.DeltaNorthing))
                || string.Equals(e.PropertyName, nameof(TPSSetupObservationViewModel.DeltaEasting)))
            {
                this.NotifyOfPropertyChange(nameof(this.DeltaFirstOrdinate));
                this.NotifyOfPropertyChange(nameof(this.DeltaSecondOrdinate));
            }
        }

        /// <summary>
        /// SetTPSSetupObservationViewModel
        /// </summary>
        /// <param name="newTPSSetupObservationViewModel">
        /// The new TPS setup observation view model.
        /// </param>
        private void SetTPSSetupObservationViewModel(TPSSetupObservationViewModel newTPSSetupObservationViewModel)
        {
            // Reset comes first so that it unsubscribes from the observation being replaced.
            this.Reset();

            this.tpsSetupObservationViewModel = newTPSSetupObservationViewModel;

            // A null observation leaves the row cleared, with NaN deltas and no subscription.
            if (this.tpsSetupObservationViewModel == null)
            {
                return;
            }

            // A target the user picked explicitly in TargetSource takes precedence over the
            // measurement's own target point.
            var technicalPoint =
                this.tpsSetupObservationViewModel.TargetSource
                ?? this.tpsSetupObservationViewModel.Measurement.TargetTechnicalPoint();

            this.RefreshTechnicalPoint(technicalPoint);

            // Subscribes last, so no change notification arrives before the point fields are
            // filled.
            this.tpsSetupObservationViewModel.PropertyChanged += this.OnTpsSetupObservationPropertyChanged;
        }

        #endregion
    }
}
