/*
 * Drives the property-grid tool that adds a new material layer to a road and records the addition
 * as an undoable modify operation. CanRunCommand checks that a road is available, either as the
 * single road in the command parameter or as the road shown in the infrastructure tool pane, and
 * caches whether that pane is visible. Initialize resolves the same road, builds a new road
 * element with a numbered name, and wires its layer list and colours. Create validates the name,
 * applies the style choices, appends the element to the road and commits through the document
 * history. Model-change messages and the alignment flyout commands update the selected element
 * while the tool is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Windows.Infrastructure;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using ObjectReference = Alrinor.Sprout.Model.ObjectReference;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Tools.ViewModels
{
    /// <summary>
    /// Represents a view model for creating new material layers.
    /// </summary>
    internal sealed class CreateMaterialLayerViewModel : CreateObjectViewModel, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// The default name of the material layer as displayed in the property grid.
        /// </summary>
        private readonly string defaultMaterialLayerName;
        /// <summary>
        /// Set by CanRunCommand and read by Initialize, so the toolbar path in Initialize is only
        /// taken after CanRunCommand has found the pane visible; it stays null until CanRunCommand
        /// reaches the pane check.
        /// </summary>
        private bool? isInfrastructureToolVisible;
        private bool isSelectAlignmentFlyoutOpen;
        /// <summary>
        /// These three services come from the ProjectPerspective in Initialize and are cleared by
        /// Cleanup; they stay null when the perspective is of another type.
        /// </summary>
        private ILayerFactory layerFactory;
        private LayerProvider layerProvider;
        private ProjectPerspective projectPerspective;
        private RoadElementViewModel selectedRoadElementViewModel;
        private RoadViewModel selectedRoadViewModel;
        private ShapeStyleFactory shapeStyleFactory;
        private readonly DelegateCommand acceptSelectAlignmentFlyoutCommand;
        private readonly DelegateCommand cancelSelectAlignmentFlyoutCommand;
        /// <summary>
        /// Written by Create from the combined validation state of this tool and of the new
        /// element.
        /// </summary>
        private bool hasErrors;
        private SelectAlignmentFlyoutViewModel selectedAlignmentFlyoutViewModel;
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateMaterialLayerViewModel"/> class.
        /// </summary>
        /// <param name="conductor">The conductor.</param>
        /// <param name="commandKey">The key to identify the appropriate <see cref="CommandDefinition"/>.</param>
        internal CreateMaterialLayerViewModel(CreateObjectConductorViewModel conductor, string commandKey) : base(conductor, commandKey)
        {
            // The same resource string serves as the image key, the default layer name and, with a
            // different key, the display name.
            DisplayImageKey = Properties.Resources.PropertyGrid_New_MaterialLayer;
            DisplayName = Properties.Resources.PropertyGrid_Create_New_MaterialLayer;
            defaultMaterialLayerName = Properties.Resources.PropertyGrid_New_MaterialLayer;
            // Both commands only act when a flyout view model exists, which Initialize creates
            // after a road has been resolved.
            acceptSelectAlignmentFlyoutCommand = new DelegateCommand(OnAcceptSelectAlignmentsFlyout);
            cancelSelectAlignmentFlyoutCommand = new DelegateCommand(OnCancelSelectAlignmentsFlyout);
        }

        /// <summary>
        /// Gets the select alignment flyout command.
        /// </summary>
        /// <value>
        /// The select alignment flyout command.
        /// </value>
        public DelegateCommand AcceptSelectAlignmentFlyoutCommand => acceptSelectAlignmentFlyoutCommand;

        /// <summary>
        /// Gets the cancel select alignment flyout command.
        /// </summary>
        /// <value>
        /// The cancel select alignment flyout command.
        /// </value>
        public DelegateCommand CancelSelectAlignmentFlyoutCommand => cancelSelectAlignmentFlyoutCommand;

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has errors; otherwise, <c>false</c>.
        /// </value>
        public override bool HasErrors
        {
            get => hasErrors;
            // Only Create sets this value, so it reflects the validation state at the last Create
            // call.
            protected set => hasErrors = value;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is open.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is open; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectAlignmentFlyoutOpen
        {
            get => isSelectAlignmentFlyoutOpen;
            set
            {
                // Raises the change notification only when the value actually changes.
                if (Equals(isSelectAlignmentFlyoutOpen, value))
                {
                    return;
                }

                isSelectAlignmentFlyoutOpen = value;
                NotifyOfPropertyChange(nameof(IsSelectAlignmentFlyoutOpen));
            }
        }

        /// <summary>
        /// Gets the the Select SelectAlignment Flyout ViewModel.
        /// </summary>
        public SelectAlignmentFlyoutViewModel SelectedAlignmentFlyoutViewModel
        {
            get => selectedAlignmentFlyoutViewModel;
            private set => selectedAlignmentFlyoutViewModel = value;
        }

        /// <summary>
        /// Gets or sets the selected road element view model.
        /// </summary>
        /// <value>
        /// The selected road element view model.
        /// </value>
        public RoadElementViewModel SelectedRoadElementViewModel
        {
            get => selectedRoadElementViewModel;

            set
            {
                if (Equals(selectedRoadElementViewModel, value))
                {
                    return;
                }

                // The LayerChanged handler is detached from the old element before the new one is
                // wired, so a replaced element no longer pushes layer edits into the project.
                UnInitializeRoadElementViewModel(selectedRoadElementViewModel);

                selectedRoadElementViewModel = value;

                // Builds the new element's layer list and colour sources; a null value is skipped.
                InitializeRoadElementViewModel(selectedRoadElementViewModel);

                // Refresh raises change notification for every property, so bound views such as
                // the name field update together.
                Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the name of the selected road element view model.
        /// </summary>
        /// <value>
        /// The name of the selected road element view model.
        /// </value>
        public string SelectedRoadElementViewModelName
        {
            // Returns an empty string when no element is selected, which ValidateName reports as
            // an error.
            get => SelectedRoadElementViewModel != null ? SelectedRoadElementViewModel.Name : string.Empty;
            set
            {
                // Without a selected element the assignment is ignored and no notification is
                // raised.
                if (SelectedRoadElementViewModel == null)
                {
                    return;
                }

                SelectedRoadElementViewModel.Name = value;

                // The notification lets the name validation rule re-read the value.
                NotifyOfPropertyChange(nameof(SelectedRoadElementViewModelName));
            }
        }

        /// <summary>
        /// Gets or sets the selected road view model.
        /// </summary>
        /// <value>
        /// The selected road view model.
        /// </value>
        public RoadViewModel SelectedRoadViewModel
        {
            get => selectedRoadViewModel;
            set
            {
                if (Equals(selectedRoadViewModel, value))
                {
                    return;
                }

                // Unlike the element setter, no layer wiring is involved here; the road only
                // receives the element in Create.
                selectedRoadViewModel = value;

                Refresh();
            }
        }

        /// <summary>
        /// Determines whether an intersection result can be picked with this view model as editing tool.
        /// </summary>
        /// <param name="item">The intersection result.</param>
        /// <returns><c>true</c> of the intersection result can be picked with this tool, otherwise, <c>false</c>.</returns>
        public override bool CanPickItem(IIntersectionResult item)
        {
            // Scan point results can be picked in every case; any other result needs a 2D point as
            // its intersectable, and a null item gives false.
            if (item is IScanPointIntersectionResult)
            {
                return true;
            }

            return item?.Intersectable is IPoint2;
        }

        /// <summary>
        /// Performs the operation that creates the new material layer.
        /// </summary>
        public override void Create()
        {
            // The busy ticket is disposed when the using block ends, including on the early return
            // after a failed validation.
            using (BusyManager.Instance.GetTicket(GetType(), Properties.Resources.Busy_Busy_Creating))
            {
                base.Create();

                // Errors from the tool's own rules, such as the name rule, and from the element's
                // boxed properties both block creation.
                HasErrors = ValidationContext.HasAnyErrors || selectedRoadElementViewModel.BoxingContext.ValidationContext.HasAnyErrors;

                if (HasErrors || selectedRoadViewModel == null)
                {
                    return;
                }

                // Style settings are written into the element before it is committed, so the
                // committed element carries the chosen colour sources.
                ApplyStyleChanges();

                // The element is committed first, then appended to the road's element list, and
                // the road is committed last so that its committed state includes the new element.
                selectedRoadElementViewModel.Commit();

                selectedRoadViewModel.RoadElements.Add(selectedRoadElementViewModel);

                selectedRoadViewModel.Commit();

                // SelectCreatedRoadElement runs when the modify operation completes, which selects
                // the new element in the document.
                DocumentContext.Catalog.History.Do(Operation.Factory.NewModifyOperation(selectedRoadViewModel), SelectCreatedRoadElement, OperationNotificationOptions.OnCompleted);
            }
        }

        /// <summary>
        /// Provides validation rules for given object.
        /// </summary>
        /// <returns>Collection of validationrules</returns>
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // Base rules come first; the name rule is appended after them.
            foreach (var r in base.GetValidationRules())
            {
                yield return r;
            }

            // Simple ValidationRule for the material layer name
            yield return ValidationRuleContainer.Simple(this,
                () => SelectedRoadElementViewModelName,
                ValidateName);
        }

        /// <summary>
        /// Initializes the command with specified object.
        /// </summary>
        /// <param name="o">The object to be intialized with this command.</param>
        public override void Initialize(object o)
        {
            // Clears state from a previous use before resolving a new road, so an early return
            // below leaves the tool empty.
            Cleanup();
            projectPerspective = DocumentContext.Perspective as ProjectPerspective;
            if (projectPerspective != null)
            {
                layerFactory = projectPerspective.LayerFactory;
                layerProvider = projectPerspective.LayerProvider;
                shapeStyleFactory = projectPerspective.ShapeStyleFactory;
            }

            IRoad road = null;
            InfrastructureParameters infrastructureParameters = o as InfrastructureParameters;

            // A parameter naming exactly one road wins; zero, several or a null road list fall
            // through to the infrastructure tool path.
            if (infrastructureParameters != null && infrastructureParameters.Roads?.Count() == 1)
            {
                // The road reference is resolved against the current document; a reference that no
                // longer resolves yields null and ends initialization.
                road = infrastructureParameters.Roads.First().GetObject(DocumentContext.Resolver);
            }
            else if (isInfrastructureToolVisible == true)
            {
                // function can be triggered from the toolbar, then o is null
                road = GetInfrastructureToolRoadEntity();
            }

            if (road == null)
            {
                return;
            }

            // Creates the element and assigns it before the flyout exists, so the flyout's filter
            // always has an element to consult.
            CreateAndSelectMaterialLayer(road);

            // The flyout lists only alignments that IsAlignmentApplicable accepts for the new
            // element.
            SelectedAlignmentFlyoutViewModel = new SelectAlignmentFlyoutViewModel(DocumentContext, IsAlignmentApplicable);

            Refresh();
        }

        /// <summary>
        /// Toggles the view state of the <see cref="CreateMaterialLayerViewModel.SelectedAlignmentFlyoutViewModel"/>
        /// </summary>
        public void OpenSelectAlignmentFlyout()
        {
            // The open flag mirrors the result of activating the flyout rather than being set to
            // true unconditionally.
            IsSelectAlignmentFlyoutOpen = ActivateFlyout(SelectedAlignmentFlyoutViewModel);
        }

        /// <summary>
        /// Picks the specified item.
        /// </summary>
        /// <param name="item">The item be picked.</param>
        /// <param name="worldRay">The world ray.</param>
        /// <param name="worldPos">The world position.</param>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            CanPickItem(item);
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        /// Uninitializes this instance.
        /// </summary>
        public override void UnInitialize()
        {
            base.UnInitialize();
            // Cleanup runs after the base uninitialization and releases the road, element, flyout
            // and perspective services.
            Cleanup();
        }

        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Changes to layers, generic settings, code tables, code lookup tables or a full
            // reload all rebuild the element's layer wiring; only the first matching branch runs,
            // and each branch does the same work.
            if(message.AnyChangesOfType<Layer>())
            {
                // Detaching before re-initializing keeps exactly one LayerChanged subscription,
                // because InitializeLayer replaces SelectedLayer and subscribes to the new entry.
                UnInitializeRoadElementViewModel(SelectedRoadElementViewModel);

                InitializeRoadElementViewModel(SelectedRoadElementViewModel);
            }
            else
            if(message.AnyChangesOfType<GenericSettings>())
            {
                UnInitializeRoadElementViewModel(SelectedRoadElementViewModel);

                InitializeRoadElementViewModel(SelectedRoadElementViewModel);
            }
            else
            if (message.AnyChangesOfType<CodeTable>())
            {
                UnInitializeRoadElementViewModel(SelectedRoadElementViewModel);

                InitializeRoadElementViewModel(SelectedRoadElementViewModel);
            }
            else
            if (message.AnyChangesOfType<CodeLookupTable>())
            {
                UnInitializeRoadElementViewModel(SelectedRoadElementViewModel);

                InitializeRoadElementViewModel(SelectedRoadElementViewModel);
            }
            else
            if(message.Reload)
            {
                UnInitializeRoadElementViewModel(SelectedRoadElementViewModel);

                InitializeRoadElementViewModel(SelectedRoadElementViewModel);
            }
        }

        /// <summary>
        /// Sets the custom shading color.
        /// </summary>
        /// <param name="roadElementViewModel">The road element view model.</param>
        internal static void SetCustomShadingColor(RoadElementViewModel roadElementViewModel)
        {
            // Copies the colour from the element's Style, so Style must be non-null when this is
            // called.
            roadElementViewModel.SelectedShadingColor = roadElementViewModel.Style.ShadingColor;

            roadElementViewModel.ShadingColorValueSource = SelectorValueSource.Custom;
        }

        /// <summary>
        /// Determines whether this instance can run.
        /// </summary>
        /// <param name="o">The object.</param>
        /// <returns><c>true</c> if this instance can run; otherwise, <c>false</c>.</returns>
        protected override bool CanRunCommand(object o)
        {
            // The base checks run first; a false result there stops the command regardless of the
            // parameter.
            if (!base.CanRunCommand(o))
            {
                return false;
            }

            InfrastructureParameters infrastructureParameters = o as InfrastructureParameters;
            // Mirrors the parameter branch of Initialize: the command is enabled only when the
            // single named road resolves.
            if (infrastructureParameters != null && infrastructureParameters.Roads?.Count() == 1)
            {
                return infrastructureParameters.Roads.First().GetObject(DocumentContext.Resolver) != null;
            }

            // Cached for Initialize, which cannot read the pane state from a null parameter.
            isInfrastructureToolVisible = IsInfrastructureToolVisible();

            if (isInfrastructureToolVisible == true)
            {
                // Enabled only when the pane's current entity is a road.
                return GetInfrastructureToolRoadEntity() != null;
            }

            return false;
        }

        private static IRoad GetInfrastructureToolRoadEntity()
        {
            // Returns null when no infrastructure tool governor is exported, and also when its
            // OldEntity is not a road.
            Lazy<IInfrastructureToolGovernor> infrastructureToolGovernorLazy = ServiceProvider.Current.GetExport<IInfrastructureToolGovernor>();

            if (infrastructureToolGovernorLazy == null)
            {
                return null;
            }

            IInfrastructureToolGovernor infrastructureToolGovernor = infrastructureToolGovernorLazy.Value;

            return infrastructureToolGovernor?.OldEntity as IRoad;
        }

        private static bool? IsInfrastructureToolVisible()
        {
            bool? isVisible = DockPaneManagerProvider.Instance.IsVisible(Constants.InfrastructureToolDockPaneKey);
            // Converts an unknown visibility into false, so the result is always true or false and
            // never null.
            return isVisible == true;
        }

        private static void SetShadingColor(
                    object roadElementViewModel,
                    ShapeStyleQueryResult shapeStyleQueryResult)
        {
            // Falls back to the default query info when the query has no shading-colour entry.
            ShapeStyleQueryInfo shapeStyleQueryInfo = shapeStyleQueryResult.ShadingColor ?? shapeStyleQueryResult.Default;
            FeatureStyleSource featureStyleSource = shapeStyleQueryInfo.FeatureStyleSource;

            // A custom source copies the style's shading colour into the picker and marks it
            // custom; every other source is shown as taken from the layer.
            if (featureStyleSource == FeatureStyleSource.Custom)
            {
                SetCustomShadingColor((RoadElementViewModel)roadElementViewModel);
            }
            else
            {
                ((RoadElementViewModel)roadElementViewModel).ShadingColorValueSource = SelectorValueSource.ByLayer;
            }
        }

        private void ApplyStyleChanges()
        {
            // Create already stops when there are validation errors; this guard covers a call made
            // without a selected element.
            if (selectedRoadElementViewModel == null)
            {
                return;
            }

            ShapeStyleQueryResult shapeStyleQueryResult;
            // The query result tells where the element's default style comes from and decides how
            // the picker is configured below.
            shapeStyleFactory.GetShapeStyle(selectedRoadElementViewModel, out shapeStyleQueryResult);

            // A picker is created only once, seeded with the default style source, and kept on
            // later calls.
            if (selectedRoadElementViewModel.StylePicker == null)
            {
                selectedRoadElementViewModel.StylePicker = selectedRoadElementViewModel.TryBoxAdditional<IFeatureStylePicker>(new FeatureStylePicker(shapeStyleQueryResult.Default.FeatureStyleSource));
            }

            // When the user left the colour on By Layer, no custom colour is written.
            if ((SelectorValueSource)selectedRoadElementViewModel.ShadingColorValueSource == SelectorValueSource.ByLayer)
            {
                // If the default style does not come from the layer, the stroke colour source is
                // aligned with the shading colour source.
                if (shapeStyleQueryResult.Default.FeatureStyleSource != FeatureStyleSource.Layer)
                {
                    selectedRoadElementViewModel.StylePicker.StrokeColorSource = selectedRoadElementViewModel.StylePicker.ShadingColorSource;
                }

                return;
            }

            // From here on the user picked a custom colour: the shading source becomes Custom and
            // the chosen colour is applied to both shading and stroke.
            selectedRoadElementViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Custom;

            if (selectedRoadElementViewModel.Style == null)
            {
                // A new style is attached when the element has none, so the colour assignments
                // below have a target.
                selectedRoadElementViewModel.Style = selectedRoadElementViewModel.TryBoxAdditional<IFeatureStyle>(new FeatureStyle());
            }

            selectedRoadElementViewModel.Style.ShadingColor = selectedRoadElementViewModel.SelectedShadingColor;
            selectedRoadElementViewModel.Style.StrokeColor = selectedRoadElementViewModel.SelectedShadingColor;

            // Stroke follows the custom shading source just set, so both colours come from the
            // same source.
            selectedRoadElementViewModel.StylePicker.StrokeColorSource = selectedRoadElementViewModel.StylePicker.ShadingColorSource;
        }

        private void Cleanup()
        {
            // The fields are cleared directly, without the property setters.
            selectedRoadViewModel = null;
            selectedRoadElementViewModel = null;

            if (SelectedAlignmentFlyoutViewModel != null)
            {
                // The filter is removed before the flyout is dropped.
                SelectedAlignmentFlyoutViewModel.AlignmentFilter = null;
                SelectedAlignmentFlyoutViewModel = null;
            }

            projectPerspective = null;
            layerFactory = null;
            layerProvider = null;
            shapeStyleFactory = null;

            // Refresh lets the bound views show the cleared state.
            Refresh();
        }

        private void CreateAndSelectMaterialLayer(IRoad road)
        {
            if (road == null)
            {
                return;
            }

            // The element is named from existing names, so a new layer starts with a name that the
            // name rule accepts.
            RoadElement roadElement = new RoadElement() { Name = CreateNewMaterialLayerName(defaultMaterialLayerName) };

            // Setting the element through the property wires its layers and colours before the
            // road is assigned.
            SelectedRoadElementViewModel = SproutDomainViewModel.TryBox<RoadElementViewModel>(roadElement);
            SelectedRoadViewModel = SproutDomainViewModel.TryBox<RoadViewModel>(road);

            // Without a centerline the element is left without a LocatedBy value.
            if (SelectedRoadViewModel?.Centerline == null)
            {
                return;
            }

            var roadViewModel = this.SelectedRoadViewModel;

            // A transient centerline is not used as the element's location either.
            if ((roadViewModel.Centerline != null) && (roadViewModel.Centerline.IsTransient()))
            {
                return;
            }

            // The element is placed along the road's centerline; the user can change this later
            // through the alignment flyout.
            SelectedRoadElementViewModel.LocatedBy = SelectedRoadViewModel.Centerline;
        }

        private string CreateNewMaterialLayerName(string defaultId)
        {
            HashSet<string> existingNames = GetExistingMaterialLayerNames();

            // The base name is taken from the last element of the most recent road, by DateTime,
            // that has any elements; it is null when no road has elements.
            Alrinor.Sprout.Dom.Infrastructure.Road.Road latestRoad = DocumentContext.QueryCache.Roads.Where(r => r.RoadElements?.Count > 0).OrderByDescending(r => r.DateTime).FirstOrDefault();

            var lastRoadElement = latestRoad?.RoadElements.LastOrDefault();
            string baseName = lastRoadElement?.Name;

            // The base name, the set of taken names and the default name are passed to the name
            // builder.
            return NumberedNameBuilder.GetNextName(baseName, existingNames, defaultId);
        }

        private HashSet<string> GetExistingMaterialLayerNames()
        {
            // The comparison ignores case, so "Base" and "base" count as the same name, both here
            // and in ValidateName.
            HashSet<string> existingNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var road in DocumentContext.QueryCache.Roads)
            {
                foreach (var roadElement in road.RoadElements)
                {
                    existingNames.Add(roadElement.Name);
                }
            }

            return existingNames;
        }

        private void InitializeLayer(RoadElementViewModel roadElementViewModel)
        {
            // The layer shown as selected is the element's current layer if it has one, otherwise
            // the factory default.
            var defaultMaterialLayer = layerFactory.GetDefaultLayer(roadElementViewModel) as ILayer;

            var layer = (ILayer)(((LayerViewModelProvider.LayerPropertyViewModel)roadElementViewModel.SelectedLayer)?.Layer ?? defaultMaterialLayer);

            // The default layer is replaced by the matching instance from the provider; if the
            // provider has no identical layer, the element is left unwired.
            defaultMaterialLayer = layerProvider.Layers.FirstOrDefault(l => l.IsIdentical(defaultMaterialLayer));

            if (defaultMaterialLayer == null)
            {
                return;
            }

            // By Layer colours are copied from the chosen layer so the grid can show what the
            // element inherits.
            roadElementViewModel.ByLayerStrokeColor = layer.Style.StrokeColor;
            roadElementViewModel.ByLayerShadingColor = layer.Style.ShadingColor;

            roadElementViewModel.StrokeColorValueSource = SelectorValueSource.ByLayer;
            // Both colour sources start as By Layer; SetShadingColor below may switch shading to
            // custom depending on the style query.
            roadElementViewModel.ShadingColorValueSource = roadElementViewModel.StrokeColorValueSource;

            roadElementViewModel.SelectedShadingColor = layer.Style.StrokeColor;

            ShapeStyleQueryResult shapeStyleQueryResult;
            shapeStyleFactory.GetShapeStyle(roadElementViewModel, out shapeStyleQueryResult);
            SetShadingColor(roadElementViewModel, shapeStyleQueryResult);

            // The list is reused when present and cleared, so after this step it holds exactly one
            // entry: the provider's default layer.
            if (roadElementViewModel.Layers == null)
            {
                roadElementViewModel.Layers = new List<object>();
            }
            else
            {
                roadElementViewModel.Layers.Clear();
            }

            roadElementViewModel.Layers.Add(new LayerViewModelProvider.LayerPropertyViewModel(defaultMaterialLayer));

            // The entry matching the chosen layer is selected; with the single entry, that entry
            // is selected whenever nothing matches.
            roadElementViewModel.SelectedLayer = roadElementViewModel.Layers.OfType<LayerViewModelProvider.LayerPropertyViewModel>()
                                                         .FirstOrDefault(layerViewModel => layerViewModel.Layer.IsIdentical(layer))
                                                         ?? roadElementViewModel.Layers[0];

            ((LayerViewModelProvider.LayerPropertyViewModel)roadElementViewModel.SelectedLayer).LayerChanged += LayerSettingsChanged;
        }

        private void InitializeRoadElementViewModel(RoadElementViewModel roadElementViewModel)
        {
            if (roadElementViewModel != null)
            {
                InitializeLayer(roadElementViewModel);
            }
        }

        /// <summary>
        /// Runs when the selected layer entry reports a change; it writes only visibility and lock
        /// state back to the project layers.
        /// </summary>
        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            var layerPropertyViewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;

            if (layerPropertyViewModel == null)
            {
                return;
            }

            var layer = (ILayer)layerPropertyViewModel.Layer;

            // Nothing is saved when visibility and lock already match, which avoids a save for
            // unrelated layer changes.
            if (layer.IsVisible == layerPropertyViewModel.IsVisible &&
                layer.IsLocked == layerPropertyViewModel.IsLocked)
            {
                return;
            }

            // Read-only layers are cloned before their flags are changed, and that clone is what
            // gets saved.
            layer = ((ILayer)layerPropertyViewModel.Layer).CloneIfReadOnly();

            layer.IsVisible = layerPropertyViewModel.IsVisible;
            layer.IsLocked = layerPropertyViewModel.IsLocked;

            // Only the modified layer is passed to the save call, in the middle list; the other
            // two arguments are null.
            projectPerspective.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
        }

        private void OnAcceptSelectAlignmentsFlyout(object obj)
        {
            if (SelectedAlignmentFlyoutViewModel == null)
            {
                return;
            }

            // OnOk is called before SelectedAlignment is read, so the read sees the user's choice.
            SelectedAlignmentFlyoutViewModel.OnOk(obj);

            IAlignment alignmentEntity = (IAlignment)SelectedAlignmentFlyoutViewModel.SelectedAlignment;

            // With no alignment chosen the element keeps its current LocatedBy value.
            if (alignmentEntity != null)
            {
                SelectedRoadElementViewModel.LocatedBy = SproutDomainViewModel.TryBox<AlignmentViewModel>(alignmentEntity);
            }

            // The open flag takes the result of deactivating the flyout.
            IsSelectAlignmentFlyoutOpen = DeactivateFlyout(SelectedAlignmentFlyoutViewModel);
        }

        private void OnCancelSelectAlignmentsFlyout(object obj)
        {
            if (SelectedAlignmentFlyoutViewModel != null)
            {
                SelectedAlignmentFlyoutViewModel.OnOk(obj);

                IsSelectAlignmentFlyoutOpen = DeactivateFlyout(SelectedAlignmentFlyoutViewModel);
            }
        }

        private void UnInitializeRoadElementViewModel(RoadElementViewModel roadElementViewModel)
        {
            // Does nothing when there is no element or when its selected layer is not a layer
            // property entry.
            var layerPropertyViewModel = roadElementViewModel?.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel;

            if (layerPropertyViewModel == null)
            {
                return;
            }

            layerPropertyViewModel.LayerChanged -= LayerSettingsChanged;
        }       

        private string ValidateName()
        {
            // Empty names and names already used by any road element, ignoring case, get the same
            // message; an empty string means valid.
            if (string.IsNullOrEmpty(SelectedRoadElementViewModelName))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            if (GetExistingMaterialLayerNames().Contains(SelectedRoadElementViewModelName))
            {
                return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return string.Empty;
        }

        private void SelectCreatedRoadElement(IOperation op)
        {
            // The operation's entity is the road that Create modified.
            var road = (Alrinor.Sprout.Dom.Infrastructure.Road.Road)op.Context.Entity;

            // Create appended the new element at the end, so the last index addresses it; for
            // example, a road holding three elements after the add gives index 2.
            int i = road.RoadElements.Count - 1;

            DocumentContext?.SelectionManager.Select(this, new SelectedItem(ObjectReference.Create<Alrinor.Sprout.Dom.Infrastructure.Road.Road, IRoadElement>(road, r => r.RoadElements[i])));
        }

        private bool IsAlignmentApplicable(IAlignment alignment)
        {
            // Used as the flyout's filter; it asks the current element whether an alignment can
            // act as its centerline.
            return selectedRoadElementViewModel.IsAlignmentApplicableAsCenterline(alignment);
        }
    }
}
