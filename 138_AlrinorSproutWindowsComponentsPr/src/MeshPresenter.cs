/*
 * Shows an unconstrained mesh and the surface that owns it in the project property grid. The rows
 * it offers depend on the surface's coloring, meshing method, library status, face kind and
 * processing result. GetPropertyDefinitions stores the surface and mesh view models in fields, and
 * every later step reads them. OnPresenterAttached loads layer and style state through
 * PrepareSurface and hooks property, layer and aggregator events, which OnPresenterDetached
 * unhooks. When edits are applied, ApplyStyleChanges turns each selector choice into style-picker
 * sources and style values, and CreateOperation commits both view models and wraps the surface in
 * a modify operation.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;

    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended.Features;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Imaging.Applications;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Dom.Windows.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    using NLog;

    using Telerik.Windows.Controls.Data.PropertyGrid;
    using LogManager = NLog.LogManager;

    /// <summary>
    /// Shows a specific Surface element in a property grid.
    /// </summary>
    sealed class MeshPresenter : EntityPresenter<IUnconstrainedMesh>, IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// The Logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The EventAggregator.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// The layer view model whose LayerChanged event is currently hooked. It is kept so the
        /// handler can be removed from that same instance when the selection changes or the
        /// presenter detaches.
        /// </summary>
        private LayerViewModelProvider.LayerPropertyViewModel lastLayer;

        /// <summary>
        /// The mesh view model
        /// </summary>
        private UnconstrainedMeshViewModel meshViewModel;

        /// <summary>
        /// The surface.
        /// </summary>
        private SurfaceViewModel surfaceViewModel;

        /// <summary>
        /// The surface shading color
        /// </summary>
        private PropertyDefinition surfaceShadingColorPropertyDefinition;

        /// <summary>
        /// The surface layer.
        /// </summary>
        private LayerViewModelProvider.LayerPropertyViewModel surveyLayer;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshPresenter"/> class.
        /// </summary>
        /// <param name="propertyViewModel">The property view model.</param>
        public MeshPresenter(ProjectPropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            // Resolved once per instance from the service provider. The same aggregator takes the
            // subscribe call on attach and the unsubscribe call on detach.
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        /// <inheritdoc/>
        public override bool CanConvert
            => !this.surfaceViewModel.IsTransient();

        /// <inheritdoc/>
        public override ICollection<Operation> ApplyModifications()
        {
            // Style edits are written straight into the surface view model's style and style
            // picker. No operations are collected, so null is returned.
            this.ApplyStyleChanges();
            return null;
        }

        /// <inheritdoc/>
        public override void Uninitialize()
        {
            // Base cleanup runs first. Then the cached layer, mesh and surface references are
            // dropped, so the detached presenter no longer points at the last shown surface.
            base.Uninitialize();

            this.lastLayer = null;
            this.meshViewModel = null;
            this.surfaceViewModel = null;
        }

        /// <inheritdoc/>
        public override Operation CreateOperation()
        {
            // Both view models are committed so their pending edits are written. Only the surface
            // view model is passed to the modify operation.
            ISproutDomainViewModel viewModel = (ISproutDomainViewModel)this.ViewModel;
            viewModel.Commit();

            // The same local is reused for the surface, so the operation below is built from the
            // surface and not from the mesh.
            viewModel = this.surfaceViewModel;
            viewModel.Commit();

            return Operation.Factory.NewModifyOperation(viewModel);
        }

        /// <inheritdoc/>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // The list is built in a fixed category order: appearance, color (unless the surface
            // is individually colored), scan, meshing-method options, modification, statistics,
            // then orthophoto entries. Later steps remove entries by display name, so those
            // removals only find rows that an earlier category added.
            var runDefinitions = new List<PropertyDefinition>();

            // Both fields are set here and read afterwards by the attach, event and apply methods.
            // If either cast fails, the fields stay null and an empty list is returned, and
            // attaching then does nothing beyond the base call.
            this.surfaceViewModel = this.PropertyViewModel.CurrentRootViewModel as SurfaceViewModel;
            this.meshViewModel = this.ViewModel as UnconstrainedMeshViewModel;

            if (this.meshViewModel == null || this.surfaceViewModel == null)
            {
                return runDefinitions;
            }

            ISurface surface = this.surfaceViewModel;
            // Gives the mesh view model the surface it belongs to, before any definitions are
            // gathered.
            this.meshViewModel.Surface = this.surfaceViewModel;

            // Collect surface common parameters
            runDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ResourceCategory_MeshAppearance));

            // Color rows are offered only when the surface is not individually colored. Otherwise
            // surfaceShadingColorPropertyDefinition is not reassigned and keeps whatever an
            // earlier call stored.
            if (!surface.IsIndividualColored())
            {
                runDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ResourceCategory_Color));

                // The shading color row is found by its localized display name and kept in a
                // field, so OnFeaturePropertyChanged can toggle its visibility later. Example:
                // with a color schema in Contour mode the row starts hidden; with no schema, or
                // with Fixed mode, it is shown.
                this.surfaceShadingColorPropertyDefinition = runDefinitions.FirstOrDefault(pd => pd.DisplayName.Equals(Resources.PropertyDefinitionName_ShadingColor));
                if (this.surfaceViewModel.ColorSchema != null && this.surfaceViewModel.ColorSchema.ColorMode != SurfaceColorMode.Fixed)
                {
                    this.PropertyViewModel.SetVisibility(this.surfaceShadingColorPropertyDefinition, false);
                }
                else
                {
                    this.PropertyViewModel.SetVisibility(this.surfaceShadingColorPropertyDefinition, true);
                }
            }

            // Collect surface scan meshing parameters

            var scanMeshingDefinitions = this.GetPropertyDefinitions(PropertyDefinitionKeys.ResourceCategory_Scan);
            // All scan rows are added first. When the surface's meshing method is not supported,
            // the six rows named below are removed again and the other scan rows stay.
            runDefinitions.AddRange(scanMeshingDefinitions);
            if (!surface.IsSupportedMeshingMethod())
            {
                // remove scan relative definitions
                string[] removeParams =
                {
                    Resources.PropertyDefinitionName_Points,
                    Resources.PropertyDefinitionName_SurfaceScanPoints,
                    Resources.PropertyDefinitionName_Breaklines,
                    Resources.PropertyDefinitionName_ExclusionAreas,
                    Resources.PropertyDefinitionName_OuterBoundaries,
                    Resources.PropertyDefinitionName_MeshingMethod
                };

                // Each name is compared exactly with DisplayName, so the removal depends on the
                // localized resource strings matching the definitions' names.
                foreach (var item in removeParams)
                {
                    runDefinitions.RemoveWhere(pd => pd.DisplayName.Equals(item));
                }
            }
            else if (surface.NumberOfScanPoints() > 0)
            {
                // Method-specific meshing options are added only when the surface has at least one
                // scan point. With zero scan points, or a meshing method other than the two
                // checked here, no extra category is added.
                if (surface.MeshingMethod == MeshingMethod.TinMesher)
                {
                    runDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ResourceCategory_MeshingTinMesher));
                }
                else if (surface.MeshingMethod == MeshingMethod.UnconstrainedDelaunay)
                {
                    runDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ResourceCategory_MeshingProDelaunay));
                }
            }

            // Collect surface mesh parameters
            runDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ResourceCategory_Modification));
            // Modification and statistics rows come after the meshing rows. Then any validation
            // results held for reference features that provide rules are cleared from the
            // surface's validation context.
            runDefinitions.AddRange(this.GetPropertyDefinitions(PropertyDefinitionKeys.ResourceCategory_Statistics));
            if (surface.References != null)
            {
                // The cast requires every surface reaching this point to also implement
                // IValidationAggregator, or an InvalidCastException is thrown.
                var validationContext = ((IValidationAggregator)surface).ValidationContext;
                foreach (var surfaceReferenceFeature in surface.References)
                {
                    var rule = surfaceReferenceFeature.Feature as IValidationRuleProvider;
                    if (rule != null)
                    {
                        validationContext.ClearValidationsOfRoot(rule);
                    }
                }
            }

            // For a surface that is neither a library object nor shown in convert mode, the
            // surface id row is removed and some style rows are removed according to the mesh's
            // face kind.
            if (!surface.IsLibraryObject() && this.IsConvertObjectMode == false)
            {
                var surfaceIdDefinition = runDefinitions.Find(pd => pd.DisplayName.Equals(Resources.PropertyDefinitionName_SurfaceId, StringComparison.CurrentCulture));
                if (surfaceIdDefinition != null)
                {
                    runDefinitions.Remove(surfaceIdDefinition);
                }

                // A Mesh_Surface face loses the shading color and shading mode rows, and a
                // Mesh_TanDem face loses the stroke color row. A shape that is not an IMesh, or
                // any other face kind, keeps all of them.
                var surfaceMesh = this.surfaceViewModel.Shape as IMesh;
                if (surfaceMesh != null && surfaceMesh.GetFaceKind() == FaceKind.Mesh_Surface)
                {
                    var shadingColorPropertyDefinition = runDefinitions.FirstOrDefault(pd => pd.DisplayName.Equals(Resources.PropertyDefinitionName_ShadingColor));
                    var shadingModePropertyDefinition = runDefinitions.FirstOrDefault(pd => pd.DisplayName.Equals(Resources.PropertyDefinitionName_ShadingMode));
                    // Both rows are removed only when the shading color row exists. If the shading
                    // mode row is null, List.Remove just returns false.
                    if (shadingColorPropertyDefinition != null)
                    {
                        runDefinitions.Remove(shadingColorPropertyDefinition);
                        runDefinitions.Remove(shadingModePropertyDefinition);
                    }
                }
                else if (surfaceMesh != null && surfaceMesh.GetFaceKind() == FaceKind.Mesh_TanDem)
                {
                    var strokeColorDefinition = runDefinitions.FirstOrDefault(pd => pd.DisplayName.Equals(Resources.PropertyDefinitionName_StrokeColor));
                    if (strokeColorDefinition != null)
                    {
                        runDefinitions.Remove(strokeColorDefinition);
                    }
                }

                // Clears the validations recorded against the surface view model's BoxedObject
                // property in its boxing context.
                this.surfaceViewModel.BoxingContext.ValidationContext.ClearValidationsOnTarget(this.surfaceViewModel, nameof(this.surfaceViewModel.BoxedObject));
            }

            // Collect surface mvs processing parameters
            if (surface.MvsProcessingResult != null)
            {
                // Orthophoto rows are appended only when the surface carries an
                // MvsProcessingResult. The interpolation method row also needs an ExtendedSurface
                // whose processing mode is not None.
                runDefinitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.ResourceCategory_OrthophotoProcessingMode));

                var extendedSurface = (this.surfaceViewModel?.Extended as ExtendedSurface);
                if (extendedSurface != null && extendedSurface.OrthophotoProcessingMode != ProcessingMode.None)
                {
                    runDefinitions.Add(this.GetPropertyDefinition(PropertyDefinitionKeys.ResourceCategory_OrthophotoInterpolationMethod));
                }
            }

            return runDefinitions;
        }

        /// <inheritdoc/>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Full reloads are ignored. A change set that holds layers or generic settings re-runs
            // PrepareSurface, so by-layer values, value sources and the layer list follow the new
            // model state. Any other change type is ignored.
            if (message.Reload)
            {
                return;
            }
            else if (message.AnyChangesOfType<Layer>())
            {
                this.PrepareSurface();
            }
            else if (message.AnyChangesOfType<GenericSettings>())
            {
                this.PrepareSurface();
            }
        }

        /// <inheritdoc/>
        protected override void OnPresenterAttached()
        {
            // When GetPropertyDefinitions found no surface view model, nothing is hooked, so the
            // detach path has to cope with fields that were never set.
            base.OnPresenterAttached();

            if (this.surfaceViewModel == null)
            {
                return;
            }

            // update surface
            this.PrepareSurface();

            // The layer handler is attached only to a LayerPropertyViewModel, and that instance is
            // remembered in lastLayer. Any other selected layer type is only logged.
            if (this.surfaceViewModel.SelectedLayer != null)
            {
                var layer = this.surfaceViewModel.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel;
                if (layer == null)
                {
                    Logger.Debug("Attach event: PropertyChanged");
                }
                else
                {
                    layer.LayerChanged += this.OnLayerPropertyChanged;
                    this.lastLayer = layer;
                    Logger.Debug("Attach event: LayerChanged");
                }
            }

            // Property changes on the surface drive layer rebinding and shading color visibility
            // in OnFeaturePropertyChanged.
            this.surfaceViewModel.PropertyChanged += this.OnFeaturePropertyChanged;

            // subscript event
            this.eventAggregator.Subscribe(this);
        }

        /// <inheritdoc/>
        protected override void OnPresenterDetached()
        {
            // Each unhook is guarded by its own null check, because the attach path may have
            // skipped hooking. Subscriptions are removed before the overlay shapes are cleared.
            if (this.surfaceViewModel != null)
            {
                this.surfaceViewModel.PropertyChanged -= this.OnFeaturePropertyChanged;
            }

            if (this.lastLayer != null)
            {
                this.lastLayer.LayerChanged -= this.OnLayerPropertyChanged;
            }

            // unsubscript event
            this.eventAggregator.Unsubscribe(this);

            // Invoke a method to clear wireframes in wrong state when switching the PV.
            ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();
        }

        /// <summary>
        /// Uses the shading color's own style info when present, else the query's default info. It
        /// maps the FeatureStyleSource onto the view model's value source: Parent becomes
        /// ByParentObject, OwnStyle becomes a custom color through FeaturePresenter, and Library or
        /// any other value becomes InLibrary. The object must be an IFeatureViewModel or the casts
        /// throw.
        /// </summary>
        private static void SetShadingColor(object featureViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            var shadingColor = shapeStyleQueryResult.ShadingColor;
            // ShadingColor is nullable. GetValueOrDefault is reached only when it holds a value,
            // so the Default info covers the null case.
            var info = shadingColor == null ? shapeStyleQueryResult.Default : shadingColor.GetValueOrDefault();

            if (info.FeatureStyleSource == FeatureStyleSource.Parent)
            {
                ((IFeatureViewModel)featureViewModel).ShadingColorValueSource = SelectorValueSource.ByParentObject;
            }
            else if (info.FeatureStyleSource == FeatureStyleSource.Library)
            {
                ((IFeatureViewModel)featureViewModel).ShadingColorValueSource = SelectorValueSource.InLibrary;
            }
            else if (info.FeatureStyleSource == FeatureStyleSource.OwnStyle)
            {
                FeaturePresenter.SetCustomShadingColor((IFeatureViewModel)featureViewModel);
            }
            else
            {
                ((IFeatureViewModel)featureViewModel).ShadingColorValueSource = SelectorValueSource.InLibrary;
            }
        }

        /// <summary>
        /// Same mapping as SetShadingColor, applied to the stroke color value source, with OwnStyle
        /// handled by FeaturePresenter.SetCustomStrokeColor.
        /// </summary>
        private static void SetStrokeColor(object featureViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            var strokeColor = shapeStyleQueryResult.StrokeColor;
            var info = strokeColor == null ? shapeStyleQueryResult.Default : strokeColor.GetValueOrDefault();

            if (info.FeatureStyleSource == FeatureStyleSource.Parent)
            {
                ((IFeatureViewModel)featureViewModel).StrokeColorValueSource = SelectorValueSource.ByParentObject;
            }
            else if (info.FeatureStyleSource == FeatureStyleSource.Library)
            {
                ((IFeatureViewModel)featureViewModel).StrokeColorValueSource = SelectorValueSource.InLibrary;
            }
            else if (info.FeatureStyleSource == FeatureStyleSource.OwnStyle)
            {
                FeaturePresenter.SetCustomStrokeColor((IFeatureViewModel)featureViewModel);
            }
            else
            {
                ((IFeatureViewModel)featureViewModel).StrokeColorValueSource = SelectorValueSource.InLibrary;
            }
        }

        /// <summary>
        /// Same mapping for thickness, except that OwnStyle sets Custom directly and copies the
        /// feature style's GetStrokeThickness7200Dpi value into SelectedThickness. This branch
        /// needs the object to be an IFeature as well.
        /// </summary>
        private static void SetStrokeThickness(object featureViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            var strokeThickness = shapeStyleQueryResult.StrokeThickness;
            var info = strokeThickness == null ? shapeStyleQueryResult.Default : strokeThickness.GetValueOrDefault();

            if (info.FeatureStyleSource == FeatureStyleSource.Parent)
            {
                ((IFeatureViewModel)featureViewModel).ThicknessValueSource = SelectorValueSource.ByParentObject;
            }
            else if (info.FeatureStyleSource == FeatureStyleSource.Library)
            {
                ((IFeatureViewModel)featureViewModel).ThicknessValueSource = SelectorValueSource.InLibrary;
            }
            else if (info.FeatureStyleSource == FeatureStyleSource.OwnStyle)
            {
                ((IFeatureViewModel)featureViewModel).ThicknessValueSource = SelectorValueSource.Custom;
                ((IFeatureViewModel)featureViewModel).SelectedThickness = ((IFeature)featureViewModel).Style.GetStrokeThickness7200Dpi();
            }
            else
            {
                ((IFeatureViewModel)featureViewModel).ThicknessValueSource = SelectorValueSource.InLibrary;
            }
        }

        /// <summary>
        /// Same mapping for line style; OwnStyle selects Custom and copies the feature style's
        /// StrokePattern into SelectedLineStyle.
        /// </summary>
        private static void SetStrokeLineStyle(object featureViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            var strokePattern = shapeStyleQueryResult.StrokePattern;
            var info = strokePattern == null ? shapeStyleQueryResult.Default : strokePattern.GetValueOrDefault();

            if (info.FeatureStyleSource == FeatureStyleSource.Parent)
            {
                ((IFeatureViewModel)featureViewModel).LineStyleValueSource = SelectorValueSource.ByParentObject;
            }
            else if (info.FeatureStyleSource == FeatureStyleSource.Library)
            {
                ((IFeatureViewModel)featureViewModel).LineStyleValueSource = SelectorValueSource.InLibrary;
            }
            else if (info.FeatureStyleSource == FeatureStyleSource.OwnStyle)
            {
                ((IFeatureViewModel)featureViewModel).LineStyleValueSource = SelectorValueSource.Custom;
                ((IFeatureViewModel)featureViewModel).SelectedLineStyle = ((IFeature)featureViewModel).Style.StrokePattern;
            }
            else
            {
                ((IFeatureViewModel)featureViewModel).LineStyleValueSource = SelectorValueSource.InLibrary;
            }
        }

        /// <summary>
        /// Applies the selected style values to the style and the style picker
        /// of the presented <see cref="SurfaceViewModel"/>.
        /// </summary>
        private void ApplyStyleChanges()
        {
            // Without an existing picker, a picker is created only when a chosen source differs
            // from the default source the style factory reports, so an unchanged selection leaves
            // the surface without a picker. Example: with default Library, stroke color still
            // InLibrary creates nothing. Switching it to ByParentObject creates a picker seeded
            // with Library and sets StrokeColorSource to Parent.
            if (this.surfaceViewModel.StylePicker == null)
            {
                ShapeStyleQueryResult shapeStyleQueryResult;
                // The default source is queried from the active project's style factory for the
                // surface as it stands, before any change below is written.
                this.ActiveProject.ShapeStyleFactory.GetShapeStyle(this.surfaceViewModel, out shapeStyleQueryResult);
                var defaultStyleSource = shapeStyleQueryResult.Default.FeatureStyleSource;

                // Edge type snapshot
                if ((SelectorValueSource)this.surfaceViewModel.StrokeColorValueSource == SelectorValueSource.InLibrary)
                {
                    if (defaultStyleSource != FeatureStyleSource.Library)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.surfaceViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Library;
                    }
                }
                else if ((SelectorValueSource)this.surfaceViewModel.StrokeColorValueSource == SelectorValueSource.ByParentObject)
                {
                    if (defaultStyleSource != FeatureStyleSource.Parent)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.surfaceViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Parent;
                    }
                }
                else if (defaultStyleSource != FeatureStyleSource.OwnStyle || !this.surfaceViewModel.Style.StrokeColor.Equals(this.surfaceViewModel.SelectedStrokeColor))
                {
                    // Any value source other than InLibrary or ByParentObject counts as custom.
                    // The picker and style are written when the default is not OwnStyle or when
                    // the selected stroke color differs from the style's current one, so an
                    // unchanged custom color writes nothing.
                    this.EnsureStylePickerCreated(defaultStyleSource);
                    // EnsureStyleCreated runs before the style is written, because the surface may
                    // have no style object yet.
                    this.EnsureStyleCreated();
                    this.surfaceViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.OwnStyle;
                    this.surfaceViewModel.Style.StrokeColor = this.surfaceViewModel.SelectedStrokeColor;
                }

                // Shading type snapshot
                if ((SelectorValueSource)this.surfaceViewModel.ShadingColorValueSource == SelectorValueSource.InLibrary)
                {
                    if (defaultStyleSource != FeatureStyleSource.Library)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.surfaceViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Library;
                    }
                }
                else if ((SelectorValueSource)this.surfaceViewModel.ShadingColorValueSource == SelectorValueSource.ByParentObject)
                {
                    if (defaultStyleSource != FeatureStyleSource.Parent)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.surfaceViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Parent;
                    }
                }
                else if (defaultStyleSource != FeatureStyleSource.OwnStyle || !this.surfaceViewModel.Style.ShadingColor.Equals(this.surfaceViewModel.SelectedShadingColor))
                {
                    // Same custom rule for shading color: the selected color is copied into the
                    // style only when the default is not OwnStyle or the color changed.
                    this.EnsureStylePickerCreated(defaultStyleSource);
                    this.EnsureStyleCreated();
                    this.surfaceViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.OwnStyle;
                    this.surfaceViewModel.Style.ShadingColor = this.surfaceViewModel.SelectedShadingColor;
                }

                // Thick-line type snapshot
                if ((SelectorValueSource)this.surfaceViewModel.ThicknessValueSource == SelectorValueSource.InLibrary)
                {
                    if (defaultStyleSource != FeatureStyleSource.Library)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.surfaceViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Library;
                    }
                }
                else if ((SelectorValueSource)this.surfaceViewModel.ThicknessValueSource == SelectorValueSource.ByParentObject)
                {
                    if (defaultStyleSource != FeatureStyleSource.Parent)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.surfaceViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Parent;
                    }
                }
                else if (defaultStyleSource != FeatureStyleSource.OwnStyle || this.surfaceViewModel.Style.GetStrokeThickness7200Dpi() != this.surfaceViewModel.SelectedThickness)
                {
                    // Thickness is compared and stored through the GetStrokeThickness7200Dpi and
                    // SetStrokeThickness7200Dpi pair, so the selected value and the stored value
                    // use the same accessor.
                    this.EnsureStylePickerCreated(defaultStyleSource);
                    this.EnsureStyleCreated();
                    this.surfaceViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.OwnStyle;
                    this.surfaceViewModel.Style.SetStrokeThickness7200Dpi(this.surfaceViewModel.SelectedThickness);
                }

                // Line style type snapshot
                if ((SelectorValueSource)this.surfaceViewModel.LineStyleValueSource == SelectorValueSource.InLibrary)
                {
                    if (defaultStyleSource != FeatureStyleSource.Library)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.surfaceViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Library;
                    }
                }
                else if ((SelectorValueSource)this.surfaceViewModel.LineStyleValueSource == SelectorValueSource.ByParentObject)
                {
                    if (defaultStyleSource != FeatureStyleSource.Parent)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.surfaceViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Parent;
                    }
                }
                else if (defaultStyleSource != FeatureStyleSource.OwnStyle || this.surfaceViewModel.Style.StrokePattern != this.surfaceViewModel.SelectedLineStyle)
                {
                    // Same custom rule for line style, comparing StrokePattern with
                    // SelectedLineStyle by reference or value equality of the pattern type.
                    this.EnsureStylePickerCreated(defaultStyleSource);
                    this.EnsureStyleCreated();
                    this.surfaceViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.OwnStyle;
                    this.surfaceViewModel.Style.StrokePattern = this.surfaceViewModel.SelectedLineStyle;
                }
            }
            else
            {
                // Edge type snapshot
                if ((SelectorValueSource)this.surfaceViewModel.StrokeColorValueSource == SelectorValueSource.InLibrary)
                {
                    // With a picker already present, every source is written without comparing
                    // against the default. InLibrary maps to Library, and every other choice,
                    // ByParentObject included, maps to OwnStyle with the selected value copied
                    // into the style.
                    this.surfaceViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Library;
                }
                else
                {
                    this.surfaceViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.OwnStyle;
                    this.EnsureStyleCreated();
                    this.surfaceViewModel.Style.StrokeColor = this.surfaceViewModel.SelectedStrokeColor;
                }

                // Shading type snapshot
                if ((SelectorValueSource)this.surfaceViewModel.ShadingColorValueSource == SelectorValueSource.InLibrary)
                {
                    this.surfaceViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.Library;
                }
                else
                {
                    this.surfaceViewModel.StylePicker.ShadingColorSource = FeatureStyleSource.OwnStyle;
                    this.EnsureStyleCreated();
                    this.surfaceViewModel.Style.ShadingColor = this.surfaceViewModel.SelectedShadingColor;
                }

                // Thick-line type snapshot
                if ((SelectorValueSource)this.surfaceViewModel.ThicknessValueSource == SelectorValueSource.InLibrary)
                {
                    this.surfaceViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Library;
                }
                else
                {
                    this.surfaceViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.OwnStyle;
                    this.EnsureStyleCreated();
                    this.surfaceViewModel.Style.SetStrokeThickness7200Dpi(this.surfaceViewModel.SelectedThickness);
                }

                // Line style type snapshot
                if ((SelectorValueSource)this.surfaceViewModel.LineStyleValueSource == SelectorValueSource.InLibrary)
                {
                    this.surfaceViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Library;
                }
                else
                {
                    this.surfaceViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.OwnStyle;
                    this.EnsureStyleCreated();
                    this.surfaceViewModel.Style.StrokePattern = this.surfaceViewModel.SelectedLineStyle;
                }
            }

            // Color scheme special operation
            var colorSchema = this.surfaceViewModel.ColorSchema;
            // An existing color schema just takes the surface's color mode. Without one, a schema
            // is created only for Contour mode, so any other mode leaves the surface without a
            // schema.
            if (colorSchema != null)
            {
                colorSchema.ColorMode = this.surfaceViewModel.SurfaceColorMode;
            }
            else if (this.surfaceViewModel.SurfaceColorMode == SurfaceColorMode.Contour)
            {
                this.surfaceViewModel.ColorSchema = new SurfaceColorSchema { ColorMode = this.surfaceViewModel.SurfaceColorMode };
            }
        }

        /// <summary>
        /// Ensures the style.
        /// </summary>
        private void EnsureStyleCreated()
        {
            // A blank FeatureStyle is boxed onto the surface only when it has none. An existing
            // style is kept, and later assignments edit that object.
            if (this.surfaceViewModel.Style == null)
            {
                this.surfaceViewModel.Style = this.surfaceViewModel.TryBoxAdditional<IFeatureStyle>(new FeatureStyle());
            }
        }

        private void EnsureStylePickerCreated(FeatureStyleSource styleSource)
        {
            if (this.surfaceViewModel.StylePicker == null)
            {
                // The picker is seeded with the caller's default style source. An existing picker
                // is left as it is, so the argument of later calls has no effect.
                this.surfaceViewModel.StylePicker = this.surfaceViewModel.TryBoxAdditional<IFeatureStylePicker>(new FeatureStylePicker(styleSource));
            }
        }

        /// <summary>
        /// Applies available changes.
        /// </summary>
        private void OnFeaturePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new layer selection moves the LayerChanged handler from the old layer view model
            // to the new one, so at most one layer is hooked at a time.
            if (e.PropertyName == nameof(this.surfaceViewModel.SelectedLayer))
            {
                // The direct cast throws if SelectedLayer holds another type. A null selection
                // unhooks the old layer and leaves lastLayer null.
                var layer = (LayerViewModelProvider.LayerPropertyViewModel)this.surfaceViewModel.SelectedLayer;
                if (this.lastLayer != layer)
                {
                    if (this.lastLayer != null)
                    {
                        this.lastLayer.LayerChanged -= this.OnLayerPropertyChanged;
                    }

                    this.lastLayer = layer;

                    if (this.lastLayer != null)
                    {
                        this.lastLayer.LayerChanged += this.OnLayerPropertyChanged;
                    }
                }

                if (layer != null)
                {
                    // A predefined layer is stored as null on the surface, and any other layer is
                    // boxed onto it. In both cases the by-layer stroke, shading, thickness and
                    // line style are copied from the chosen layer's style.
                    this.surfaceViewModel.Layer = layer.Layer is IPredefinedLayer ? null : this.surfaceViewModel.TryBoxAdditional<ILayer>(layer.Layer);
                    this.surfaceViewModel.ByLayerStrokeColor = layer.Layer.Style.StrokeColor;
                    this.surfaceViewModel.ByLayerShadingColor = layer.Layer.Style.ShadingColor;
                    this.surfaceViewModel.ByLayerThickness = layer.Layer.Style.GetStrokeThickness7200Dpi();
                    this.surfaceViewModel.ByLayerLineStyle = layer.Layer.Style.StrokePattern;
                }
            }
            else if (e.PropertyName == nameof(this.surfaceViewModel.SurfaceColorMode))
            {
                var surfaceColorMode = this.surfaceViewModel.SurfaceColorMode;

                // Fixed shows the shading color row and Contour hides it. Other modes leave
                // visibility unchanged, and nothing happens when no shading color row was stored.
                switch (surfaceColorMode)
                {
                    case SurfaceColorMode.Fixed:
                        if (this.surfaceShadingColorPropertyDefinition == null)
                        {
                            return;
                        }

                        this.PropertyViewModel.SetVisibility(this.surfaceShadingColorPropertyDefinition, true);
                        break;
                    case SurfaceColorMode.Contour:
                        if (this.surfaceShadingColorPropertyDefinition == null)
                        {
                            return;
                        }

                        this.PropertyViewModel.SetVisibility(this.surfaceShadingColorPropertyDefinition, false);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes a layer's visibility and lock flags back to the project. The layer is cloned if
        /// read-only so the flags can be set, then saved through the layer provider as a one-item
        /// change list.
        /// </summary>
        private void OnLayerPropertyChanged(object sender, EventArgs e)
        {
            if (!(sender is LayerViewModelProvider.LayerPropertyViewModel layer))
            {
                Logger.Debug("Layer change ignored: sender is not a layer view model.");
                return;
            }

            var layerObject = layer.Layer.CloneIfReadOnly();
            layerObject.IsVisible = layer.IsVisible;
            layerObject.IsLocked = layer.IsLocked;
            Logger.Debug("OnLayerPropertyChanged");
            this.ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer> { layerObject }, null);
        }

        /// <summary>
        /// Prepares the surface.
        /// </summary>
        private void PrepareSurface()
        {
            // Reads the boxed surface from the view model, so surfaceViewModel must be set. The
            // project's layer factory decides which layer and which default layer the surface
            // belongs to.
            var surfaceObj = (ISurface)this.surfaceViewModel.BoxedObject;
            var styleFactory = this.ActiveProject.ShapeStyleFactory;
            var layerFactory = this.ActiveProject.LayerFactory;
            LayerSource layerSource;
            ShapeStyleQueryResult shapeStyleQueryResult;

            var factoryDefaultLayer = layerFactory.GetDefaultLayer(surfaceObj);
            var factoryLayer = layerFactory.GetLayer(surfaceObj, out layerSource);

            // Factory results are matched to the provider's live layers by IsIdentical. If either
            // match fails, the method returns before it changes anything on the view model.
            var layer = this.ActiveProject.LayerProvider.Layers.FirstOrDefault(l => l.IsIdentical(factoryLayer));
            if (layer == null)
            {
                return;
            }

            var defaultLayer = this.ActiveProject.LayerProvider.Layers.FirstOrDefault(l => l.IsIdentical(factoryDefaultLayer));
            if (defaultLayer == null)
            {
                return;
            }

            var layers = this.surfaceViewModel.Layers;
            var isLibraryObject = this.surfaceViewModel.IsLibraryObject();

            // By-layer values come from the matched provider layer, not from the factory result.
            this.surfaceViewModel.ByLayerStrokeColor = layer.Style.StrokeColor;
            this.surfaceViewModel.ByLayerShadingColor = layer.Style.ShadingColor;
            this.surfaceViewModel.ByLayerThickness = layer.Style.GetStrokeThickness7200Dpi();
            this.surfaceViewModel.ByLayerLineStyle = layer.Style.StrokePattern;

            // One style query feeds the code info and all four value-source setters, which run
            // before the layer list is rebuilt.
            styleFactory.GetShapeStyle(surfaceObj, out shapeStyleQueryResult);
            this.surfaceViewModel.CodeInfo = shapeStyleQueryResult.Default.CodeInfo;

            SetStrokeColor(this.surfaceViewModel, shapeStyleQueryResult);
            SetShadingColor(this.surfaceViewModel, shapeStyleQueryResult);
            SetStrokeThickness(this.surfaceViewModel, shapeStyleQueryResult);
            SetStrokeLineStyle(this.surfaceViewModel, shapeStyleQueryResult);

            // A new wrapper around the default layer is built on each call and serves as both the
            // fallback list entry and the fallback selection.
            this.surveyLayer = new LayerViewModelProvider.LayerPropertyViewModel(defaultLayer);

            // Notifications are suspended while the collection is rebuilt and restored with a
            // single Refresh, so bound controls see one reset instead of one change per add.
            layers.IsNotifying = false;
            layers.Clear();

            // Library objects list the survey layer followed by the thematic layers. Other
            // surfaces list the reference layers, filtered to the surface's data source when it
            // has one, and fall back to the survey layer only when none match.
            if (isLibraryObject)
            {
                // Always show the current survey layer
                layers.Add(this.surveyLayer);
                layers.AddRange(LayerViewModelProvider.Instance.ThematicLayers.ToList());
            }
            else
            {
                var entityDataSource = this.surfaceViewModel.DataSource();
                if (entityDataSource == null)
                {
                    layers.AddRange(LayerViewModelProvider.Instance.ReferenceLayers.ToList());
                }
                else
                {
                    layers.AddRange(LayerViewModelProvider.Instance.ReferenceLayers.Where(l => l.Layer.DataSource().IsIdentical(entityDataSource)).ToList());
                }

                if (layers.Count == 0)
                {
                    layers.Add(this.surveyLayer);
                }
            }

            layers.IsNotifying = true;
            layers.Refresh();

            // Selects the entry whose layer is identical to the matched provider layer, or the
            // survey layer when no entry matches. Setting SelectedLayer can raise
            // OnFeaturePropertyChanged, which rebinds the layer handler and copies by-layer values
            // again.
            this.surfaceViewModel.SelectedLayer = layers.OfType<LayerViewModelProvider.LayerPropertyViewModel>().FirstOrDefault(l => l.Layer.IsIdentical(layer)) ?? this.surveyLayer;
        }
    }
}
