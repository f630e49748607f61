/*
 * Screen that builds and edits a forward-intersection calculation for one target point from
 * total-station measurements. OnActivate collects the measurements, either those aimed at an
 * existing technical point or a passed-in set sharing one target, and turns each into an item view
 * model. When a previous application exists, it restores flags, active state and residuals from
 * it, then runs Calculate. A change of height kind, or of an item's active state, source point or
 * flags, rebuilds the parameter from the active items and recalculates. OnApply records the new
 * application through the document history, and the resulting point is then selected.
 */
namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.ForwardIntersection.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Cogo.Applications;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geomatics.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// Keeps the old application (null when creating) beside a new one; only the new one is
    /// recalculated, and its Results drive every displayed coordinate and CanApply.
    /// </summary>
    public sealed class ComputeForwardIntersectionViewModel : Screen
    {
        #region Fields

        /// <summary>
        /// Project settings when the perspective is a ProjectPerspective, otherwise the defaults;
        /// supplies the starting height kind and the residual thresholds exposed below.
        /// </summary>
        readonly CogoSettings cogoSettings;
        /// <summary>
        /// Read once in the constructor; decides whether the first displayed column is X or Y.
        /// </summary>
        readonly CoordinateOrder coordinateOrder;
        readonly EnumViewModel heightKindViewModel;
        readonly CogoComputeForwardIntersectionParameters parameters;
        readonly BindableCollection<ComputeForwardIntersectionItemViewModel> items = new BindableCollection<ComputeForwardIntersectionItemViewModel>();

        /// <summary>
        /// Target point of the intersection, taken from the edited technical point or from the
        /// first resolvable measurement; Calculate attaches a newly computed point to it.
        /// </summary>
        IAbstractPoint abstractPoint;
        CogoForwardIntersectionParameter cogoForwardIntersectionParameter;
        /// <summary>
        /// True while the parameter is rebuilt or results are written to items, so item
        /// PropertyChanged events raised meanwhile return at once in OnItemPropertyChanged.
        /// </summary>
        bool isChanging;
        CogoApplication newCogoApplication;
        /// <summary>
        /// Existing application of the edited point, or null; its presence decides between a create
        /// and a modify operation in OnApply.
        /// </summary>
        CogoApplication oldCogoApplication;
        /// <summary>
        /// Result point of the old application; Calculate clones it and replaces only its position,
        /// so an edit keeps the same point rather than creating another.
        /// </summary>
        ITechnicalPoint oldTechnicalPoint;
        BindableCollection<ComputeForwardIntersectionItemViewModel> selectedItems = new BindableCollection<ComputeForwardIntersectionItemViewModel>();
        /// <summary>
        /// NaN until Calculate obtains deviations from the computed position, and reset to NaN
        /// whenever that fails.
        /// </summary>
        double standardDeviationX = double.NaN;
        double standardDeviationY = double.NaN;
        double standardDeviationZ = double.NaN;

        #endregion

        #region Constructors

        public ComputeForwardIntersectionViewModel(CogoComputeForwardIntersectionParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            this.parameters = parameters;
            // parameters must be assigned first, because DocumentContext reads from them.
            this.coordinateOrder = this.DocumentContext.Perspective.OrdinateProvider.CoordinateOrder;
            this.cogoSettings = CogoSettings.Default;

            var heightKind = CogoHeightCalculationKind.OrthometricHeight;

            var projectPerspective = this.DocumentContext.Perspective as ProjectPerspective;
            if (projectPerspective != null)
            {
                this.cogoSettings = projectPerspective.CogoSettings.Current;
                heightKind = this.cogoSettings.HeightCalculationKind;
            }

            // Only the height kinds accepted by DisplayPredicate are offered; the selection is set
            // again in OnActivate from the settings or the old parameter.
            this.heightKindViewModel = new EnumViewModel(typeof(CogoHeightCalculationKind), heightKind, DisplayPredicate);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True only after a calculation produced a result, because Calculate clears Results and
        /// adds the result only when it is not null.
        /// </summary>
        public bool CanApply => (this.newCogoApplication?.Results.Count ?? 0) > 0;

        public IDocumentContext DocumentContext => this.parameters.DocumentContext;

        public string FirstHeader => this.DocumentContext.Perspective.OrdinateProvider.FirstHeader;

        public double FirstValue
        {
            get
            {
                // For XY order the first column is X, for YX it is Y; any other order, or no
                // result yet, yields NaN. SecondValue applies the opposite choice.
                var cogoTargetPoint = this.newCogoApplication?.Results.FirstOrDefault() as ICogoPointResult;
                var targetPoint = cogoTargetPoint?.TechnicalPoint;

                if (targetPoint == null)
                {
                    return double.NaN;
                }

                switch (this.coordinateOrder)
                {
                    case CoordinateOrder.XY:
                        return targetPoint.GetX();
                    case CoordinateOrder.YX:
                        return targetPoint.GetY();
                    default:
                        return double.NaN;
                }
            }
        }

        /// <summary>
        /// Uses the same swap as FirstValue: Y's deviation for YX order, X's for any other order.
        /// </summary>
        public double FirstValueStandardDeviation => (this.coordinateOrder == CoordinateOrder.YX) ? standardDeviationY : standardDeviationX;

        public EnumViewModel HeightKindViewModel => this.heightKindViewModel;

        public BindableCollection<ComputeForwardIntersectionItemViewModel> Items => this.items;

        /// <summary>
        /// Thresholds from the cogo settings, exposed for the view to compare against the per-item
        /// residuals.
        /// </summary>
        public double ResidualAzimuth => this.cogoSettings.ResidualsAzimuth;

        public double ResidualHeight => this.cogoSettings.ResidualsHeight;

        public string SecondHeader => this.DocumentContext.Perspective.OrdinateProvider.SecondHeader;

        public double SecondValue
        {
            get
            {
                var cogoTargetPoint = this.newCogoApplication?.Results.FirstOrDefault() as ICogoPointResult;
                var targetPoint = cogoTargetPoint?.TechnicalPoint;

                if (targetPoint == null)
                {
                    return double.NaN;
                }

                switch (this.coordinateOrder)
                {
                    case CoordinateOrder.XY:
                        return targetPoint.GetY();
                    case CoordinateOrder.YX:
                        return targetPoint.GetX();
                    default:
                        return double.NaN;
                }
            }
        }

        public double SecondValueStandardDeviation => (this.coordinateOrder == CoordinateOrder.YX) ? standardDeviationX : standardDeviationY;

        public BindableCollection<ComputeForwardIntersectionItemViewModel> SelectedItems
        {
            get
            {
                return this.selectedItems;
            }
            set
            {
                // Assigning the same collection again raises no notification.
                if (object.Equals(value, this.selectedItems))
                {
                    return;
                }

                this.selectedItems = value;
                this.NotifyOfPropertyChange(() => this.SelectedItems);
            }
        }

        public string ThirdHeader => this.DocumentContext.Perspective.OrdinateProvider.ThirdHeader;

        public double ThirdValue
        {
            get
            {
                // Height of the computed point; NaN when there is no result or the result has no
                // point.
                var cogoTargetPoint = this.newCogoApplication?.Results.FirstOrDefault() as ICogoPointResult;
                var targetPointZ = cogoTargetPoint?.TechnicalPoint?.GetZ();

                return targetPointZ ?? double.NaN;
            }
        }

        public double ThirdValueStandardDeviation => standardDeviationZ;

        public IUnitSettings UnitSettings => this.DocumentContext.UnitSettings.Current;

        #endregion

        #region Public Methods

        public void OnApply()
        {
            // Creates when no application existed for the point; otherwise modifies the old one
            // into the new one. OnOperationSucceded then selects the result point.
            this.DocumentContext.Catalog.History.Do(this.oldCogoApplication == null
                        ? Operation.Factory.NewCreateOperation(this.newCogoApplication)
                        : Operation.Factory.NewModifyOperation(this.oldCogoApplication, this.newCogoApplication),
                this.OnOperationSucceded,
                OperationNotificationOptions.ExecuteEventImmediately);
        }

        #endregion

        #region Methods

        protected override void OnActivate()
        {
            // Starts from the settings' height kind; an old forward-intersection parameter
            // overrides it below.
            var cogoHeightCalculationKind = this.cogoSettings.HeightCalculationKind;

            using (var bindableCollectionAppender = new BindableCollectionAppender<ComputeForwardIntersectionItemViewModel>(this.Items))
            {
                bindableCollectionAppender.Clear();

                var measurements = new EntitySet<IMeasurement>();
                Dictionary<IMeasurement, Tuple<double, double>> residuals = null;
                Dictionary<IMeasurement, TPSMeasurementFlags> measurementFlags = null;

                // Two sources: an existing technical point, whose measurements are looked up, or
                // an explicit list of measurement references.
                if (this.parameters.TechnicalPoint != null)
                {
                    var technicalPoint = this.parameters.TechnicalPoint.GetObject(this.DocumentContext.Resolver);
                    if (technicalPoint != null)
                    {
                        this.abstractPoint = technicalPoint.AbstractPoint;
                        // The first application linked to the point in the query cache is treated
                        // as the one being edited.
                        this.oldCogoApplication = this.DocumentContext.QueryCache.TechnicalPointToCogoApplication[technicalPoint].FirstOrDefault();

                        // Only a forward-intersection parameter is restored. An old application of
                        // another kind leaves the new application and parameter to be built afresh
                        // below, yet OnApply still modifies the old one.
                        var oldParameter = this.oldCogoApplication?.Parameter as CogoForwardIntersectionParameter;
                        if (oldParameter != null)
                        {
                            // A writable clone, so edits do not touch the old application until
                            // the modify operation runs.
                            this.newCogoApplication = (CogoApplication)this.oldCogoApplication.CreateWritableClone();
                            this.cogoForwardIntersectionParameter = (CogoForwardIntersectionParameter)this.newCogoApplication.Parameter;
                            cogoHeightCalculationKind = oldParameter.HeightCalculationKind;

                            var oldResult = this.oldCogoApplication.Results.FirstOrDefault() as CogoForwardIntersectionResult;
                            this.oldTechnicalPoint = oldResult?.TechnicalPoint;

                            // The residual keys are exactly the measurements of the old parameter,
                            // so ContainsKey later tells which items were used before.
                            residuals = ComputeForwardIntersectionViewModel.GetTPSMeasurementsResiduals(oldParameter, oldResult);
                            measurementFlags = ComputeForwardIntersectionViewModel.GetTPSMeasurementsFlags(oldParameter);
                        }

                        // Every non-reduced measurement aiming at the point's id is listed, not
                        // only those used before, so newer observations appear as extra items.
                        measurements.AddRange(this.DocumentContext.QueryCache.TPSMeasurements
                            .Where(m => !(m is ITPSReducedMeasurement) && string.Equals(m.TargetPointId(), technicalPoint.PointId())));
                    }
                }
                else if (this.parameters.Measurements != null)
                {
                    foreach (var measurementProvider in this.parameters.Measurements)
                    {
                        var measurement = measurementProvider.GetObject(this.DocumentContext.Resolver);
                        if (measurement == null)
                        {
                            continue;
                        }

                        // The first resolvable measurement fixes the target. Later ones aiming
                        // elsewhere are dropped: for sights to P1, P1, P2 only the first two
                        // become items.
                        if (this.abstractPoint == null)
                        {
                            this.abstractPoint = measurement.TargetAbstractPoint();
                        }

                        if (!this.abstractPoint.IsIdentical(measurement.TargetAbstractPoint()))
                        {
                            continue;
                        }

                        measurements.Add(measurement);
                    }
                }

                // A natural string order, so a source point "S2" sorts before "S10".
                var tpsMeasurements = measurements.OfType<ITPSMeasurement>().OrderBy(m => m.SourcePointId(), NaturalStringComparer.DefaultInstance);

                foreach (var tpsMeasurement in tpsMeasurements)
                {
                    TPSMeasurementFlags tpsMeasurementFlags;
                    // Flags stored in the old parameter win; otherwise they are derived from which
                    // angles are missing.
                    if (measurementFlags == null || !measurementFlags.TryGetValue(tpsMeasurement, out tpsMeasurementFlags))
                    {
                        tpsMeasurementFlags = ComputeForwardIntersectionViewModel.GetTPSMeasurementFlags(tpsMeasurement);
                    }

                    // With no old parameter every item starts active. When editing, only
                    // measurements that were in the old parameter are active, so a new sight to
                    // the point starts unticked.
                    var itemViewModel = new ComputeForwardIntersectionItemViewModel(tpsMeasurement, tpsMeasurementFlags, this.cogoSettings)
                    {
                        IsActive = residuals == null || residuals.ContainsKey(tpsMeasurement)
                    };

                    Tuple<double, double> residual;
                    if (residuals != null && residuals.TryGetValue(tpsMeasurement, out residual))
                    {
                        itemViewModel.AzimuthResidual = residual.Item1;
                        itemViewModel.HeightResidual = residual.Item2;
                    }

                    // Subscribed after IsActive and the residuals are set, so filling an item does
                    // not trigger a recalculation.
                    itemViewModel.PropertyChanged += OnItemPropertyChanged;

                    bindableCollectionAppender.Add(itemViewModel);
                }
            }

            // Selected before the handler is attached at the end, so this assignment does not
            // recalculate.
            this.HeightKindViewModel.SelectedItem = this.HeightKindViewModel.Values.FirstOrDefault(e => e.Value.Equals(cogoHeightCalculationKind));

            if (this.newCogoApplication == null)
            {
                this.newCogoApplication = new CogoApplication();
            }

            // A parameter is built from the active items when none was cloned, or when the old
            // application was of another kind.
            if (this.cogoForwardIntersectionParameter == null || !(this.oldCogoApplication?.Parameter is CogoForwardIntersectionParameter))
            {
                this.CreateCogoForwardIntersectionParameter();
            }

            // The first calculation runs here, so values and residuals are shown as soon as the
            // screen opens.
            this.Calculate();

            // Attached last; OnDeactivate detaches it, so each activation leaves a single
            // subscription.
            this.HeightKindViewModel.PropertyChanged += OnHeightKindViewModelChanged;
        }

        void OnHeightKindViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes of the enum view model are ignored.
            if (!String.Equals(e.PropertyName, nameof(this.HeightKindViewModel.SelectedItem)))
            {
                return;
            }

            // Only the height kind of the current parameter changes; its measurements and flags
            // stay as they are.
            this.cogoForwardIntersectionParameter.HeightCalculationKind = (CogoHeightCalculationKind)HeightKindViewModel.SelectedItem.Value;

            this.Calculate();
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            // Removes the handlers attached in OnActivate, so a later activation does not attach
            // them twice.
            UnsubscribeEvents();
        }

        /// <summary>
        /// A change of IsActive or SourcePointId on one item is copied to every selected item, so a
        /// multi-selection can be toggled in one click. The setters called here raise
        /// PropertyChanged again, and isChanging makes those nested calls return at once, so the
        /// parameter is rebuilt and recalculated only once per user change. A change of an item's
        /// TPSMeasurementFlags rebuilds and recalculates without touching the selection.
        /// </summary>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (isChanging)
            {
                return;
            }

            var item = sender as ComputeForwardIntersectionItemViewModel;
            if (item == null)
            {
                return;
            }

            var isRenamingPointFlag = string.Equals(e.PropertyName, nameof(item.SourcePointId));
            var isActivatingPointFlag = string.Equals(e.PropertyName, nameof(item.IsActive));
            var isChangingFlagsFlag = string.Equals(e.PropertyName, nameof(item.TPSMeasurementFlags));

            if (!isRenamingPointFlag && !isActivatingPointFlag && !isChangingFlagsFlag)
            {
                return;
            }

            // Read before the loop, because the item itself may be part of the selection.
            var newItemIsActiveValue = item.IsActive;
            isChanging = true;

            // A flags change stays on its own item; only activation and renaming are copied to the
            // selection.
            if (!isChangingFlagsFlag)
            {
                this.SelectedItems.ForEach(i => i.IsActive = newItemIsActiveValue);
            }

            // The parameter is rebuilt from all active items, not patched, so measurements and
            // flags stay aligned by index.
            CreateCogoForwardIntersectionParameter();
            Calculate();

            isChanging = false;
        }

        void OnOperationSucceded(IOperation operation)
        {
            // Only an operation whose context entity is a cogo application with a computed point
            // leads to a selection; anything else returns silently.
            var cogoApplication = operation?.Context?.Entity as ICogoApplication;
            if (cogoApplication == null)
            {
                return;
            }

            var cogoResult = cogoApplication.Results.FirstOrDefault() as ICogoPointResult;
            if (cogoResult?.TechnicalPoint == null)
            {
                return;
            }

            var currentDocument = this.DocumentContext;
            if (currentDocument == null)
            {
                return;
            }

            // Selects the computed technical point in the document on behalf of this screen.
            currentDocument.SelectionManager.Select(this, new SelectedItem(ObjectReference.Create((Identifyable)cogoResult.TechnicalPoint)));
        }

        void UnsubscribeEvents()
        {
            HeightKindViewModel.PropertyChanged -= OnHeightKindViewModelChanged;

            foreach (var item in Items)
            {
                item.PropertyChanged -= OnItemPropertyChanged;
            }
        }

        void Calculate()
        {
            // Residual setters below may raise PropertyChanged on items; isChanging makes
            // OnItemPropertyChanged ignore them.
            this.isChanging = true;

            // Assigned even when the calculation fails, so the application always carries the
            // current parameter.
            this.newCogoApplication.Parameter = cogoForwardIntersectionParameter;

            List<ICogoResult> results = null;
            var calculation = new CogoCalculation();
            CogoForwardIntersectionResult forwardIntersectionResult = null;

            // On failure, or when the first result is not a forward-intersection result,
            // forwardIntersectionResult stays null and everything below falls back to NaN.
            if (calculation.TryCalculate(this.DocumentContext.Perspective.TransformationSetProvider, cogoForwardIntersectionParameter, out results))
            {
                forwardIntersectionResult = results.FirstOrDefault() as CogoForwardIntersectionResult;
            }

            Dictionary<IMeasurement, Tuple<double, double>> residuals = null;

            if (forwardIntersectionResult != null)
            {
                // When editing, the old point is cloned and only its position is replaced, so a
                // modify keeps the point itself.
                if (oldTechnicalPoint != null)
                {
                    var technicalPoint = oldTechnicalPoint.Clone();
                    technicalPoint.Position = forwardIntersectionResult.TechnicalPoint?.Position;
                    forwardIntersectionResult.TechnicalPoint = technicalPoint;
                }
                else
                {
                    // A new point is attached to the target abstract point and marked as
                    // calculated.
                    var technicalPoint = forwardIntersectionResult.TechnicalPoint;
                    technicalPoint.AbstractPoint = abstractPoint;
                    technicalPoint.PointRole = PointRole.Calculated;
                }

                // Residuals are recomputed against the parameter just used, so they match the
                // current active items.
                residuals = ComputeForwardIntersectionViewModel.GetTPSMeasurementsResiduals(cogoForwardIntersectionParameter, forwardIntersectionResult);
            }

            var position = forwardIntersectionResult?.TechnicalPoint?.Position;
            // If there is no position, or ComputeStandardDeviations returns false, whatever it
            // wrote to the out fields is replaced by NaN.
            if (position == null || !position.ComputeStandardDeviations(out standardDeviationX, out standardDeviationY, out standardDeviationZ))
            {
                standardDeviationX = double.NaN;
                standardDeviationY = double.NaN;
                standardDeviationZ = double.NaN;
            }

            // Results are replaced; a failed calculation leaves them empty, which makes CanApply
            // false.
            this.newCogoApplication.Results.Clear();
            this.newCogoApplication.Results.AddIfNotNull(forwardIntersectionResult);

            foreach (var itemViewModel in items)
            {
                Tuple<double, double> residual;

                // Without a result every item shows NaN; with one, inactive items, which are not
                // in the parameter, also show NaN.
                if (residuals == null)
                {
                    itemViewModel.AzimuthResidual = double.NaN;
                    itemViewModel.HeightResidual = double.NaN;
                    continue;
                }

                if (!residuals.TryGetValue(itemViewModel.TPSMeasurement, out residual))
                {
                    itemViewModel.AzimuthResidual = double.NaN;
                    itemViewModel.HeightResidual = double.NaN;
                    continue;
                }

                itemViewModel.AzimuthResidual = residual.Item1;
                itemViewModel.HeightResidual = residual.Item2;
            }

            // Cleared before Refresh, so notifications raised from here on are handled normally
            // again.
            this.isChanging = false;

            // Refresh re-raises change notification for all properties, so the coordinates,
            // deviations and CanApply are read again.
            this.Refresh();
        }

        void CreateCogoForwardIntersectionParameter()
        {
            // Each rebuild starts from a new parameter, whose height kind comes from the current
            // selection.
            this.cogoForwardIntersectionParameter = new CogoForwardIntersectionParameter
            {
                HeightCalculationKind = (CogoHeightCalculationKind)this.HeightKindViewModel.SelectedItem.Value
            };

            // Measurements and MeasurementFlags are filled as parallel lists in Items order, so
            // index i of both belongs to the same active item.
            using (var itemViewModels = this.Items.Where(i => i.IsActive).GetEnumerator())
            {
                while (itemViewModels.MoveNext())
                {
                    var itemViewModel = itemViewModels.Current;

                    this.cogoForwardIntersectionParameter.Measurements.Add(itemViewModel.TPSMeasurement);
                    this.cogoForwardIntersectionParameter.MeasurementFlags.Add(itemViewModel.TPSMeasurementFlags);
                }
            }
        }

        static bool DisplayPredicate(object o)
        {
            // The cast assumes every value passed in is a CogoHeightCalculationKind.
            var p = (CogoHeightCalculationKind)o;

            // Only the gravimetric and orthometric kinds, with and without uncertainty, are
            // offered; every other kind is hidden.
            switch (p)
            {
                case CogoHeightCalculationKind.GravimetricHeight:
                case CogoHeightCalculationKind.GravimetricHeightWithUncertainty:
                case CogoHeightCalculationKind.OrthometricHeight:
                case CogoHeightCalculationKind.OrthometricHeightWithUncertainty:
                    return true;
                default:
                    return false;
            }
        }

        static TPSMeasurementFlags GetTPSMeasurementFlags(ITPSMeasurement tpsMeasurement)
        {
            // Zero means no flag set, which is also returned for a null measurement.
            TPSMeasurementFlags flags = 0;

            if (tpsMeasurement == null)
            {
                return flags;
            }

            // For example, an observation with horizontal angle 123.4 and vertical angle NaN gets
            // IgnoreHeight only; with both angles present it gets no flag.
            if (double.IsNaN(tpsMeasurement.HorizontalAngle))
            {
                flags |= TPSMeasurementFlags.IgnoreAzimuth;
            }

            if (double.IsNaN(tpsMeasurement.VerticalAngle))
            {
                flags |= TPSMeasurementFlags.IgnoreHeight;
            }

            return flags;
        }

        static Dictionary<IMeasurement, TPSMeasurementFlags> GetTPSMeasurementsFlags(object cogoForwardIntersectionParameter)
        {
            // Keys are compared with EntityIdComparer rather than the default equality.
            var result = new Dictionary<IMeasurement, TPSMeasurementFlags>(EntityIdComparer<IMeasurement>.Instance);

            if (cogoForwardIntersectionParameter == null)
            {
                return result;
            }

            // Measurements and MeasurementFlags are read by the same index i; null measurements
            // are skipped.
            for (var i = 0; i < ((ICogoForwardIntersectionParameter)cogoForwardIntersectionParameter).Measurements.Count; ++i)
            {
                var measurement = ((ICogoForwardIntersectionParameter)cogoForwardIntersectionParameter).Measurements[i];

                if (measurement == null)
                {
                    continue;
                }

                // The flag at index i is used when the flag list is long enough, otherwise it is
                // derived. With three measurements and two flags, the third measurement's flags
                // come from its angles. A measurement listed twice makes Add throw.
                result.Add(measurement, ((ICogoForwardIntersectionParameter)cogoForwardIntersectionParameter).MeasurementFlags != null && ((ICogoForwardIntersectionParameter)cogoForwardIntersectionParameter).MeasurementFlags.Count > i ? ((ICogoForwardIntersectionParameter)cogoForwardIntersectionParameter).MeasurementFlags[i] : ComputeForwardIntersectionViewModel.GetTPSMeasurementFlags(measurement as ITPSMeasurement));
            }

            return result;
        }

        static Dictionary<IMeasurement, Tuple<double, double>> GetTPSMeasurementsResiduals(object cogoForwardIntersectionParameter, object cogoForwardIntersectionResult)
        {
            // Keys are compared with EntityIdComparer, so OnActivate and Calculate can look
            // measurements up through this comparer.
            var result = new Dictionary<IMeasurement, Tuple<double, double>>(EntityIdComparer<IMeasurement>.Instance);

            if (cogoForwardIntersectionParameter == null)
            {
                return result;
            }

            // Without a result, every measurement maps to (NaN, NaN), but the keys still mark the
            // measurements that were in the parameter.
            var azimuthResiduals = cogoForwardIntersectionResult != null ? ((ICogoForwardIntersectionResult)cogoForwardIntersectionResult).AzimuthResiduals : null;
            var heightResiduals = cogoForwardIntersectionResult != null ? ((ICogoForwardIntersectionResult)cogoForwardIntersectionResult).HeightResiduals : null;

            for (var i = 0; i < ((ICogoForwardIntersectionParameter)cogoForwardIntersectionParameter).Measurements.Count; ++i)
            {
                if (((ICogoForwardIntersectionParameter)cogoForwardIntersectionParameter).Measurements[i] == null)
                {
                    continue;
                }

                // Residuals are taken by the measurement's index. For Measurements [m0, null, m2]
                // with azimuth residuals [0.001, a1, -0.002], m0 gets 0.001 and m2 gets -0.002,
                // each paired with the height residual at the same index.
                result.Add(((ICogoForwardIntersectionParameter)cogoForwardIntersectionParameter).Measurements[i], new Tuple<double, double>(azimuthResiduals == null ? double.NaN : azimuthResiduals[i], heightResiduals == null ? double.NaN : heightResiduals[i]));
            }

            return result;
        }
        #endregion
    }
}
