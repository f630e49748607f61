/*
 * Drives the transformation wizard's source page: on activation it subscribes to the settings,
 * grid and view-setting events and recomputes one-point-localization observation results in the
 * background, and on deactivation it removes those subscriptions again. All changes to the
 * transformation settings go through one handler, which keeps the destination point selector's
 * method, height kind, geoid, ellipsoid and CSCS model in step and adjusts the validation rules. A
 * projection change rebuilds a TransformationSetEvaluator from every control point pair and
 * evaluates it on a worker task while the wizard context is locked. The results are then applied
 * back to the grid rows on the captured synchronization context. A second, synchronous evaluation
 * checks the selected projection against the main transformation, and that outcome drives
 * IsValidatedProjectionValid and the page tooltip.
 */
using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Windows.Components.Adjustment;
using Alrinor.Sprout.Windows.Components.Adjustment.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using LM = Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.LogMetadataCoordinateSystemSettings;
using BUSY = Alrinor.Sprout.Windows.BusyManager;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    public partial class WizardPageTransformationSourceViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Registers three rules. Each rule pairs a property name with a selector that turns the
        /// bound value into what the validator checks: a bool for the method, and element counts
        /// for the two node collections.
        /// </summary>
        protected override void SetupValidationRules()
        {
            // The selector casts the validated object to the wizard context and passes only its
            // UseOnePointLocalizationMethod flag. The one-point rule therefore reacts to the
            // method choice, not to the method value itself.
            this.ValidationContext.AddRule(PropertyNames.TransformationMethod,
                    x => ((TransformationWizardContext)x).UseOnePointLocalizationMethod,
                    TransformationMethodViewModel.ValidateOnePointLocTransformationRequirements);

            // Only the number of control point pair rows reaches the validator, so reordering or
            // editing rows in place does not change this rule's input. Adding or removing rows
            // does.
            this.ValidationContext.AddRule(PropertyNames.TransformationMethodNodes,
                x => ((BindableCollection<ControlPointPairGridViewModel>)x).Count,
                TransformationMethodViewModel.ValidateRequiredConfiguration);

            // Like the pair rule, the source point rule sees only the node count.
            // CProNode_ChildPointsChanged re-runs it whenever the child points change.
            this.ValidationContext.AddRule(PropertyNames.SourcePointNodes,
                x => ((BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>>)x).Count,
                SourcePointViewModel.ValidatePointRequiredConfiguration);
        }
        /// <summary>
        /// Raised when the wizard context's transformation method changes. It refreshes bindings on
        /// that property and then re-runs only the TransformationMethod rule.
        /// </summary>
        private void TransformationWizardContext_TransformationMethodChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyOfPropertyChange(() => this.TransformationWizardContext.TransformationMethod);
            // Passes false as the second argument, whereas the child-points handler below passes
            // the context's current IsValidationEnabled flag.
            this.ValidationContext.Validate(PropertyNames.TransformationMethod, false);
        }

        /// <summary>
        /// Both node rules depend on collection counts, so a change in the child points
        /// re-validates them together. The context's own validation-enabled flag is passed through
        /// unchanged.
        /// </summary>
        private void CProNode_ChildPointsChanged(object sender, EventArgs e)
        {
            this.TransformationWizardContext.ValidationContext.Validate(PropertyNames.SourcePointNodes,
                this.TransformationWizardContext.ValidationContext.IsValidationEnabled);
            this.TransformationWizardContext.ValidationContext.Validate(PropertyNames.TransformationMethodNodes,
                this.TransformationWizardContext.ValidationContext.IsValidationEnabled);
        }

        /// <summary>
        /// Every subscription made here is removed in OnDeactivate. Repeated visits to the page
        /// therefore do not stack handlers on the settings or on the control point grid.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // The tree is deactivated before any recalculation starts on this page.
            this.TransformationWizardContext.TilViewModel.DeactivateTilTree();

            // This is an async void method, so OnActivate does not wait for it. The result lists
            // are cleared and recomputed on a worker task while activation carries on with the
            // subscriptions below.
            this.RefreshOnePointLocalizationMvsResultList();

            // The previous known point settings view model is activated only when the one-point
            // localization method is chosen; otherwise it is left as it is.
            if (this.TransformationWizardContext.UseOnePointLocalizationMethod)
            {
                this.TransformationWizardContext.PreviousKnowndPointSettingsViewModel.Activate();            
            }
            
            this.viewSettingChangedManager.Subscribe();

            // From here on, any projection, method, CSCS, geoid or ellipsoid change in the
            // settings is routed through TransformationSettings_PropertyChanged while the page is
            // active.
            this.TransformationWizardContext.TransformationSettings.PropertyChanged +=
                TransformationSettings_PropertyChanged;

            // Each add, remove or reset in the control point grid triggers
            // HasValidTransformationSettings on the context.
            this.TransformationWizardContext.TransformationMethodViewModel.ControlPointPairGridViewModels.CollectionChanged +=
                    this.ControlPointEntries_CollectionChanged;

            // The two resource strings are the residual easting and northing column headers, which
            // are handed to the method view model for its residual refresh on the next selection
            // change.
            this.TransformationWizardContext.TransformationMethodViewModel.RefreshResidualsOnNextSelectionChange(Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualEasting,
                Resources.Wizard_Transformation_Source_ControlPointPairs_Header_ResidualNorthing);
        }

        /// <summary>
        /// The bool returned by HasValidTransformationSettings is not used here. The call is made
        /// purely because the grid collection changed.
        /// </summary>
        private void ControlPointEntries_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.TransformationWizardContext.HasValidTransformationSettings();
        }

        /// <summary>
        /// Mirrors OnActivate by unsubscribing the same three event sources and ending the residual
        /// refresh. The view model deactivated here is SourcePointViewModel, not the one activated
        /// in OnActivate.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            this.TransformationWizardContext.SourcePointViewModel.Deactivate();

            // Unsubscribes the view setting manager that OnActivate subscribed.
            this.viewSettingChangedManager.Unsubscribe();

            this.TransformationWizardContext.TransformationSettings.PropertyChanged -=
                 TransformationSettings_PropertyChanged;

            this.TransformationWizardContext.TransformationMethodViewModel.ControlPointPairGridViewModels.CollectionChanged -=
                    this.ControlPointEntries_CollectionChanged;

            // Pairs with RefreshResidualsOnNextSelectionChange in OnActivate.
            this.TransformationWizardContext.TransformationMethodViewModel.DeactivateResidualsRefreshOnNextSelectionChange();
        }

        private Task onePointLocalizationTask;


        /// <summary>
        /// Recomputes the one-point localization observation results on a worker task. It first
        /// clears every previous result list, then splits the placed operations by exact runtime
        /// type and hands the three groups to the MVS operation calculator.
        /// </summary>
        private async void RefreshOnePointLocalizationMvsResultList()
        {
            await Task.Factory.StartNew(() =>
            {
                // The combined result list is cleared only when it exists; the preliminary and
                // final lists below are cleared without a null check.
                if (this.TransformationWizardContext.PreviousKnowndPointSettingsViewModel.OnePointLocalizationMvsOperationsResultList.IsNotNull())
                {
                    this.TransformationWizardContext.PreviousKnowndPointSettingsViewModel.OnePointLocalizationMvsOperationsResultList.Clear();
                }

                this.TransformationWizardContext.PreviousKnowndPointSettingsViewModel.PreliminaryOnePointLocalizationMvsOperationsResultList.Clear();
                this.TransformationWizardContext.PreviousKnowndPointSettingsViewModel.FinalOnePointLocalizationMvsOperationsResultList.Clear();
                this.TransformationWizardContext.PreviousKnowndPointSettingsViewModel.ClearMvsOperationCalculationResults();

                var mvsOperationList = this.TransformationWizardContext.PreviousKnowndPointSettingsViewModel.OnePointLocalizationPlacedMvsOperationList;

                var onePointLocalisationPlacedMvsOperationList = new List<ExtendedMvsOperation>();
                var onePointLocalisationHeightObservationMvsOperationList = new List<ExtendedMvsOperation>();
                var onePointLocalisationDistanceObservationMvsOperationList = new List<ExtendedMvsOperation>();

                // The split uses GetType() equality, so only these three exact types are
                // collected. Subclasses of them, and operations of any other type, end up in none
                // of the lists and are not passed to the calculator.
                foreach (var item in mvsOperationList)
                {
                    if (item.GetType() == typeof(OnePointLocalisationPlacedMvsOperation))
                    {
                        onePointLocalisationPlacedMvsOperationList.Add(item);
                    }
                    else if (item.GetType() == typeof(OnePointLocalisationPlacedHeightDifferenceMvsOperation))
                    {
                        onePointLocalisationHeightObservationMvsOperationList.Add(item);
                    }
                    else if (item.GetType() == typeof(OnePointLocalisationSlopeDistanceObservationMvsOperation))
                    {
                        onePointLocalisationDistanceObservationMvsOperationList.Add(item);
                    }
                }

                // Placed operations become the effective set, slope distance observations the
                // preliminary set, and height difference observations the actual observations. If
                // the list contains only placed operations, the other two arrays are empty.
                this.TransformationWizardContext.MvsOperationCalculator.CalculateMvsOperationsResults(
                    effectiveMvsOperations: onePointLocalisationPlacedMvsOperationList.ToArray<ExtendedMvsOperation>(),
                    preliminaryMvsOperations: onePointLocalisationDistanceObservationMvsOperationList.ToArray<ExtendedMvsOperation>(),
                    actualObservationMvsOperations: onePointLocalisationHeightObservationMvsOperationList.ToArray<ExtendedMvsOperation>());
            }).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Dispatches on the changed property name. Each matching branch returns once it has
        /// handled the change. The projection and method branches fall through when they decide
        /// there is nothing to do, but the later name checks cannot match the same property.
        /// </summary>
        private void TransformationSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The projection branch returns here only when
            // TransformationSettings_Projection_Changed returns true, which happens when WGS84 is
            // invalid. In the normal path the evaluation is started in the background and the
            // method returns false.
            if(string.Equals(PropertyNames.SelectedProjection,e.PropertyName)==true)
            {
                var projection = ((TransformationSettingsViewModel)sender).SelectedProjection;
                if (this.TransformationSettings_Projection_Changed(projection) == true) return;
            }

            if (string.Equals(PropertyNames.TransformationMethod, e.PropertyName) == true)
            {
                var transMethod = ((TransformationSettingsViewModel)sender).TransformationMethod;
                // The update runs only when the context already has a method and it differs from
                // the new one. Setting the same method again, or having no method yet, leads to no
                // rule or selector changes.
                if (this.TransformationWizardContext.TransformationMethod.HasValue && this.TransformationWizardContext.TransformationMethod.Value != transMethod)
                {
                    this.TransformationWizardContext.TransformationMethod.Value = transMethod;

                    // The average height mode rule is removed for every method change and added
                    // back only for the four-parameter and 2D two-parameter methods. This way it
                    // never remains active for the other methods.
                    this.TransformationWizardContext.ValidationContext.RemoveRule(PropertyNames.AverageHeightMode);
                    if (transMethod == TransformationMethod.FourParameterTransformation ||
                        transMethod == TransformationMethod.TwoDimensionTwoParameterTransformation)
                    {
                        this.TransformationWizardContext.ValidationContext.AddRule(PropertyNames.AverageHeightMode,
                            null,
                            TransformationWizardContext.ValidateAverageHeightModeMixingRequirements);
                    }

                    {
                        // Validation of AverageHeightMode runs whether or not the rule was
                        // re-added, so its state follows the newly chosen method.
                        this.TransformationWizardContext.ValidationContext.Validate(
                           PropertyNames.AverageHeightMode,
                           this.TransformationWizardContext.ValidationContext.IsValidationEnabled);
                    }
                    {
                        // The destination point's technical point selector is kept in step with
                        // the settings: it gets the method, the height kind, the geoid model, the
                        // ellipsoid and, when set, the CSCS model.
                        var wizardTechnicalPointSelectorViewModel = this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.WizardTechnicalPointSelectorViewModel;
                        {
                            wizardTechnicalPointSelectorViewModel.TransformationMethod = transMethod;
                        }

                        // The height kind is set only outside stake-out. Classical 3D methods,
                        // including the reversed one, use Cartesian heights, and every other
                        // method uses ellipsoidal heights. In stake-out the selector keeps its
                        // current height kind.
                        if (this.TransformationWizardContext.IsStakeOut == false)
                        {
                            if (transMethod == TransformationMethod.Classical3DTransformation ||
                                transMethod == TransformationMethod.ReversedClassical3DTransformation)
                            {
                                wizardTechnicalPointSelectorViewModel.HeightKind = HeightKind.Cartesian;
                            }
                            else
                            {
                                wizardTechnicalPointSelectorViewModel.HeightKind = HeightKind.Ellipsoidal;
                            }
                        }
                        wizardTechnicalPointSelectorViewModel.GeoidModel = TransformationWizardContext.TransformationSettings.SelectedGeoidModel;
                        wizardTechnicalPointSelectorViewModel.Ellipsoid = TransformationWizardContext.TransformationSettings.SelectedEllipsoid;

                        // A null CSCS model, or one whose kind is None, is not copied, so the
                        // selector keeps its previous CSCS model in that case.
                        if (TransformationWizardContext.TransformationSettings.SelectedCscsModel != null
                            &&
                            TransformationWizardContext.TransformationSettings.SelectedCscsModel.ModelKind !=
                            CscsModelKind.None)
                        {
                            wizardTechnicalPointSelectorViewModel.CscsModel =
                                TransformationWizardContext.TransformationSettings.SelectedCscsModel;
                        }
                    }

                    // Returns only after a real method change. An unchanged method falls through
                    // to the remaining name checks, none of which match TransformationMethod.
                    return;
                }
            }
            
            // When the CSCS model is null or None, CSCS selection on the destination point is
            // disabled and the selector's model is left untouched. Any other model enables
            // selection and is pushed to the selector.
            if(string.Equals(PropertyNames.SelectedCscsModel,e.PropertyName)==true)
            {
                var cscsModel = ((TransformationSettingsViewModel)(sender)).SelectedCscsModel;
                if(cscsModel == null || cscsModel.ModelKind == CscsModelKind.None)
                {
                    this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.IsCscsModelSelectionEnabled = false;
                }
                else
                {
                    this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.IsCscsModelSelectionEnabled = true;
                    this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.WizardTechnicalPointSelectorViewModel.CscsModel = ((TransformationSettingsViewModel)(sender)).SelectedCscsModel;
                }
                return;

            }

            // Geoid model and ellipsoid changes are passed to the selector as they are, including
            // null.
            if (string.Equals(PropertyNames.SelectedGeoidModel, e.PropertyName))
            {
                var geoidModel = ((TransformationSettingsViewModel)(sender)).SelectedGeoidModel;
                this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.WizardTechnicalPointSelectorViewModel.GeoidModel  = geoidModel;
                return;
            }

            if (string.Equals(PropertyNames.SelectedEllipsoid, e.PropertyName))
            {
                var ellipsoid = ((TransformationSettingsViewModel)(sender)).SelectedEllipsoid;
                this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.WizardTechnicalPointSelectorViewModel.Ellipsoid = ellipsoid;
                return;
            }
        }

        /// <summary>
        /// Replaced with a fresh logger each time a projection evaluation starts. The worker task
        /// and its continuation read this field rather than a captured copy.
        /// </summary>
        private Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ProcessingLogger logger = new Geomatics.Contracts.CoordinateSystems.ProcessingLogger();
        /// <summary>
        /// Disposed and recreated on each projection change that passes the WGS84 check. Only the
        /// most recently built evaluator is held here.
        /// </summary>
        private Alrinor.Sprout.Geomatics.CoordinateSystems.TransformationSetEvaluator transformationSetEvaluator;
        /// <summary>
        /// Incremented once per started projection evaluation. A continuation applies its results
        /// only if its captured id still equals this value when it runs.
        /// </summary>
        long latestTransformationCalculationId = 0;
        /// <summary>
        /// Returns true only on the early WGS84-invalid path, which tells the caller to stop.
        /// Otherwise it starts the asynchronous evaluation and returns false before any results
        /// exist, so IsValidatedProjectionValid stays false until the continuation sets it.
        /// </summary>
        private bool TransformationSettings_Projection_Changed(Alrinor.Sprout.Dom.CoordinateSystems.Projections.IProjection projection)
        {
            var transformationSet = new TransformationSet();

            var transformationSettingsViewModel = this.TransformationWizardContext.TransformationSettings;
            // A null projection is treated as Custom. The kind captured here is later passed to
            // the projection validation.
            var projectionKind = projection?.Kind ?? ProjectionKind.Custom;

            // The null-conditional chain yields null when the context or its settings is null, and
            // null is not equal to false. The early exit is therefore taken only when both exist
            // and IsWgs84Valid is false.
            if (this.TransformationWizardContext?.TransformationSettings?.IsWgs84Valid == false)
            {
                // With WGS84 invalid, the enable flags are copied only from a non-null projection.
                // The destination point is reset in either case.
                if (projection != null) { this.SourcePointViewModel.DestinationPointViewModel.IsEllipsoidSelectionEnabled = projection.RequiresEllipsoid; }
                if (projection != null) { this.SourcePointViewModel.DestinationPointViewModel.IsGeoidModelSelectionEnabled = projection.RequiresGeoidModel; }
                if (projection != null) { this.SourcePointViewModel.DestinationPointViewModel.IsCscsModelSelectionEnabled = projection.RequiresCscsModel; }
                this.SourcePointViewModel.DestinationPointViewModel.Reset();
                return true;
            }


            // The set is built from the view model's current selection rather than from the
            // projection argument. The argument is assigned separately to each evaluator param
            // further down.
            transformationSet.Projection = transformationSettingsViewModel.SelectedProjection;
            transformationSet.GeoidModel = transformationSettingsViewModel.SelectedGeoidModel;
            transformationSet.CscsModel = transformationSettingsViewModel.SelectedCscsModel;
            transformationSet.TransformationSetKind = Dom.CoordinateSystems.TransformationSetKind.Main;




            // mainTransformationSet, a clone of transformationSet, goes into every evaluator
            // param. transformationSet itself is handed to TransformationProcessingResult.Create
            // in the continuation.
            var mainTransformationSet = transformationSet.Clone() as TransformationSet;
            var evaluatorProjectionSettings = new Dom.CoordinateSystems.TransformationSet
                                                  {
                                                      Projection = transformationSettingsViewModel.SelectedProjection,
                                                      GeoidModel = transformationSettingsViewModel.SelectedGeoidModel,
                                                      CscsModel = transformationSettingsViewModel.SelectedCscsModel,
                                                      TransformationSetKind = transformationSet.TransformationSetKind,
                                                  };

            if (this.transformationSetEvaluator != null)
            {
                this.transformationSetEvaluator.Dispose();
            }
            this.transformationSetEvaluator = new TransformationSetEvaluator();
            // Builds one evaluator param per grid row. With an empty grid no param is added and
            // the Last() calls inside the loop are never reached.
            foreach (var controlPointPairGridVM in this.TransformationWizardContext.TransformationMethodViewModel.ControlPointPairGridViewModels)
            {
                // The scale parameter and its height parameter are both Free and take their point
                // from the last grid row's destination point, whichever row is being processed.
                var scaleDeterminationParam = new ScaleDeterminationParam();
                scaleDeterminationParam.Kind = ScaleDeterminationKind.Free;

                scaleDeterminationParam.Point = TransformationMethodViewModel.ControlPointPairGridViewModels.Last().ControlPointPair.DestinationPoint.ToTechnicalPoint();//Unbedingt DestinationPoint des letzten übergeben!!!

                var heightScaleDeterminationParam2 = new ScaleDeterminationParam();
                heightScaleDeterminationParam2.Kind = ScaleDeterminationKind.Free;

                heightScaleDeterminationParam2.Point = TransformationMethodViewModel.ControlPointPairGridViewModels.Last().ControlPointPair.DestinationPoint.ToTechnicalPoint();//Unbedingt DestinationPoint des letzten übergeben!!!
                scaleDeterminationParam.HeightScaleDeterminationParam = heightScaleDeterminationParam2;
                var rotationDeterminationParam = new RotationDeterminationParam();
                rotationDeterminationParam.Kind = RotationDeterminationKind.Free;

                scaleDeterminationParam.GridScaleDeterminationParam = new ScaleDeterminationParam();
                // The scale array passes three entries in this order: the empty grid scale param,
                // the converted main scale param and the converted height scale param. Rotation is
                // passed as a new default RotationDeterminationParam.
                var transformationSetEvaluatorParam = new TransformationSetEvaluatorParam(mainTransformationSet, Logger,
                                                                                                      evaluatorProjectionSettings,
                                                                                                      controlPointPairGridVM.ControlPointPair,
                                                                                                      new[] { scaleDeterminationParam.GridScaleDeterminationParam,
                                                                                                                                                   scaleDeterminationParam.ToScaleDeterminationParam(),
                                                                                                                                                   scaleDeterminationParam.HeightScaleDeterminationParam.ToScaleDeterminationParam(),
                                                                                                                                                   }.ToStrongTypedArray(),
                                                                                                      new RotationDeterminationParam().ToRotationDeterminationParam(),
                                                                                                      QualityForecastSettings.Instance);
                // The projection argument overrides the evaluator param's projection. Control
                // points are kept even when the evaluator does not need them.
                transformationSetEvaluatorParam.Projection = projection;
                transformationSetEvaluatorParam.RemoveNotNeededControlPoints = false;

                // Each row converts the shared param into its own evaluator param before
                // AddOrUpdate.
                this.transformationSetEvaluator.AddOrUpdate(controlPointPairGridVM.ToTransformationSetEvaluatorParam(transformationSetEvaluatorParam));
            }

            // Pre-increment gives the new id. If two changes come in quickly, the first run
            // captures 1 and the second 2. When the first continuation runs, it sees 1 != 2 and
            // skips applying results.
            var actualTransformationCalculationId = ++this.latestTransformationCalculationId;

            // The enable flags follow the selected projection's requirements before the evaluation
            // starts.
            this.SourcePointViewModel.DestinationPointViewModel.IsEllipsoidSelectionEnabled = this.TransformationWizardContext.TransformationSettings.SelectedProjection.RequiresEllipsoid;
            this.SourcePointViewModel.DestinationPointViewModel.IsGeoidModelSelectionEnabled = this.TransformationWizardContext.TransformationSettings.SelectedProjection.RequiresGeoidModel;
            this.SourcePointViewModel.DestinationPointViewModel.IsCscsModelSelectionEnabled = this.TransformationWizardContext.TransformationSettings.SelectedProjection.RequiresCscsModel;

            var logFileNameInformation = new LogFileNameInformation(Settings.GetLogFilePath(),
                                                                    LM.Type.Transformation.GetHashCode(),
                                                                    Host.RuntimeEnvironment.CustomizationName,
                                                                    this.TransformationWizardContext.DocumentContext?.DocumentFileNameWithoutExtension,
                                                                    Host.RuntimeEnvironment.CodeBase,
                                                                    Host.RuntimeEnvironment.ClientName,
                                                                    Host.RuntimeEnvironment.Name);
            // The flag passed is true only when the configured coordinate order is
            // NorthingEasting. A null Settings instance or coordinate system settings yields
            // false.
            var actualLogFileNameInformationFileName = logFileNameInformation.GetLogFileName(CoordinateOrder.NorthingEasting == Settings.Instance?.CoordinateSystemSettings?.CoordinateOrder);

            // Cleared before the work starts, so the flag cannot report the previous projection as
            // valid while this evaluation is running.
            this.TransformationWizardContext.IsValidatedProjectionValid = false;
 
            // The busy ticket, the callback lock and the Monitor lock are all taken here on the
            // calling thread and released together in the continuation's finally block.
            // Monitor.Exit must run on the thread that entered, which is why the continuation is
            // scheduled on the captured synchronization context.
            var busyTicket = BUSY.Instance.GetTicket(this.GetType(), Resources.Wizard_Transformation_Source_Status_CalculateDestinationPoint);
            this.logger = new Geomatics.Contracts.CoordinateSystems.ProcessingLogger();
            WorkspaceView.EnterCallbackLocked();
            Monitor.Enter(this.TransformationWizardContext);
            Task.Factory.StartNew(() =>
                                      {
                                          // During Evaluate only exceptions are logged. The logger
                                          // is stopped before anything is written to the database.
                                          this.logger.RestartLoggingExceptionsOnly();
                                          this.transformationSetEvaluator.Evaluate();
                                          this.logger.StopLogging();
                                          // For the three Ch1903 kinds the collected entries are
                                          // kept. For any other kind the logger is cleared, so the
                                          // database log gets an emptied logger.
                                          if (this.TransformationWizardContext.TransformationSettings.SelectedProjection.Kind != ProjectionKind.Ch1903RealPlusHeight &&
                                              this.TransformationWizardContext.TransformationSettings.SelectedProjection.Kind != ProjectionKind.Ch1903PlusRealPlusHeight &&
                                              this.TransformationWizardContext.TransformationSettings.SelectedProjection.Kind != ProjectionKind.Ch1903Real)
                                          {
                                              this.logger.Clear();
                                          }


                                          DataBaseLogger.Log(this.logger, TransformationLogMetadata.Instance, logFileNameInformation);
                                      }).ContinueWith((t) =>
                                                          {
                                                              var validateProjection = false;
                                                              ProcessingResult processingResult = null;
                                                              try
                                                              {
                                                              if (t.IsFaulted == false)
                                                              {
                                                                  // A newer projection change has already replaced
                                                                  // transformationSetEvaluator and logger, so a stale
                                                                  // run must not read them. When the ids differ,
                                                                  // nothing is applied and processingResult stays
                                                                  // null.
                                                                  var shouldUpdateResults = actualTransformationCalculationId == latestTransformationCalculationId;

                                                                  if (shouldUpdateResults == true)
                                                                  {

                                                                      // The result is built from the evaluator and logger
                                                                      // fields together with the log file name and the
                                                                      // Main transformation set built above.
                                                                      var result = TransformationProcessingResult.Create(
                                                                          this.transformationSetEvaluator,
                                                                          this.logger,
                                                                          actualLogFileNameInformationFileName,
                                                                          transformationSet);
                                                                      processingResult = result;

                                                                      if (result.HasCalculatedResult)
                                                                      {
                                                                          var calculatedResults = result.ResultData.ProcessingResultBase.ProcessingResultDataArray;
                                                                          // Results are matched to grid rows by position, so
                                                                          // the result count has to equal the control point
                                                                          // pair count. If the counts differ, the exception
                                                                          // faults this continuation, while the busy ticket
                                                                          // release and the Monitor/callback unlock in the
                                                                          // finally block further down still run.
                                                                          if (calculatedResults.Length == this.TransformationWizardContext.TransformationMethodViewModel.ControlPointPairGridViewModels.Count)
                                                                          {
                                                                              for (int i = 0; i < calculatedResults.Length; i++)
                                                                              {
                                                                                  this.TransformationWizardContext.TransformationMethodViewModel.ControlPointPairGridViewModels[i].ControlPointPair.SourcePoint.ApplyProcessingResultData(calculatedResults[i], this.TransformationWizardContext.TransformationMethodViewModel.ImageScaleFactor, logger);

                                                                              }
                                                                          }
                                                                          else
                                                                          {
                                                                              throw new ArgumentOutOfRangeException("calculatedResults", "must have same length as control point grid (result length needs to be equal to grid length)");
                                                                          }

                                                                          // After the rows are updated, the destination point
                                                                          // editor is given the result for the current pair.
                                                                          // This needs a current pair, at least one result, a
                                                                          // non-negative pair index and an existing
                                                                          // destination point value.
                                                                          if (this.TransformationWizardContext.CurrentControlPointPair.IsNotNull())
                                                                          {
                                                                              if (calculatedResults.Length != 0)
                                                                              {
                                                                                  var calculatedResultsIndex = this.TransformationWizardContext.TransformationMethodViewModel.IndexOfCurrentControlPointPair;

                                                                                  if (calculatedResultsIndex >= 0 && this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.Value.IsNotNull())
                                                                                  {
                                                                                      // The index is clamped to the last result. For
                                                                                      // example, index 5 with 3 results reads
                                                                                      // calculatedResults[2].
                                                                                      calculatedResultsIndex = System.Math.Min(calculatedResultsIndex, calculatedResults.Length - 1);

                                                                                      var calculatedDestinationPoint = calculatedResults[calculatedResultsIndex].Point;
                                                                                      if (calculatedDestinationPoint.Position.IsNotNull())
                                                                                      {
                                                                                          // Applied only when the calculated point has a
                                                                                          // position; otherwise the editor keeps its previous
                                                                                          // value.
                                                                                          this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.Value.SetValueAndRestoreUserDefinedCRS(calculatedDestinationPoint.Position);
                                                                                      }
                                                                                  }
                                                                              }
                                                                          }
                                                                      }

                                                                      // transformationSet was created with kind Main
                                                                      // above, so projection validation is requested
                                                                      // exactly when a result was calculated.
                                                                      if (transformationSet.TransformationSetKind == Dom.CoordinateSystems.TransformationSetKind.Main)
                                                                      {
                                                                          validateProjection = result.HasCalculatedResult;
                                                                      }

                                                                  }
                                                              }
                                                              
                                                              if (validateProjection == true)
                                                              {
                                                                  // ValidateProjectionAgainstMainTransformation runs
                                                                  // its own evaluation synchronously here, on the
                                                                  // continuation's scheduler.
                                                                  var valid = ValidateProjectionAgainstMainTransformation(projection, projectionKind);
                                                                  this.TransformationWizardContext.IsValidatedProjectionValid = valid;
                                                              }
                                                              else
                                                              {
                                                                  this.TransformationWizardContext.IsValidatedProjectionValid = false;
                                                              }

                                                              }
                                                              finally
                                                              {
                                                              // Runs even if applying results throws, such as on
                                                              // the length mismatch, so the busy indicator, the
                                                              // Monitor lock and the callback lock are always
                                                              // released.
                                                              busyTicket.Dispose();

                                                              Monitor.Exit(this.TransformationWizardContext);
                                                              WorkspaceView.ExitCallbackLocked();
                                                              }

                                                              // This copy to the destination point view model runs
                                                              // only when the try block completed without an
                                                              // exception.
                                                              this.TransformationWizardContext.SourcePointViewModel.DestinationPointViewModel.IsValidatedProjectionValid =this.TransformationWizardContext.IsValidatedProjectionValid;

                                                              // processingResult is null for faulted or stale runs
                                                              // and otherwise holds the created result.
                                                              return processingResult;
                                                          }, TaskScheduler.FromCurrentSynchronizationContext());
            // Returning false tells the property handler to continue with its remaining name
            // checks.
            return false;
        }

        /// <summary>
        /// Returns true at once for the Null-kind case without a projection and for the three
        /// Ch1903 kinds. Otherwise it evaluates every control point pair against a Validation-kind
        /// set and the current main set, and reports false on validation errors or the result of
        /// AreProjectionsEqual.
        /// </summary>
        private bool ValidateProjectionAgainstMainTransformation(
                                            Dom.CoordinateSystems.Projections.IProjection projection,
                                            ProjectionKind projectionKind)
        {
            //Validate projection:
            var hasProjection = projection.IsNotNull();
            var kNull = ProjectionKind.Null;
            // Both conditions must hold: the kind is Null and no projection object was given.
            if ((projectionKind == kNull) && (hasProjection == false))
                return true;


            if (this.TransformationWizardContext.TransformationSettings.SelectedProjection.Kind == ProjectionKind.Ch1903RealPlusHeight ||
                this.TransformationWizardContext.TransformationSettings.SelectedProjection.Kind == ProjectionKind.Ch1903PlusRealPlusHeight ||
                this.TransformationWizardContext.TransformationSettings.SelectedProjection.Kind == ProjectionKind.Ch1903Real)
            {
                return true;
            }
            
            // The set is built from the current settings selection and marked as Validation. The
            // per-row evaluator params below use the projection argument instead.
            var validateProjectionSettings = new TransformationSet
                                             {
                                                 Projection = TransformationWizardContext.TransformationSettings.SelectedProjection,
                                                 GeoidModel = TransformationWizardContext.TransformationSettings.SelectedGeoidModel,
                                                 CscsModel = TransformationWizardContext.TransformationSettings.SelectedCscsModel,
                                                 TransformationSetKind = TransformationSetKind.Validation,
                                             };
            // The main set comes from GetActualTransformationSet rather than from the clone used
            // in the asynchronous evaluation.
            var mainTransformationSet = this.GetActualTransformationSet();

            var validateTransformation = new TransformationSetEvaluator();
            var logValidate = new ProcessingLogger();
            // Each row's param is built the same way as in the asynchronous evaluation: Free scale
            // and height scale from the last row's destination point, an empty grid scale, a
            // default rotation, and RemoveNotNeededControlPoints switched off.
            foreach (var controlPointPairGridVM in this.TransformationWizardContext.TransformationMethodViewModel.ControlPointPairGridViewModels)
            {
                var scaleDeterminationParam = new ScaleDeterminationParam();
                scaleDeterminationParam.Kind = ScaleDeterminationKind.Free;

                scaleDeterminationParam.Point = TransformationMethodViewModel.ControlPointPairGridViewModels.Last().ControlPointPair.DestinationPoint.ToTechnicalPoint();//Unbedingt DestinationPoint des letzten übergeben!!!

                var heightScaleDeterminationParam2 = new ScaleDeterminationParam();
                heightScaleDeterminationParam2.Kind = ScaleDeterminationKind.Free;

                heightScaleDeterminationParam2.Point = TransformationMethodViewModel.ControlPointPairGridViewModels.Last().ControlPointPair.DestinationPoint.ToTechnicalPoint();//Unbedingt DestinationPoint des letzten übergeben!!!
                scaleDeterminationParam.HeightScaleDeterminationParam = heightScaleDeterminationParam2;
                var rotationDeterminationParam = new RotationDeterminationParam();
                rotationDeterminationParam.Kind = RotationDeterminationKind.Free;

                scaleDeterminationParam.GridScaleDeterminationParam = new ScaleDeterminationParam();
                var transformationSetEvaluatorParam = new TransformationSetEvaluatorParam(mainTransformationSet, Logger,
                                                                                          validateProjectionSettings,
                                                                                          controlPointPairGridVM.ControlPointPair,
                                                                                          new[] {     scaleDeterminationParam.GridScaleDeterminationParam,
                                                                                                      scaleDeterminationParam.ToScaleDeterminationParam(),
                                                                                                      scaleDeterminationParam.HeightScaleDeterminationParam.ToScaleDeterminationParam(),
                                                                                                    }.ToStrongTypedArray(),
                                                                                          new RotationDeterminationParam().ToRotationDeterminationParam(),
                                                                                          QualityForecastSettings.Instance);
                transformationSetEvaluatorParam.Projection = projection;
                transformationSetEvaluatorParam.RemoveNotNeededControlPoints = false;

                validateTransformation.AddOrUpdate(controlPointPairGridVM.ToTransformationSetEvaluatorParam(transformationSetEvaluatorParam));
            }

            // Evaluate runs on the calling thread, which here is the continuation, so its cost is
            // paid before the busy ticket is released.
            validateTransformation.Evaluate();
            logValidate.StopLogging();

            //Validate the projection against the transformation
            if(validateTransformation.HasValidationErrors())
            {
                return false;
            }
            
            // With no validation errors, the outcome depends only on whether the evaluator
            // considers the given projection and kind equal to its own; false is passed as the
            // third argument.
            return validateTransformation.AreProjectionsEqual(projectionKind, projection, false);
        }

        /// <summary>
        /// Three cases: a null context or an unvalidated projection gives the
        /// invalid-transformation tooltip. A valid projection gives the one-step/two-step tooltip.
        /// With one-point localization, a valid projection still gives the invalid tooltip when the
        /// robust parameter magnitude or the control pairs are insufficient.
        /// </summary>
        protected override void SetToolTip()
        {

            if (this.TransformationWizardContext != null && this.TransformationWizardContext.IsValidatedProjectionValid)
            {
                // Set first as the default for a validated projection. The one-point check below
                // may then overwrite it.
                this.ToolTip = Resources.ToolTip_InvalidOnePointLocalisationTransformation_OnestepAndTwoStep;

                if (this.TransformationWizardContext.UseOnePointLocalizationMethod)
                {
                    if (this.TransformationWizardContext.RobustParameterHasNecessaryMagnitude == false ||
                        this.TransformationWizardContext.HasSufficientControlPairs == false)
                    {
                        ToolTip = Resources.ToolTip_InvalidTransformation;
                    }
                }
            }
            else
            {
                ToolTip = Resources.ToolTip_InvalidTransformation;
            }
        }
    }
}
