/*
 * A view model drives a tool that builds a new cut/fill map from a reference surface and a target
 * surface. Initialize takes the document context and creates the two surface-picker flyouts, and
 * after the Initialize call the map's view model lives in SelectedCutFillMapViewModel. Most
 * properties here forward to that view model, and validation rules check them. The shared accept
 * and cancel commands update whichever flyout is active. Create checks a license and the
 * validation state, commits the edits and queues an asynchronous operation on the document's
 * history. Model-change messages clear surfaces that were removed and rebuild the layer binding
 * when its layer settings change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Tools;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using System.ComponentModel;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Components.Flyouts;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    internal sealed partial class CreateCutFillMapViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        private readonly string defaultCutFillMapName;
        /// <summary>
        /// Remembers which picker flyout was opened last, so the shared accept and cancel commands
        /// know whether to update the reference slot or the target slot; it is reset to null after
        /// either command runs.
        /// </summary>
        private Alrinor.Sprout.Windows.Components.Flyouts.ViewModels.SelectSurfaceFlyoutViewModel? activeSelectSurfaceFlyout;
        private IDocumentContext? documentContext;
        private bool isSelectReferenceSurfaceFlyoutOpen;
        private bool isSelectTargetSurfaceFlyoutOpen;
        private ILayerFactory? layerFactory;
        private ProjectPerspective? projectPerspective;
        /// <summary>
        /// The map under edit; the setters of the tolerance, contour-length, name and surface
        /// properties silently do nothing while this is null.
        /// </summary>
        private CutFillMapViewModel? selectedCutFillMapViewModel;
        private SelectSurfaceFlyoutViewModel? selectReferenceSurfaceFlyoutViewModel;
        private ISurface? selectedReferenceSurface;
        private SelectSurfaceFlyoutViewModel? selectTargetSurfaceFlyoutViewModel;
        private ISurface? selectedTargetSurface;

        private readonly DelegateCommand acceptSelectSurfaceFlyoutCommand;
        private EnumViewModel? calculationOptionsViewModel;
        private readonly DelegateCommand cancelSelectSurfaceFlyoutCommand;

        private EnumViewModel? colorModeViewModel;
        /// <summary>
        /// Only Create assigns this in the code here, combining this tool's validation state with
        /// that of the map's boxing context.
        /// </summary>
        private bool hasErrors;

        internal CreateCutFillMapViewModel(CreateObjectConductorViewModel conductor, string commandKey)
            : base(conductor, commandKey)
        {
            defaultCutFillMapName = Properties.Resources.PropertyGrid_New_CutFillMap;
            DisplayName = Properties.Resources.PropertyGrid_Create_New_CutFillMap;
            DisplayImageKey = "\uf077";
            // Both flyouts share these two commands; the handlers tell them apart through
            // activeSelectSurfaceFlyout.
            acceptSelectSurfaceFlyoutCommand = new DelegateCommand(OnAcceptSelectSurfaceFlyout);
            cancelSelectSurfaceFlyoutCommand = new DelegateCommand(OnCancelSelectSurfaceFlyout);
        }

        public DelegateCommand AcceptSelectSurfaceFlyoutCommand => acceptSelectSurfaceFlyoutCommand;

        public EnumViewModel? CalculationOptionsViewModel
        {
            get => calculationOptionsViewModel;
            private set => calculationOptionsViewModel = value;
        }

        public DelegateCommand CancelSelectSurfaceFlyoutCommand => cancelSelectSurfaceFlyoutCommand;

        public EnumViewModel? ColorModeViewModel
        {
            get => colorModeViewModel;
            private set => colorModeViewModel = value;
        }

        public override bool HasErrors
        {
            get => hasErrors;
            protected set => hasErrors = value;
        }

        public bool IsSelectReferenceSurfaceFlyoutOpen
        {
            get => isSelectReferenceSurfaceFlyoutOpen;
            set
            {
                // Returning early on an unchanged value avoids raising a property change the view
                // does not need.
                if (Equals(isSelectReferenceSurfaceFlyoutOpen, value))
                    return;

                isSelectReferenceSurfaceFlyoutOpen = value;
                NotifyOfPropertyChange(nameof(IsSelectReferenceSurfaceFlyoutOpen));
            }
        }

        public bool IsSelectTargetSurfaceFlyoutOpen
        {
            get => isSelectTargetSurfaceFlyoutOpen;
            set
            {
                if (Equals(isSelectTargetSurfaceFlyoutOpen, value))
                    return;

                isSelectTargetSurfaceFlyoutOpen = value;
                NotifyOfPropertyChange(nameof(IsSelectTargetSurfaceFlyoutOpen));
            }
        }

        public double MaxCutTolerance
        {
            // NaN stands for "no value" when no map is selected, and the validators read it as an
            // empty field.
            get => SelectedCutFillMapViewModel?.MaxCutTolerance ?? double.NaN;
            set
            {
                if (SelectedCutFillMapViewModel == null)
                    return;

                // A tolerance-based comparison rather than ==, so tiny floating-point differences
                // coming back from binding do not count as edits.
                if (MathPrecision.AlmostEqual(SelectedCutFillMapViewModel.MaxCutTolerance, value))
                    return;

                SelectedCutFillMapViewModel.MaxCutTolerance = value;

                NotifyOfPropertyChange(nameof(MaxCutTolerance));
            }
        }

        public double MaxFillTolerance
        {
            get
            {
                if (SelectedCutFillMapViewModel is CutFillMapViewModel cutFillMapViewModel)
                    return cutFillMapViewModel.MaxFillTolerance;

                return double.NaN;
            }
            set
            {
                if (SelectedCutFillMapViewModel == null)
                    return;

                if (MathPrecision.AlmostEqual(SelectedCutFillMapViewModel.MaxFillTolerance, value))
                    return;

                SelectedCutFillMapViewModel.MaxFillTolerance = value;

                NotifyOfPropertyChange(nameof(MaxFillTolerance));
            }
        }

        public double MinContourLength
        {
            get => SelectedCutFillMapViewModel?.MinContourLength ?? double.NaN;
            set
            {
                if (SelectedCutFillMapViewModel == null)
                    return;

                if (MathPrecision.AlmostEqual(SelectedCutFillMapViewModel.MinContourLength, value))
                    return;

                // One input sets two values: entering 0.5 makes both MinContourLength and
                // ContourDecimationTolerance 0.5 on the map view model.
                SelectedCutFillMapViewModel.MinContourLength = value;
                SelectedCutFillMapViewModel.ContourDecimationTolerance = value;

                NotifyOfPropertyChange(nameof(MinContourLength));
            }
        }

        public CutFillMapViewModel? SelectedCutFillMapViewModel
        {
            get => selectedCutFillMapViewModel;
            set
            {
                if (selectedCutFillMapViewModel == value)
                    return;

                // The LayerChanged handler is detached from the outgoing map before the swap, so
                // an old layer view model cannot keep saving layer settings for a map that is no
                // longer edited.
                if (selectedCutFillMapViewModel != null)
                    UnInitializeLayer(selectedCutFillMapViewModel);

                selectedCutFillMapViewModel = value;

                if (selectedCutFillMapViewModel != null)
                    InitializeLayer(selectedCutFillMapViewModel);

                // Refresh raises a change for every property, because nearly all properties of
                // this view model read through the selected map.
                Refresh();
            }
        }

        public string SelectedCutFillMapViewModelName
        {
            get
            {
                if (SelectedCutFillMapViewModel == null)
                    return string.Empty;

                return SelectedCutFillMapViewModel.FeatureId;
            }
            set
            {
                if (SelectedCutFillMapViewModel == null)
                    return;

                SelectedCutFillMapViewModel.FeatureId = value;
                NotifyOfPropertyChange(nameof(SelectedCutFillMapViewModelName));
            }
        }

        public ISurface? SelectedReferenceSurface
        {
            get => selectedReferenceSurface;
            set
            {
                // A surface can only be stored while a map exists, because the map's
                // ReferenceSurface id is written at the same time.
                if (selectedCutFillMapViewModel == null)
                    return;

                selectedReferenceSurface = value;

                // The map keeps only the surface id; clearing the selection writes null.
                selectedCutFillMapViewModel.ReferenceSurface = selectedReferenceSurface?.IdNoThrow();

                NotifyOfPropertyChange(nameof(SelectedReferenceSurface));
                // The feature-id property is raised as well, because the validation rule for this
                // slot is registered under that name.
                NotifyOfPropertyChange(nameof(SelectedReferenceSurfaceFeatureId));
            }
        }

        public string? SelectedReferenceSurfaceFeatureId
        {
            get
            {
                // A surface that is not also an IFeature has no feature id here, and the
                // validators then treat the slot as empty.
                if (SelectedReferenceSurface is IFeature feature)
                    return feature.FeatureId;
                return null;
            }
        }

        public ISurface? SelectedTargetSurface
        {
            get => selectedTargetSurface;
            set
            {
                if (selectedCutFillMapViewModel == null)
                    return;
                selectedTargetSurface = value;
                selectedCutFillMapViewModel.TargetSurface = selectedTargetSurface?.IdNoThrow();

                NotifyOfPropertyChange(nameof(SelectedTargetSurface));
                NotifyOfPropertyChange(nameof(SelectedTargetSurfaceFeatureId));
            }
        }

        public string? SelectedTargetSurfaceFeatureId
        {
            get
            {
                if (SelectedTargetSurface is IFeature feature)
                    return feature.FeatureId;
                return null;
            }
        }

        public SelectSurfaceFlyoutViewModel? SelectReferenceSurfaceFlyoutViewModel
        {
            get => selectReferenceSurfaceFlyoutViewModel;
            private set
            {
                if (selectReferenceSurfaceFlyoutViewModel == value)
                    return;

                selectReferenceSurfaceFlyoutViewModel = value;
                NotifyOfPropertyChange(nameof(SelectReferenceSurfaceFlyoutViewModel));
            }
        }

        public SelectSurfaceFlyoutViewModel? SelectTargetSurfaceFlyoutViewModel
        {
            get => selectTargetSurfaceFlyoutViewModel;
            private set
            {
                if (selectTargetSurfaceFlyoutViewModel == value)
                    return;

                selectTargetSurfaceFlyoutViewModel = value;
                NotifyOfPropertyChange(nameof(SelectTargetSurfaceFlyoutViewModel));
            }
        }

        public override bool CanPickItem(IIntersectionResult item)
        {
            // Scan-point hits are always pickable; any other hit counts only if what it intersects
            // is an IPoint2, and a null item yields false.
            if (item is IScanPointIntersectionResult)
                return true;
            else
                return item?.Intersectable is IPoint2;
        }

        public override void Create()
        {
            // Without a checked-out license for the surface-volumes feature, Create does nothing
            // at all, not even the base step.
            if (!Alrinor.Sprout.Licensing.LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
                return;

            // The busy ticket is disposed when the method returns, on every path including the
            // early returns below.
            using var ticket = BusyManager.Instance.GetTicket(GetType(), Properties.Resources.PropertyViewer_SaveProperty);

            base.Create();

            if (selectedCutFillMapViewModel == null)
                return;

            // Both this tool's rules and the rules of the map's own boxing context must pass; one
            // error on either side stops the create.
            HasErrors = ValidationContext.HasAnyErrors
                || selectedCutFillMapViewModel.BoxingContext.ValidationContext.HasAnyErrors;

            if (HasErrors)
                return;

            // Commit is called before BoxedObject is cast to CutFillMap, so the operation is built
            // from the committed edits.
            selectedCutFillMapViewModel.Commit();

            documentContext?.Catalog.History
                .Do(new CreateCutFillMapOperation((CutFillMap)selectedCutFillMapViewModel.BoxedObject),
                    OnOperationExecuted,
                    Alrinor.Sprout.Operations.Contracts.OperationNotificationOptions.Asynchronous);

            // The tool is torn down right after the operation is queued, without waiting for
            // OnOperationExecuted, which the history invokes later.
            UnInitialize();
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (var item in base.GetValidationRules())
                yield return item;

            // The tolerance and contour rules below are registered under nameof of the map view
            // model's members, which produce the plain names MaxCutTolerance, MaxFillTolerance and
            // MinContourLength; these match this class's forwarding properties, so notifications
            // raised here trigger the rules.
            yield return ValidationRuleContainer.Simple(this, () => SelectedCutFillMapViewModelName, () => ValidateName());
            yield return ValidationRuleContainer.Simple(this, nameof(SelectedReferenceSurfaceFeatureId), () => ValidateReferenceStation());
            yield return ValidationRuleContainer.Simple(this, nameof(SelectedTargetSurfaceFeatureId), () => ValidateTargetStation());
            yield return ValidationRuleContainer.Simple(this, nameof(SelectedCutFillMapViewModel.MaxCutTolerance), () => ValidateMaxCutTolerance());
            yield return ValidationRuleContainer.Simple(this, nameof(SelectedCutFillMapViewModel.MaxFillTolerance), () => ValidateMaxFillTolerance());
            yield return ValidationRuleContainer.Simple(this, nameof(SelectedCutFillMapViewModel.MinContourLength), () => ValidateMinContourLength());
        }

        public override void Initialize(object o)
        {
            // Any other argument is ignored and leaves the tool as it was.
            if (o is CreateCutFillMapParameters parameters)
            {
                documentContext = parameters.DocumentContext;
                projectPerspective = documentContext?.Perspective as ProjectPerspective;

                // The layer factory is only available from a ProjectPerspective; in other
                // perspectives it stays null and InitializeLayer never assigns a layer.
                if (projectPerspective != null)
                    layerFactory = projectPerspective.LayerFactory;

                // The flyout view models are created only once and then reused whenever the tool
                // is initialized again.
                if (SelectReferenceSurfaceFlyoutViewModel == null)
                    SelectReferenceSurfaceFlyoutViewModel = new SelectSurfaceFlyoutViewModel();

                if (SelectTargetSurfaceFlyoutViewModel == null)
                    SelectTargetSurfaceFlyoutViewModel = new SelectSurfaceFlyoutViewModel();

                CreateAndSelectCutFillMap(parameters);
            }
        }

        public void OpenSelectReferenceSurfaceFlyout()
        {
            // The open flag takes the result of ActivateFlyout, so it stays false if activation
            // fails.
            IsSelectReferenceSurfaceFlyoutOpen = ActivateFlyout(SelectReferenceSurfaceFlyoutViewModel);
            activeSelectSurfaceFlyout = SelectReferenceSurfaceFlyoutViewModel;
        }

        public void OpenSelectTargetSurfaceFlyout()
        {
            IsSelectTargetSurfaceFlyoutOpen = ActivateFlyout(SelectTargetSurfaceFlyoutViewModel);
            activeSelectSurfaceFlyout = SelectTargetSurfaceFlyoutViewModel;
        }

        /// <summary>
        /// Items that pass CanPickItem have no effect in this tool.
        /// </summary>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
        }

        public override void Reset() { }

        public override void UnInitialize()
        {
            base.UnInitialize();

            // The property-change handler is detached before the selection is cleared, and
            // clearing the selection through the setter also unhooks the layer handler.
            if (SelectedCutFillMapViewModel != null)
                SelectedCutFillMapViewModel.PropertyChanged -= OnPropertyChanged;

            SelectedCutFillMapViewModel = null;
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Messages that arrive after the project perspective is disposed, or while no map is
            // selected, are ignored.
            if (projectPerspective is null || projectPerspective.IsDisposed)
                return;

            if (SelectedCutFillMapViewModel == null)
                return;

            if (message.AnyChangesOfType<Surface>())
            {
                // A surface removed from the model is cleared from whichever slot holds it; when
                // it fills both slots, both are cleared, and each clear also empties the matching
                // id on the map.
                foreach (var surface in message.RemovedEntities.OfType<Surface>())
                {
                    if (surface.IsIdentical(SelectedReferenceSurface))
                        SelectedReferenceSurface = null;

                    if (surface.IsIdentical(SelectedTargetSurface))
                        SelectedTargetSurface = null;
                }
            }

            if (message.ModifiedSettings == null)
                return;

            // From here on, only changes to layer settings matter, and only while the map shows a
            // LayerPropertyViewModel.
            if (!message.ModifiedSettings.TryGetValue(nameof(Layer), out var modifiedSettings))
                return;

            if (SelectedCutFillMapViewModel.SelectedLayer is not LayerViewModelProvider.LayerPropertyViewModel layer)
                return;

            foreach (var change in modifiedSettings)
            {
                // A change may carry just an old or just a new instance, for example on delete or
                // add, so the old one is tried first and the new one is the fallback.
                var changedLayer = (change.OldInstance as IPredefinedLayer) ?? (change.NewInstance as IPredefinedLayer);

                if (changedLayer == null)
                    continue;

                if (layer.Layer.IsIdentical(changedLayer.Id))
                {
                    // The layer view model is rebuilt by unhooking the current one and asking the
                    // factory again for the default layer, so the panel shows the changed
                    // settings.
                    UnInitializeLayer(SelectedCutFillMapViewModel);
                    InitializeLayer(SelectedCutFillMapViewModel);
                }
            }
        }

        protected override bool CanRunCommand(object o)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
                return false;

            if (o is not CreateCutFillMapParameters parameters)
                return false;

            // The command is refused when the document context or its perspective is null (the ??
            // true) or when the perspective has been disposed.
            return !(parameters.DocumentContext?.Perspective?.IsDisposed ?? true);
        }

        private string CreateNewCutFillMapName(string defaultName)
        {
            if (documentContext == null)
                return defaultName;

            // The most recently modified map's name serves as the seed for numbering, and the set
            // of existing names compares case-insensitively, in line with ValidateName.
            var lastModifiedNamedObject = documentContext.QueryCache.CutFillMaps.OrderByDescending(p => p.LastModifiedNoThrow()).FirstOrDefault();
            var names = new HashSet<string>(documentContext.QueryCache.CutFillMaps.Select(p => p.FeatureId), StringComparer.OrdinalIgnoreCase);

            return NumberedNameBuilder.GetNextName(lastModifiedNamedObject?.FeatureId, names, defaultName);
        }

        private void InitializeLayer(IFeatureViewModel featureViewModel)
        {
            // The layer comes from the factory's default for this feature and is wrapped in a
            // fresh LayerPropertyViewModel; its LayerChanged event is hooked so that visibility
            // and lock edits are saved back.
            if (featureViewModel == null)
                return;
            
            var layer = layerFactory?.GetDefaultLayer(featureViewModel);

            if (layer == null)
                return;

            var viewModel = new LayerViewModelProvider.LayerPropertyViewModel(layer);

            featureViewModel.SelectedLayer = viewModel;
            viewModel.LayerChanged += LayerSettingsChanged;
        }

        private void LayerSettingsChanged(object? sender, EventArgs e)
        {
            if (sender is not LayerViewModelProvider.LayerPropertyViewModel viewModel)
                return;

            // The save is skipped when the view model's visibility and lock flags already match
            // the layer's.
            if (viewModel.Layer.IsVisible == viewModel.IsVisible && viewModel.Layer.IsLocked == viewModel.IsLocked)
                return;

            // A read-only layer is copied before the two flags are set on it, and the result goes
            // to the perspective's layer provider as the only updated layer.
            var updatedLayer = viewModel.Layer.CloneIfReadOnly();

            updatedLayer.IsVisible = viewModel.IsVisible;
            updatedLayer.IsLocked = viewModel.IsLocked;

            projectPerspective?.LayerProvider.SaveChanges(null, new List<ILayer>() { updatedLayer }, null);
        }

        private void OnAcceptSelectSurfaceFlyout(object obj)
        {
            if (activeSelectSurfaceFlyout == null)
                return;

            // The flyout confirms its own state through OnOk before its SelectedSurface is read.
            activeSelectSurfaceFlyout.OnOk();

            if (activeSelectSurfaceFlyout == selectReferenceSurfaceFlyoutViewModel)
            {
                if (activeSelectSurfaceFlyout.SelectedSurface is ISurface surface)
                    SelectedReferenceSurface = surface;
                else
                    SelectedReferenceSurface = SelectedReferenceSurface;

                IsSelectReferenceSurfaceFlyoutOpen = DeactivateFlyout(SelectReferenceSurfaceFlyoutViewModel);
            }
            else if (activeSelectSurfaceFlyout == selectTargetSurfaceFlyoutViewModel)
            {
                if (activeSelectSurfaceFlyout.SelectedSurface is ISurface surface)
                    SelectedTargetSurface = surface;
                else
                    SelectedTargetSurface = SelectedTargetSurface;

                IsSelectTargetSurfaceFlyoutOpen = DeactivateFlyout(SelectTargetSurfaceFlyoutViewModel);
            }

            activeSelectSurfaceFlyout = null;
        }

        private void OnCancelSelectSurfaceFlyout(object obj)
        {
            if (activeSelectSurfaceFlyout == null)
                return;

            // Cancel only closes the flyout; the surface already chosen for the slot is kept.
            activeSelectSurfaceFlyout.OnCancel();

            if (activeSelectSurfaceFlyout == selectReferenceSurfaceFlyoutViewModel)
            {
                IsSelectReferenceSurfaceFlyoutOpen = DeactivateFlyout(SelectReferenceSurfaceFlyoutViewModel);
            }
            else if (activeSelectSurfaceFlyout == selectTargetSurfaceFlyoutViewModel)
            {
                IsSelectTargetSurfaceFlyoutOpen = DeactivateFlyout(SelectTargetSurfaceFlyoutViewModel);
            }

            activeSelectSurfaceFlyout = null;
        }
        private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (SelectedCutFillMapViewModel == null)
                return;

            if (string.Equals(e.PropertyName, nameof(ICutFillMap.CalculationOptions)))
            {
                // A change of calculation options can change what the reference surface means, so
                // the view is told to read it again.
                SelectedCutFillMapViewModel.NotifyOfPropertyChange(nameof(SelectedCutFillMapViewModel.ReferenceSurface));

                // The colour-mode list is rebuilt with a filter that depends on the new
                // calculation options, and then a default is chosen: Tolerance when tolerance
                // values can be shown, otherwise ElevationDifference.
                ColorModeViewModel = new EnumViewModel(typeof(ColorMode), SelectedCutFillMapViewModel.ColorMode, o => CutFillMapViewModel.ColorModeDisplayPredicate(o, SelectedCutFillMapViewModel.CalculationOptions));

                NotifyOfPropertyChange(nameof(ColorModeViewModel));

                SelectedCutFillMapViewModel.ColorMode = SelectedCutFillMapViewModel.CanShowToleranceValues ? ColorMode.Tolerance : ColorMode.ElevationDifference;
            }
            else if (string.Equals(e.PropertyName, nameof(ICutFillMap.DirectionKind)))
                SelectedCutFillMapViewModel.NotifyOfPropertyChange(nameof(SelectedCutFillMapViewModel.TargetSurface));
        }
        private void UnInitializeLayer(IFeatureViewModel? featureViewModel)
        {
            if (featureViewModel is null)
                return;

            var selectedLayer = featureViewModel.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel;

            if (selectedLayer != null)
                selectedLayer.LayerChanged -= LayerSettingsChanged;
        }

        private string ValidateMaxCutTolerance()
        {
            if (SelectedCutFillMapViewModel == null)
                return string.Empty;

            // When tolerance values are not shown, the field is not validated, so hidden inputs
            // cannot block Create.
            if (!SelectedCutFillMapViewModel.CanShowToleranceValues)
                return string.Empty;

            if (double.IsNaN(MaxCutTolerance))
                return Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;

            // A cut tolerance that almost equals the fill tolerance counts as an invalid range;
            // for example, 0.1 and 0.1 are rejected, and the same check runs from the fill side.
            if (MathPrecision.AlmostEqual(MaxCutTolerance, MaxFillTolerance))
                return Properties.Resources.ToolTip_InvalidRange;

            return string.Empty;
        }

        private string ValidateMaxFillTolerance()
        {
            if (SelectedCutFillMapViewModel == null)
                return string.Empty;

            if (!SelectedCutFillMapViewModel.CanShowToleranceValues)
                return string.Empty;

            if (double.IsNaN(MaxFillTolerance))
                return Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;

            if (MathPrecision.AlmostEqual(MaxFillTolerance, MaxCutTolerance))
                return Properties.Resources.ToolTip_InvalidRange;

            return string.Empty;
        }

        private string ValidateMinContourLength()
        {
            if(SelectedCutFillMapViewModel == null)
                return string.Empty;

            if (!SelectedCutFillMapViewModel.CanShowToleranceValues)
                return string.Empty;

            if (double.IsNaN(MinContourLength))
                return Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;

            // Zero is accepted; only negative lengths are rejected.
            if (MinContourLength < 0)
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Positive;

            return string.Empty;
        }

        private string ValidateName()
        {
            if (string.IsNullOrEmpty(SelectedCutFillMapViewModelName))
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            // Names are compared with existing maps case-insensitively, so "Map 1" and "map 1"
            // count as a duplicate.
            if (documentContext?.QueryCache.CutFillMaps.Any(cfm => StringComparer.OrdinalIgnoreCase.Compare(SelectedCutFillMapViewModelName, cfm.FeatureId) == 0) == true)
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            return string.Empty;
        }

        private string ValidateReferenceStation()
        {
            if(SelectedCutFillMapViewModel == null)    
                return string.Empty;
            if (string.IsNullOrEmpty(SelectedReferenceSurfaceFeatureId))
                return Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
            // Whether the two slots are equal is checked only once both have a surface; when the
            // two feature ids are equal, the check returns the same message it uses for a
            // duplicate name.
            if (string.IsNullOrEmpty(SelectedTargetSurfaceFeatureId))
                return string.Empty;
            if (string.Equals(SelectedReferenceSurfaceFeatureId, SelectedTargetSurfaceFeatureId))
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            return string.Empty;
        }

        private string ValidateTargetStation()
        {
            // This mirrors ValidateReferenceStation from the target's side, so both fields show
            // the message when the two surfaces are the same.
            if (string.IsNullOrEmpty(SelectedTargetSurfaceFeatureId))
                return Properties.Resources.ToolTip_Field_Must_Not_Be_Empty;
            if (string.IsNullOrEmpty(SelectedReferenceSurfaceFeatureId))
                return string.Empty;
            if (string.Equals(SelectedTargetSurfaceFeatureId, SelectedReferenceSurfaceFeatureId))
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;

            return string.Empty;
        }
    }
}
