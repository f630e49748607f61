/*
 * Drives a three-page wizard that creates or edits a TPS instrument setup and records the result
 * in the document's undo history. The constructor builds the station-and-method, observations and
 * computation pages first. When editing, it then works on a clone of the given setup, copies its
 * setup method and drops observations whose target has no position. Last, it loads measurements
 * from the query cache. The pages read shared state through the internal properties, and changes
 * to the setup or the setup method are pushed to the observations and computation pages. Finish
 * tidies the technical point and position quality, commits the clone and records a modify
 * operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Resources=Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Components;

namespace Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    public sealed class StationSetupWizardViewModel : WizardViewModelBase
    {
        #region Fields

        /// <summary>
        /// Both settings governors are resolved only on first access, through the document context
        /// captured in the constructor.
        /// </summary>
        private readonly Lazy<ISettingGovernor<TPSSettings>> tpsSettings;
        private readonly Lazy<ISettingGovernor<UnitSettings>> unitSettings;

        private TPSInstrumentSetupViewModel tpsInstrumentSetup;
        /// <summary>
        /// Stays FreeStation for a new setup; in edit mode the constructor overwrites it with the
        /// loaded setup's method.
        /// </summary>
        private TPSSetupMethod tpsSetupMethod = TPSSetupMethod.FreeStation;
        private readonly IDocumentContext documentContext;
        private readonly DomainItemViewModelContext domainItemViewModelContext;
        private StationAndMethodViewModel stationAndMethod;
        private StationSetupComputationViewModel stationSetupComputation;
        private IList<ITPSMeasurement> allMeasurements;
        /// <summary>
        /// Set only in edit mode, so for a new setup it keeps the enum's default value.
        /// </summary>
        private TPSSetupMethod initialTPSSetupMethod;
        private IList<ITPSMeasurement> setupMeasurements;
        private StationSetupObservationsViewModel stationSetupObservations;
        private IList<ITPSSetupObservation> tpsSetupObservations;
        private readonly Lazy<ITransformationSetProvider> transformationSetProvider;
        private readonly DomainItemViewModelContext viewModelContext;

        #endregion

        #region Constructors

        /// <exception cref="ArgumentNullException" />
        public StationSetupWizardViewModel(IDocumentContext documentContext, ITPSInstrumentSetup instrumentSetup)
        {
            if (documentContext == null) throw new ArgumentNullException("documentContext");
            this.documentContext = documentContext;
            domainItemViewModelContext = DomainItemViewModelContextProvider.Instance.GetViewModelContext(documentContext);
            unitSettings = new Lazy<ISettingGovernor<UnitSettings>>(() => documentContext.UnitSettings);
            var projectPerspective = documentContext.Perspective as ProjectPerspective;
            // The perspective may not be a ProjectPerspective; the lazy value is then null and the
            // TPSSettings property falls back to TPSSettings.Default.
            tpsSettings = new Lazy<ISettingGovernor<TPSSettings>>(() => projectPerspective?.TPSSettings);  
            DisplayName = Resources.StationSetup_Wizard_Name;

            // The feature is checked out before any page is created.
            LicenseManager.Instance.CheckOut(Product.Features.Processing_TPS);

            // Pages must exist before the TPSInstrumentSetup and TPSSetupMethod setters below run,
            // because the TPSSetupMethod setter calls into the observations and computation pages
            // without a null check.
            InitializeEmptyPages();
            
            if (instrumentSetup != null)
            {
                DisplayName = Resources.StationSetup_Wizard_Edit;
                // The wizard edits this copy rather than the setup that was passed in.
                var clonedInstrumentSetup = instrumentSetup.Clone();

                TPSInstrumentSetup = (TPSInstrumentSetupViewModel) SproutDomainViewModel.Box((IDomainObject) clonedInstrumentSetup);

                var technicalPoint = TPSInstrumentSetup?.TechnicalPoint;
                if (technicalPoint?.Position != null && technicalPoint.Position.Quality == null)
                {
                    // A missing quality is replaced with a new Quality so the pages have one to
                    // edit; Finish sets it back to null if all six components are still NaN.
                    technicalPoint.Position.Quality = TPSInstrumentSetup.TryBoxAdditional<IQuality>(new Quality());
                }

                if (TPSInstrumentSetup?.SetupApplication != null)
                {
                    // The setup is already assigned here, so the setter writes the same method
                    // back into the setup application and, unless it is the default value,
                    // notifies both pages.
                    TPSSetupMethod = clonedInstrumentSetup.SetupApplication.SetupMethod;
                    // The loaded method is kept separately from the editable one, and the setup's
                    // observation list is then pruned in place of entries whose target technical
                    // point has no position.
                    InitialTPSSetupMethod = clonedInstrumentSetup.SetupApplication.SetupMethod;
                    ((IList<ITPSSetupObservation>) TPSInstrumentSetup.SetupApplication.SetupObservations)
                        .RemoveWhere(o => o.TargetSourceTechnicalPoint()?.Position == null);
                }
            }

            // Needs the setup assigned above; for a new setup it loads nothing, leaving
            // AllMeasurements and SetupMeasurements null.
            GetDataFromDatabase();

            viewModelContext = documentContext.ToViewModelContext();
            transformationSetProvider = new Lazy<ITransformationSetProvider>(() => documentContext.Perspective.TransformationSetProvider);
        }

        #endregion

        #region Methods 

        /// <summary>
        /// Does nothing, and skips base.Finish, when there is no setup or no setup application.
        /// </summary>
        public override void Finish()
        {
            if (tpsInstrumentSetup?.SetupApplication == null)
            {
                return;
            }

            // If the point is not yet a setup point and position or height is to be calculated,
            // the setup gets a setup-role point. The existing SetupTechnicalPoint is reused, or a
            // transient copy of the boxed point is made, and the position read beforehand is
            // reattached to it.
            if (!tpsInstrumentSetup.TechnicalPoint.IsSetup() &&
                (tpsInstrumentSetup.SetupApplication.SetupCalculationOptions.HasFlag(SetupCalculationOptions.Position) ||
                 tpsInstrumentSetup.SetupApplication.SetupCalculationOptions.HasFlag(SetupCalculationOptions.Height)))
            {
                var position = tpsInstrumentSetup.TechnicalPoint.Position;
                var technicalPoint = (ITechnicalPoint) tpsInstrumentSetup.SetupTechnicalPoint;
                if (technicalPoint == null)
                {
                    var splitTechnicalPoint = new TechnicalPoint((ITechnicalPoint)((TechnicalPointViewModel)tpsInstrumentSetup.TechnicalPoint).BoxedObject) {PointRole = PointRole.Setup};

                    splitTechnicalPoint.MakeTransient();

                    technicalPoint = tpsInstrumentSetup.TryBoxAdditional<ITechnicalPoint>(splitTechnicalPoint);
                }

                tpsInstrumentSetup.TechnicalPoint = technicalPoint;
                tpsInstrumentSetup.TechnicalPoint.Position = position;
            }

            IQuality itemQuality = tpsInstrumentSetup.TechnicalPoint.Position?.Quality;
            // A quality whose six components are all NaN holds no values, so it is removed instead
            // of being stored.
            if (itemQuality != null && double.IsNaN(itemQuality.Q11) && double.IsNaN(itemQuality.Q12) && double.IsNaN(itemQuality.Q13) && double.IsNaN(itemQuality.Q22) && double.IsNaN(itemQuality.Q23) && double.IsNaN(itemQuality.Q33))
            {
                tpsInstrumentSetup.TechnicalPoint.Position.Quality = null;
            }

            // Every method other than FreeStation has its scale source reset.
            if (tpsInstrumentSetup.SetupApplication.SetupMethod != TPSSetupMethod.FreeStation)
            {
                TPSInstrumentSetupExtensions.ResetScaleSource(tpsInstrumentSetup);
            }

            PositionViewModel setupPosition = tpsInstrumentSetup.TechnicalPoint.Position as PositionViewModel;
            // The dimension is recomputed from the coordinates only when the position was edited.
            if (setupPosition != null && setupPosition.IsDirty)
            {
                ((Shape)setupPosition).Dimension = Dom.PositionExtensions.DimensionFromCoordinates(setupPosition);
            }

            // Commit runs before the modify operation is pushed to the history, so the operation
            // records the committed state.
            tpsInstrumentSetup.Commit();
            documentContext.Catalog.History.Do(Operation.Factory.NewModifyOperation(tpsInstrumentSetup));

            base.Finish();
        }


        /// <summary>
        /// Gets highest point in point concept to preselect highest point.
        /// </summary>
        /// <exception cref="ArgumentNullException" />
        public ITechnicalPoint GetHighestPoint(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null) throw new ArgumentNullException("technicalPoint");
            // Looks up all library technical points that share the given point's abstract point.
            var points = documentContext.QueryCache.AbstractPointToLibraryTechnicalPoints[technicalPoint.AbstractPoint];
            // Sorting descending by PointRole puts the highest role first; the passed point itself
            // is skipped, and the result is null when no other point exists.
            var technicalPoints = points.OrderByDescending(tp => tp.PointRole);
            return technicalPoints.FirstOrDefault(tp => !tp.IsIdentical(technicalPoint));
        }
        
        #endregion
        #region Properties

        /// <summary>
        /// Gets the document context.
        /// </summary>
        /// <value>The document context.</value>
        public IDocumentContext DocumentContext { get { return documentContext; } }
        
        public DomainItemViewModelContext DomainItemViewModelContext { get { return domainItemViewModelContext; } }
        
        public StationAndMethodViewModel StationAndMethod
        {
            get { return stationAndMethod; }
            private set { stationAndMethod = value; }
        }         

        public StationSetupComputationViewModel StationSetupComputation
        {
            get { return stationSetupComputation; }
            private set { stationSetupComputation = value; }
        }

        /// <summary>
        /// Gets the TPS settings.
        /// </summary>
        /// <value>The TPS settings.</value>
        public TPSSettings TPSSettings
        {
            // Null-conditionals cover a perspective without TPS settings; the default settings are
            // returned then.
            get { return tpsSettings?.Value?.Current ?? TPSSettings.Default; }
        }

        /// <summary>
        /// Gets the unit settings.
        /// </summary>
        /// <value>The unit settings.</value>
        public UnitSettings UnitSettings
        {
            // Unlike TPSSettings there is no fallback here.
            get { return unitSettings.Value.Current; }
        }

        internal IList<ITPSMeasurement> AllMeasurements
        {
            get { return allMeasurements; }
            private set { allMeasurements = value; }
        }

        internal TPSSetupMethod InitialTPSSetupMethod
        {
            get { return initialTPSSetupMethod; }
            private set { initialTPSSetupMethod = value; }
        }       

        internal IList<ITPSMeasurement> SetupMeasurements
        {
            get { return setupMeasurements; }
            private set { setupMeasurements = value; }
        }

        internal StationSetupObservationsViewModel StationSetupObservations
        {
            get { return stationSetupObservations; }
            private set { stationSetupObservations = value; }
        }

        /// <summary>
        /// Gets or sets the TPS instrument setup.
        /// </summary>
        /// <value>The TPS instrument setup.</value>
        internal TPSInstrumentSetupViewModel TPSInstrumentSetup
        {
            get { return tpsInstrumentSetup; }
            set
            {
                // When the current setup is null even a null value counts as a change and the
                // pages are notified. The property-change notification is raised whether or not
                // the value changed.
                if (tpsInstrumentSetup == null || !tpsInstrumentSetup.Equals(value))
                {
                    tpsInstrumentSetup = value;
                    StationSetupObservations?.OnStationChanged();
                    StationSetupComputation?.OnStationChanged();
                }
                this.NotifyOfPropertyChange("TPSInstrumentSetup");
            }
        }

        /// <summary>
        /// Gets or sets the TPS setup method.
        /// </summary>
        /// <value>The TPS setup method.</value>
        internal TPSSetupMethod TPSSetupMethod
        {
            get { return tpsSetupMethod; }
            set
            {
                // Setting the same method returns early, so neither the setup nor the pages see a
                // change.
                if (tpsSetupMethod == value)
                {
                    return;
                }

                tpsSetupMethod = value;
                // Keeps the setup application's method in step with the wizard's own copy.
                if (tpsInstrumentSetup?.SetupApplication != null)
                {
                    tpsInstrumentSetup.SetupApplication.SetupMethod = tpsSetupMethod;
                }

                // The pages are not notified when the method is set to the enum's default value.
                if (tpsSetupMethod != default(TPSSetupMethod))
                {
                    StationSetupObservations.OnSetupMethodChanged();
                    StationSetupComputation.OnSetupMethodChanged();
                }
            }
        }

        internal IList<ITPSSetupObservation> TPSSetupObservations
        {
            get { return tpsSetupObservations; }
            set { tpsSetupObservations = value; }
        }

        /// <summary>
        /// Gets the TransformationSetProvider
        /// </summary>
        /// <value>The TransformationSetProvider.</value>
        internal Lazy<ITransformationSetProvider> TransformationSetProvider
        {
            get { return transformationSetProvider; }
        }

        internal DomainItemViewModelContext ViewModelContext
        {
            get { return viewModelContext; }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Page order is fixed: station and method, then observations, then computation.
        /// </summary>
        protected override IEnumerable<WizardPageViewModelBase> GetPages()
        {
            yield return StationAndMethod;
            yield return StationSetupObservations;
            yield return StationSetupComputation;
        }

        /// <summary>
        /// Gets the data from database.
        /// </summary>
        private void GetDataFromDatabase()
        {
            if (tpsInstrumentSetup != null)
            {
                // Holds every measurement the query cache links to the setup that is an
                // ITPSMeasurement.
                AllMeasurements = documentContext.QueryCache.SetupToMeasurement[tpsInstrumentSetup].OfType<ITPSMeasurement>().ToList();
                if (tpsInstrumentSetup.SetupApplication != null)
                {
                    // Holds the measurement of each setup observation left after the constructor's
                    // pruning, in observation order.
                    SetupMeasurements = tpsInstrumentSetup.SetupApplication.SetupObservations.Select(o => o.Measurement).ToList();
                }
            }
        }

        /// <summary>
        /// Initializes the empty wizard pages.
        /// </summary>
        private void InitializeEmptyPages()
        {
            // Each page receives the wizard itself and reads the shared state through its
            // properties.
            StationAndMethod = new StationAndMethodViewModel(this);
            StationSetupObservations = new StationSetupObservationsViewModel(this);
            StationSetupComputation = new StationSetupComputationViewModel(this);
            InformationArea = new WizardInformationAreaViewModel();
        }

        #endregion
    }
}
