/*
 * Drives the tool that creates comparison maps, turning the user's selection into a reference and
 * the reference into a feature for the map. The constructor takes the tool's selected reference,
 * forces it to Scan, and registers filters that map each kind of selected item to a
 * ComparisonMapReference. Update takes a model-changing lock and re-attaches change handlers to
 * the current Model. That lock is released on Esc, cancel, accept, or a model change for a model
 * the workspace does not contain. GetCreateOperation builds the editor operation, and
 * GetReferencedFeature resolves the reference through a chain of type checks.
 */
using Caliburn.Micro;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <summary>
    /// <see cref="CreateObjectViewModel"/> implementation for creating <see cref="ComparisonMap"/> instances.
    /// </summary>
    internal sealed partial class CreateComparisonMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>, IHandle<EscPressedEventArgs>
    {
        /// <summary>
        /// Gets the placement transformation of the referenced model.
        /// </summary>
        public Matrix4D Placement => _comparisonToolViewModel.TryGetComparisonToolbox()?.ModelPlacement ?? _modelPlacement;
        /// <summary>
        /// A Plane reference always yields Mesh. Otherwise the toolbox's selected option is used,
        /// and Condensed is the fallback when there is no toolbox or no option is selected.
        /// </summary>
        public ComparisonMapCalculationOptions CalculationOptions
        {
            get
            {
                if (_comparisonToolViewModel.GetSelectedReference().ReferenceKind == ComparisonMapReferenceKind.Plane)
                {
                    return ComparisonMapCalculationOptions.Mesh;
                }

                return _comparisonToolViewModel.TryGetComparisonToolbox()?.SelectedCalculationOption ?? ComparisonMapCalculationOptions.Condensed;
            }
        }

        /// <summary>
        /// Built once in the constructor over Model, so later rules apply to that same Model.
        /// </summary>
        public override IValidatable Validatable { get; }
        /// <summary>
        /// Yields every base rule first, then adds one rule of its own.
        /// </summary>
        public override IEnumerable<ValidationRuleContainer> ValidationRules
        {
            get
            {
                foreach (var rule in base.ValidationRules)
                {
                    yield return rule;
                }

                // Rejects MissingPoints as a calculation option, the same test
                // colorModeDisplayPredicate uses to hide it from the option list.
                yield return new ValidationRuleContainer(Model.CalculationOptions.GetType(), calculationOptions => ((ComparisonMapCalculationOptions)calculationOptions) != ComparisonMapCalculationOptions.MissingPoints);
            }
        }

        /// <summary>
        /// Gets the available reference types based on the reference and model.
        /// <para>
        /// Specialized in the ComparisonMapViewModel, Scan, Mesh and SliceMesh are only available when the reference model has Scan, Mesh or SliceMesh features.
        /// All other combinations of references and models are supported.
        /// </para>
        /// </summary>
        public BindableEnumValueCollection<ComparisonMapReferenceKind> ReferenceModelOptions => this.CreatePropertyBoundValues(t => t.ReferenceModelOptions);

        /// <summary/>
        public CreateComparisonMapViewModel(IComparisonToolViewModel toolViewModel, IWorkspaceDataProvider workspaceDataProvider, IFeatureCalculationService featureCalculationService, IUndoRedoManager undoRedoManager)
            : base(workspaceDataProvider, undoRedoManager, stylingService: null)
        {
            // Both fields are assigned before initializeReferenceOptions runs, because the filter
            // lambdas and later calls read them.
            this._comparisonToolViewModel = toolViewModel;
            this._featureCalculationService = featureCalculationService;

            // The reference object comes from the tool view model, so setting its kind to Scan
            // changes the tool's selected reference too.
            reference = toolViewModel.GetSelectedReference();
            reference.ReferenceKind = ComparisonMapReferenceKind.Scan;

            Validatable = new Validatable(Model);

            // Registers this instance for the ModelChangedEventArgs and EscPressedEventArgs
            // messages handled below.
            WorkspaceDataProvider.AddHandler(this);

            initializeReferenceOptions();
        }

        #region upper block

        /// <summary>
        /// Used as a display filter for calculation options, so MissingPoints is hidden as well as
        /// failing validation.
        /// </summary>
        private static bool colorModeDisplayPredicate(object p)
        {
            return (ComparisonMapCalculationOptions)p != ComparisonMapCalculationOptions.MissingPoints;
        }


        #endregion
        /// <summary>
        /// Gets the reference points, any selected non-library surface and meshes.
        /// </summary>
        private void initializeReferenceOptions()
        {
            // The All filter admits only references of kind Scan or ScanGroup.
            referenceModelFilter.All.Add(r => r.ReferenceKind == ComparisonMapReferenceKind.Scan || r.ReferenceKind == ComparisonMapReferenceKind.ScanGroup);

            // Each AddReferences call pairs a test on the selected item with a factory that builds
            // the matching ComparisonMapReference.
            referenceModelFilter.AddReferences(
                item => item.IsInstanceOf<Surface>(),
                item => new ComparisonMapReference { EntityKey = item.Entity.Id, ReferenceKind = ComparisonMapReferenceKind.Surface });
            
            // Mesh items pass only when the extra Surface test holds (non-null and a library
            // object), and they become Surface-kind references keyed by the surface id.
            referenceModelFilter.AddReferencesWithAdditionalFilter(
                item => item.IsInstanceOf<IUnconstrainedMesh>(),
                (Surface s) => s != null && s.IsLibraryObject(),
                s => new ComparisonMapReference { EntityKey = s.Id, ReferenceKind = ComparisonMapReferenceKind.Surface });

            referenceModelFilter.AddReferences(
                item => item.IsInstanceOf<TechnicalPoint>(),
                (TechnicalPoint tp) => new ComparisonMapReference { EntityKey = tp.Id(), ReferenceKind = ComparisonMapReferenceKind.TechnicalPoint });

            referenceModelFilter.AddReferences(
                item => item.IsInstanceOf<Scan>(),
                (Scan s) => new ComparisonMapReference { EntityKey = s.Id, ReferenceKind = ComparisonMapReferenceKind.Scan });

            // A frustum selection yields Scan references only for scans that have a non-empty
            // FeatureId and are currently visible in the display.
            referenceModelFilter.AddReferencesWithAdditionalFilter(
                item => item.IsInstanceOf<SelectedFrustum>(),
                (Scan s) => !string.IsNullOrEmpty(s.FeatureId),
                s => ProjectDisplayManager.ShapeManager.IsEntityVisible(s) == EntityVisibilityState.Visible,
                s => new ComparisonMapReference { EntityKey = s.Id, ReferenceKind = ComparisonMapReferenceKind.Scan });

            referenceModelFilter.AddReferences(
                item => item.IsInstanceOf<ScanGroup>(),
                (ScanGroup sg) => new ComparisonMapReference { EntityKey = sg.Id, ReferenceKind = ComparisonMapReferenceKind.ScanGroup });

            // Frustum selections also yield ScanGroup references, limited to groups that are
            // currently visible.
            referenceModelFilter.AddReferencesWithAdditionalFilter(
                item => item.IsInstanceOf<SelectedFrustum>(),
                (ScanGroup sg) => ProjectDisplayManager.ShapeManager.IsEntityVisible(sg) == EntityVisibilityState.Visible,
                sg => new ComparisonMapReference { EntityKey = sg.Id, ReferenceKind = ComparisonMapReferenceKind.ScanGroup });

            referenceModelFilter.AddReferencesWithAdditionalFilter(
                item => item.IsInstanceOf<IIfcObject>(),
                item => item.IsInstanceOf<IIfcObject>(),
                item => new ComparisonMapReference { EntityKey = item.Entity.Id, ReferenceKind = ComparisonMapReferenceKind.BIM });

            referenceModelFilter.AddReferences(
                item => item.IsInstanceOf<Area>(),
                (Area a) => new ComparisonMapReference { EntityKey = a.Id, ReferenceKind = ComparisonMapReferenceKind.Area });

            // Only lines with a shape whose curve is closed become Line references, so open or
            // shapeless lines are skipped.
            referenceModelFilter.AddReferencesWithAdditionalFilter(
                item => item.IsInstanceOf<Line>(),
                (Line l) => l.Shape != null && ((ICurve)l.Shape).IsClosed,
                l => new ComparisonMapReference { EntityKey = l.Id, ReferenceKind = ComparisonMapReferenceKind.Line });

            // Plane references have no entity key and carry the plane value itself, which
            // GetReferencedFeature reads through Reference.Plane.
            referenceModelFilter.AddReferences(
                item => item.IsInstanceOf<Plane3>(),
                item => new ComparisonMapReference { EntityKey = null, ReferenceKind = ComparisonMapReferenceKind.Plane, Plane = (Plane3?)item.Value });

            ReferenceModelOptions.AddFilter(p => ((ComparisonMapReferencePlaneKind)p) != default(ComparisonMapReferencePlaneKind), p => null);

            ReferenceModelOptions.AddFilter(k => k == ComparisonMapReferenceKind.TechnicalPoint);

            ReferenceModelOptions.AddFilter(k => k == ComparisonMapReferenceKind.TechnicalPoint || k == ComparisonMapReferenceKind.Scan);

            // References left at the default kind are dropped from the definition and
            // measurement-cloud lists.
            Definition.AddFilter(r => r.ReferenceKind != default(ComparisonMapReferenceKind));

            ModelForMeasurementCloud.AddFilter(r => r.ReferenceKind != default(ComparisonMapReferenceKind));

            Model.CalculationOptions.AddFilter(colorModeDisplayPredicate);
        }

        /// <summary>
        /// Handlers are removed before base.Update and added again after it, so a replaced Model
        /// gets its handlers and the old one loses them without double subscription.
        /// </summary>
        public override void Update()
        {
            // The previous lock is disposed before a new one is taken, so only one model-changing
            // lock is held at a time.
            this._modelChangeLock?.Dispose();
            this._modelChangeLock = this.LockModelChanging();
            if (Model != null)
            {
                Model.PropertyChanged -= onModelPropertyChanged;
                Model.CalculationOptions.PropertyChanged -= CalculationOptions_PropertyChanged;
                Model.Measurements.PropertyChanged -= measurements_propertyChanged;
            }

            base.Update();

            Model.PropertyChanged += onModelPropertyChanged;
            Model.CalculationOptions.PropertyChanged += CalculationOptions_PropertyChanged;
            Model.Measurements.PropertyChanged += measurements_propertyChanged;
        }
        /// <summary>
        /// Each calculation-option change re-evaluates command availability for that property.
        /// </summary>
        private void CalculationOptions_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            updateCanExecute(e.PropertyName);
        }
        protected override CreateOperation GetCreateOperation()
        {
            // Name replacements come from the reference's entity, key, value and model ids, for
            // the default name of the new object.
            var nameReplacements = UndoRedoHistory.GetDefaultObjectNameReplacements(WorkspaceDataProvider.Project, reference.Entity,
                reference.KeyAsString(), reference.Value.ToString(), reference.ModelReferenceId, reference.EntityKey);
            var sprout = Sprout.CurrentSprout;
            var op = new ComparisonMapEditorOperation(sprout, Model, Placement, _comparisonToolViewModel, _featureCalculationService);
            // Reads the CalculationOptions property above, so a Plane reference always sends Mesh.
            op.Options = ValueOf(t => t.CalculationOptions);
            op.NameReplacements = nameReplacements;
            op.Scope = ComparisonMapCalculationScope.ReferencedToCurrentModel;
            // True only when meshes are shown and no segmentation entity key is set; a missing
            // toolbox or settings object counts as no key.
            op.UseVisibleMesh = _comparisonToolViewModel.ShowMeshes && string.IsNullOrEmpty(_comparisonToolViewModel?.TryGetComparisonToolbox()?.OmplSettings?.Segmentation?.EntityKey);
            return op;
        }

        /// <summary>
        /// With nothing in focus the tool closes; a SlicingLibrary in focus keeps it open,
        /// otherwise the base decides.
        /// </summary>
        public override bool StayOpen(ObjectInFocusContext context)
        {
            if (context.ModelInFocus == null)
            {
                return false;
            }

            return context.ModelInFocus is SlicingLibrary || base.StayOpen(context);
        }

        /// <summary>
        /// Resolves the reference in order: technical point, new plane, scan group, comparison map,
        /// then feature entity or measurement cloud. A null result means no usable feature.
        /// </summary>
        protected override IFeature GetReferencedFeature()
        {
            if (Reference.ReferenceKind == ComparisonMapReferenceKind.TechnicalPoint)
            {
                LicenseFeature licenseFeature;
                var technicalPoint = ProjectDisplayManager.ActiveDataProvider.Project.ResolveEntityKeyAsFeature(Reference.EntityKey);
                // When masking the license validation result with Blocked gives anything other
                // than NoError, no feature is returned.
                if ((Validator.Default.Validate(Sprout.CurrentLicenseCatalog, technicalPoint, LicenseKeys.TechnicalPointSource, out licenseFeature) & ValidationResultCode.Blocked) != ValidationResultCode.NoError)
                {
                    return null;
                }

                var tpRefFeature = (TechnicalPointReferenceFeature)GetReferenceTechnicalPoint(technicalPoint);
                // Runs the background calculation on the thread pool and waits for its result
                // before translating it.
                var v = Task.Run(() => CalculateTechnicalPointReference(tpRefFeature)).Result;
                // The technical point is translated under the calculated feature id and marked as
                // modified and needing recalculation.
                return new DataProviderTranslator(Sprout.ApplicationConfiguration.EntityModelFactory).Translate(technicalPoint, v.FeatureId, MetadataModificationOptions.MetadataModified | MetadataModificationOptions.NeedsRecalculation);
            }

            // A new ReferencePlaneFeature is built only when the plane is not already among the
            // model's plane references; a known plane falls through to the generic lookup below.
            if (Reference.Plane is Plane3 p)
            {
                if (!ComparisonMapReferenceModelOption.GetModelReference(ComparisonMapReferenceKind.Plane, t => t.ReferenceModelOptions, (IComparisonToolbox)WorkspaceDataProvider).Contains(p))
                {
                    return new DataProviderTranslator(Sprout.ApplicationConfiguration.EntityModelFactory).Translate(new ReferencePlaneFeature
                        {
                            Plane = p.Normalized() as Plane3?,
                            ReferencePlaneKind = Reference.ReferencePlaneKind
                        }, string.Empty, MetadataModificationOptions.MetadataModified | MetadataModificationOptions.NeedsRecalculation);
                }
            }

            // A reference that resolves to nothing yields no feature.
            var featureReference = Reference.GetFeatureReference();
            if (featureReference == null)
            {
                return null;
            }

            if (featureReference is ScanGroup sg)
            {
                return new ReferenceScanGroupFeature { ModelReference = sg.GetDisplayTitle(), ModelReferenceId = featureReference.Id };
            }

            // A comparison map used as reference goes through a fresh ComparisonMapViewModel to
            // produce a feature, which then gets the map's key and default title.
            if (featureReference is ComparisonMap cm)
            {
                var msvm = new ComparisonMapViewModel(Sprout);
                msvm.LoadFeature(cm);
                var model = msvm.FromEntityModel(cm).ToFeature();
                model.ModelReferenceId = featureReference.EntityKey;
                model.ModelReference = cm.GetDefaultTitle();
                return model;
            }

            // Either cast may succeed; the one that does supplies the feature and the reference
            // id.
            var featureEntity = featureReference as FeatureEntity;
            var cloud = featureReference as ScanMeasurementCloud;
            if (featureEntity != null || cloud != null)
            {
                IFeature feature = featureEntity?.ToFeature() ?? cloud?.ToFeature();
                Reference.ModelReference = featureReference.GetDefaultTitle();
                // The reference id is the entity's FeatureId as text, or the cloud's Id when the
                // reference is a cloud.
                Reference.ModelReferenceId = featureEntity?.FeatureId.ToString() ?? cloud?.Id;

                // BIM data is attached only when the additional model info matches this entity's
                // feature id.
                if (Reference.ReferenceKind == ComparisonMapReferenceKind.BIM && Reference.AdditionalModelReferenceInfo == featureEntity?.FeatureId.ToString())
                {
                    if (feature is IBimFeature bimFeature)
                    {
                        bimFeature.BimGuid = Reference.EntityKey;
                        // The transaction scope comes from the most recent undo operation.
                        // With no operations, the existing scope is kept.
                        bimFeature.TransactionScope = UndoRedoManager.Operations.LastOrDefault()?.TransactionScope.Id ?? bimFeature.TransactionScope;
                    }
                }

                // Area and Line references record their entity key and take the transaction scope
                // from the last undo operation, keeping the current scope when there is none.
                if (Reference.ReferenceKind == ComparisonMapReferenceKind.Area)
                {
                    if (feature is AreaFeature areaFeature)
                    {
                        areaFeature.AreaId = Reference.EntityKey;
                        areaFeature.TransactionScope = UndoRedoManager.Operations.LastOrDefault()?.TransactionScope.Id ?? areaFeature.TransactionScope;
                    }
                }

                if (Reference.ReferenceKind == ComparisonMapReferenceKind.Line)
                {
                    if (feature is LineFeature lineFeature)
                    {
                        lineFeature.LineId = Reference.EntityKey;
                        lineFeature.TransactionScope = UndoRedoManager.Operations.LastOrDefault()?.TransactionScope.Id ?? lineFeature.TransactionScope;
                    }
                }

                // The returned feature takes its style from the referenced object when that object
                // is a MetadataProvider.
                return feature.SetStyleFrom(featureReference as MetadataProvider);
            }

            // Any other referenced type yields no feature.
            return null;
        }

        #region Measurement

        /// <summary>
        /// Measurement is allowed when either the snapping lock or the selection-set lock flag is
        /// set.
        /// </summary>
        protected override bool IsMeasurementAllowed(Locks locks)
        {
            return (locks & (Locks.SnappingLock | Locks.SelectionSetLock)) != 0;
        }

        protected override void StopMeasurement(Measurement measurement)
        {

        }

        protected override Measurement GetNewMeasurement()
        {
            // The new measurement uses the top-level Reference property set and gains the
            // ReferenceFeature flag on top of the kinds it already has.
            var measurement = MeasurementHelper.GetMeasurement();
            measurement.DefaultPropertySet = ProjectDisplayManager.ActiveDataProvider.GetOrCreateEnumPropertySets().GetTopLevel(EnumPropertySetV1Type.Reference);
            measurement.Kind |= MeasurementTypes.ReferenceFeature;
            return measurement;
        }

        #endregion
        #region MeasurementCloud
        /// <summary>
        /// Pushes the calculation to the background processor and returns null when its result is
        /// not a ComparisonMapReferenceFeature.
        /// </summary>
        public async Task<ComparisonMapReferenceFeature> CalculateTechnicalPointReference(TechnicalPointReferenceFeature feature)
        {
            var operation = new CalculateTechnicalPointReferenceOperation(Sprout, WorkspaceDataProvider.Project, feature);
            var result = await Sprout.BackgroundProcessor.Push(operation);

            return result as ComparisonMapReferenceFeature;
        }

        public TechnicalPointReferenceFeature GetReferenceTechnicalPoint(TechnicalPoint tp)
        {
            // The request names the point's entity model and the current project, and always uses
            // Condensed.
            return new TechnicalPointReferenceFeature
            {
                ReferenceObjectId = tp.GetEntityModel().Id,
                ReferenceModelId = WorkspaceDataProvider.Project.Id,
                Options = ComparisonMapCalculationOptions.Condensed,
            };
        }

        #endregion

        private void onModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every property change re-evaluates command availability. Unit and best-fit-source
            // changes are also re-announced to the view.
            updateCanExecute(e.PropertyName);

            if (e.PropertyName == nameof(Model.UnitOfLength)
                || e.PropertyName == nameof(Model.IndicateBestFitSource))
            {
                UpdateNotifyOfPropertyChange(e.PropertyName);
            }
        }

        /// <summary>
        /// Collects the item-to-reference rules registered in initializeReferenceOptions.
        /// </summary>
        private readonly ComparisonFilter referenceModelFilter = new ComparisonFilter();
        private readonly IComparisonToolViewModel _comparisonToolViewModel;
        private readonly IFeatureCalculationService _featureCalculationService;
        /// <summary>
        /// Set by Update and disposed on Esc, cancel, accept, or a change to a model the workspace
        /// lacks.
        /// </summary>
        private IDisposable _modelChangeLock;
        private readonly Matrix4D _modelPlacement;

        /// <summary>
        /// A change to a model still in the workspace refreshes the reference options; any other
        /// model change releases the lock.
        /// </summary>
        public void Handle(ModelChangedEventArgs message)
        {
            if (this.WorkspaceDataProvider.ContainsModelWithId(message.Model.Id))
            {
                UpdateNotifyOfPropertyChange(nameof(ReferenceModelOptions));
            }
            else
            {
                _modelChangeLock?.Dispose();
            }
        }

        public void Handle(EscPressedEventArgs message)
        {
            _modelChangeLock?.Dispose();
        }

        /// <summary>
        /// Cancelling only releases the lock and does not call the base implementation.
        /// </summary>
        public override void DoCancel(object source) => _modelChangeLock?.Dispose();

        /// <summary>
        /// The lock is released before the base accept runs, so the accept is not blocked by this
        /// view model's own lock.
        /// </summary>
        public override void ExecuteAccept(object source)
        {
            _modelChangeLock?.Dispose();
            base.ExecuteAccept(source);
        }
        
        /// <summary>
        /// Measurement changes re-evaluate command availability the same way model and option
        /// changes do.
        /// </summary>
        private void measurements_propertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            updateCanExecute(e.PropertyName);
        }
    }
}
