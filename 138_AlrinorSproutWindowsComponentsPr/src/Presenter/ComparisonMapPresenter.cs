/*
 * Builds the property grid definitions for a comparison map and keeps its layer settings in sync
 * with the project. GetPropertyDefinitions stores the comparison map view model in a field that
 * every other member reads, so it has to run before the presenter is attached. It then trims or
 * extends the definition list according to the reference plane kind, the target kind, the
 * direction kind and whether tolerances can be shown, and registers a histogram flyout.
 * RefreshLayer puts a fresh layer view model on the view model's SelectedLayer and listens to it,
 * and each layer change is written back to the layer and saved. Model change messages about layers
 * or generic settings, and property changes on the view model, drive these refreshes and
 * invalidate the histogram data.
 */
#pragma warning disable 436  // because template/pattern libraries will be defined deeper in framework
using System;
using System.ComponentModel;
using Caliburn.Micro;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.Meshing.Flyouts.ViewModels;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Presenter
{
    /// <summary>
    /// Proprty grid presenter for <see cref="IComparisonMap"/>.
    /// </summary>
    internal class ComparisonMapPresenter : EntityPresenter<IComparisonMap>,
        IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Contains the <see cref="HistogramFlyoutViewModel"/>
        /// instance.
        /// </summary>
        private HistogramFlyoutViewModel comparisonMapHistogramFlyoutViewModel;

        /// <summary>
        /// Contains the <see cref="ComparisonMapViewModel"/>
        /// instance.
        /// </summary>
        private ComparisonMapViewModel comparisonMapViewModel;
        /// <summary>
        /// Initializes a new instance of the <see cref="ComparisonMapPresenter"/> class.
        /// </summary>
        /// <param name="propertyViewModel"></param>
        public ComparisonMapPresenter(PropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
        }

        /// <summary>
        /// Returns whether a flyout can be opened for the specified property definition(s).
        /// </summary>
        /// <param name="parameter">Single property definition name.</param>
        /// <returns>Returns whether a flyout can be opened for the specified property definition(s).</returns>
        public override bool CanOpenPropertyFlyout(string parameter)
        {
            // A flyout is offered only for the inspect definition name, and only after
            // GetPropertyDefinitions has stored a comparison map view model; a null parameter
            // gives false.
            return comparisonMapViewModel != null && parameter != null && (parameter.Equals(Resources.PropertyDefinitionName_EntityInspect));
        }

        /// <summary>
        /// This definition creation methos is overridden to reduced the properties
        /// after the default property definition are created.
        /// </summary>
        /// <returns></returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Stores the view model in the field that the flyout check, the attach and detach
            // handlers, the property change handler and RefreshLayer all read; a view model of
            // another type leaves the field null.
            comparisonMapViewModel = ViewModel as ComparisonMapViewModel;

            var map = comparisonMapViewModel?.BoxedObject as ComparisonMap;

            // With no comparison map behind the view model, null is returned instead of a list.
            if (map == null)
            {
                return null;
            }

            // Editing needs a checked-out surface volumes license and at least one reference and
            // one target.
            comparisonMapViewModel.CanEdit = LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) && map.References.Any() && map.Targets.Any();

            // The lambda reads the field each time it runs, so it always uses the view model that
            // was stored most recently.
            comparisonMapViewModel.ColorModeViewModel.DisplayPredicate = (o) => ComparisonMapViewModel.ColorModeDisplayPredicate(o, comparisonMapViewModel.CalculationOptions);

            List<PropertyDefinition> definitions = GetPropertyDefinitions(Resources.PropertyCategoryName_Basic);

            // Only the first reference sets the plane kind, which decides which plane geometry
            // definitions stay in the list.
            var referencePlaneKind = map.References.FirstOrDefault().PlaneKind();

            // Plane drops the height and all three points. TheodoliteAxis keeps only the height.
            // Prism keeps the first and second points. ThreePoints keeps all three points but not
            // the height. Any other kind keeps everything.
            switch (referencePlaneKind)
            {
                case ComparisonMapReferencePlaneKind.Plane:
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_PlaneHeight);
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_FirstPoint);
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_SecondPoint);
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_ThirdPoint);
                    break;
                case ComparisonMapReferencePlaneKind.TheodoliteAxis:
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_FirstPoint);
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_SecondPoint);
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_ThirdPoint);
                    break;
                case ComparisonMapReferencePlaneKind.Prism:
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_PlaneHeight);
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_ThirdPoint);
                    break;
                case ComparisonMapReferencePlaneKind.ThreePoints:
                    definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_PlaneHeight);
                    break;
                default:
                    break;
            }

            // Add specific property for colormap viewmodel.
            definitions.Add(GetPropertyDefinition(Resources.PropertyCategoryName_Appearance));

            // Acceptable tolerance definitions are added only when the view model allows tolerance
            // values; the critical one is added only for surface targets.
            if (comparisonMapViewModel.CanShowToleranceValues)
            {
                definitions.Add(GetPropertyDefinition(Resources.PropertyDefinitionName_UpperToleranceAcceptable));
                definitions.Add(GetPropertyDefinition(Resources.PropertyDefinitionName_UpperToleranceAcceptancePercent));

                if(map.TargetsKind() == ComparisonMapReferenceKind.Surface)
                { 
                    definitions.Add(GetPropertyDefinition(Resources.PropertyDefinitionName_UpperToleranceCritical));
                }
            }

            definitions.Add(GetPropertyDefinition(Resources.PropertyDefinitionName_SnapIntensity));
            definitions.Add(GetPropertyDefinition(Resources.PropertyDefinitionName_VisibleArea));
            PropertyDefinition minContourLengthPd = GetPropertyDefinition(Resources.PropertyDefinitionName_MinimumContourLength);
            definitions.Add(minContourLengthPd);
            definitions.Add(GetPropertyDefinition(Resources.PropertyDefinitionName_MaxContoursToCreate));

            // The whole Settings group is appended after the single appearance and contour
            // definitions, so it follows them in the grid.
            definitions.AddRange(GetPropertyDefinitions(Resources.PropertyDefinitionName_Settings));

            // This is the same target kind tested above, read again for the colour settings
            // choice.
            ComparisonMapReferenceKind refKind = map.TargetsKind();

            if (refKind == ComparisonMapReferenceKind.Surface)
            {
                // Perpendicular direction picks the normal-only variant of the tolerance colour
                // settings; every other direction gets the general set.
                definitions.AddRange(comparisonMapViewModel.DirectionKind() == ComparisonMapDirectionKind.Perpendicualr ?
                    GetPropertyDefinitions(Resources.PropertyDefinitionName_ColorSettings_ToleranceOnlyNormal) :
                    GetPropertyDefinitions(Resources.PropertyDefinitionName_ColorSettings_Tolerance));

                if(comparisonMapViewModel.CanShowToleranceValues)
                { 
                    definitions.AddRange(GetPropertyDefinitions(Resources.PropertyDefinitionName_ColorSettingsToleranceCommonValue));
                    definitions.AddRange(comparisonMapViewModel.DirectionKind() == ComparisonMapDirectionKind.Perpendicualr ?
                        GetPropertyDefinitions(Resources.PropertyDefinitionName_ColorSettingsToleranceCommonValue_Surface_OnlyNormal) :
                        GetPropertyDefinitions(Resources.PropertyDefinitionName_ColorSettingsToleranceCommonValue_Surface));
                }
            }

            // Shape, laser line and group targets share the shape-based tolerance colour settings;
            // a target kind is either surface or one of these, so this block and the surface block
            // never both run.
            if (refKind == ComparisonMapReferenceKind.Shape || refKind == ComparisonMapReferenceKind.LaserLine || refKind == ComparisonMapReferenceKind.Group)
            {
                definitions.AddRange(GetPropertyDefinitions(Resources.PropertyDefinitionName_ColorSettings_ToleranceShape));

                if (comparisonMapViewModel.CanShowToleranceValues)
                {
                    definitions.AddRange(GetPropertyDefinitions(Resources.PropertyDefinitionName_ColorSettingsToleranceCommonValue));

                    if(refKind == ComparisonMapReferenceKind.Shape || refKind == ComparisonMapReferenceKind.LaserLine || refKind == ComparisonMapReferenceKind.Group)
                    {
                        definitions.AddRange(GetPropertyDefinitions(Resources.PropertyDefinitionName_ColorsSettingsToleranceCommonValue_ShapeBasedOperation));
                    }
                }
            }

            // This runs after all additions, so volume above, volume below and difference volume
            // are removed from whichever groups added them whenever the direction is perpendicular
            // over a plane reference.
            if (comparisonMapViewModel.DirectionKind() == ComparisonMapDirectionKind.Perpendicualr && referencePlaneKind == ComparisonMapReferencePlaneKind.Plane)
            {
                definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_VolumeAbove);
                definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_VolumeBelow);
                definitions.RemoveWhere(pd => pd.DisplayName == Resources.PropertyDefinitionName_DifferenceVolume);
            }

            // A new flyout and flyout view model are created on each call, and the field is
            // replaced, so later invalidations reach only the latest histogram.
            var histogramFlyout = new EnhancedFlyout
            {
                Title = Resources.FlyoutTitle_Histogram,
            };

            comparisonMapHistogramFlyoutViewModel = new ComparisonMapHistogramFlyoutViewModel(DocumentContext, comparisonMapViewModel);

            // The histogram flyout is attached to the second basic category and opened from the
            // comparison results entry.
            RegisterCategoryFlyout(
                Resources.PropertyCategoryName_Basic2,
                histogramFlyout,
                comparisonMapHistogramFlyoutViewModel,
                Resources.PropertyCategoryName_ComparisonResults,
                "IMG.ICON.16X16.bin",
                Resources.ToolTip_Show_Histogram);

            return definitions;
        }

        /// <summary>
        /// The message handler when a <see cref="ModelChangedEventArgs"/>.
        /// </summary>
        /// <param name="message"></param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Reload messages are ignored entirely.
            if (message.Reload)
            {
                return;
            }

            // Only changes that involve layers or generic settings rebuild the layer view model;
            // any other model change is skipped.
            if (!message.AnyChangesOfType<Layer>() && !message.AnyChangesOfType<GenericSettings>())
            {
                return;
            }

            RefreshLayer();
        }

        /// <summary>
        /// This methode is overridden to ignore not
        /// serializble properties.
        /// </summary>
        /// <returns></returns>
        protected override BoxingContext CreateBoxingContext(PropertyGridItem item)
        {
            // The Shape properties of features and contours are excluded when the boxed object is
            // built.
            BoxingContext boxingContext = base.CreateBoxingContext(item);
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty((IFeature f) => f.Shape));
            boxingContext.IgnoredProperties.Add(TypeMetadataProvider.Instance.GetProperty((IContour c) => c.Shape));
            return boxingContext;
        }

        /// <summary>
        /// Handles the task to be performe on the entity presenter is attached.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();
            // The layer view model is rebuilt before the view model's property changes are
            // handled.
            RefreshLayer();
            // This may called several times due recreating the presenter several times.
            comparisonMapViewModel.PropertyChanged += OnComparisonMapViewModelPropertyChanged;
        }
        /// <summary>
        /// Handles the task to be performe on the entity presenter is detached.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();
            // This removes the handler that attach added, so a detached presenter no longer reacts
            // to the view model.
            comparisonMapViewModel.PropertyChanged -= OnComparisonMapViewModelPropertyChanged;
        }

        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            // Senders that are not layer property view models are ignored.
            LayerViewModelProvider.LayerPropertyViewModel layerViewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;

            if (layerViewModel == null)
            {
                return;
            }

            ILayer layer = (ILayer)layerViewModel.Layer;

            // Visibility and lock state are copied from the view model to the layer, and then only
            // that layer is saved. Saving is skipped when the perspective is not a project
            // perspective.
            layer.IsVisible = layerViewModel.IsVisible;
            layer.IsLocked = layerViewModel.IsLocked;

            (DocumentContext?.Perspective as ProjectPerspective)?.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
        }
        /// <summary>
        /// Occures if <see cref="comparisonMapViewModel"/> raises
        /// the event PropertyChanged.
        /// </summary>
        /// <param name="sender"><see cref="comparisonMapViewModel"/></param>
        /// <param name="e"><see cref="PropertyChangedEventArgs"/></param>
        private void OnComparisonMapViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (comparisonMapViewModel == null)
            {
                return;
            }

            // Changing the map type raises a ColorMode change, which reaches this handler again as
            // ColorMode and invalidates the histogram.
            if (e.PropertyName == "ComparisonMapType")
            {
                comparisonMapViewModel.NotifyOfPropertyChange("ColorMode");
                return;
            }

            if (e.PropertyName == "MinContourLength")
            {
                // The decimation tolerance follows the minimum contour length, so setting the
                // length to 0.5 also sets the tolerance to 0.5.
                comparisonMapViewModel.ContourDecimationTolerance = comparisonMapViewModel.MinContourLength;
                return;
            }

            if (e.PropertyName == "ColorMode" || e.PropertyName == "SnapIntensity")
            {
                // The null check covers the time before GetPropertyDefinitions has created the
                // histogram view model.
                comparisonMapHistogramFlyoutViewModel?.InvalidateData();
            }
        }

        /// <summary>
        /// Removes the old layer handler instance from <see cref="Layer"/> and
        /// creates a new one.
        /// </summary>
        private void RefreshLayer()
        {
            // A layer factory exists only under a project perspective; otherwise no layer is found
            // and the refresh stops early.
            LayerFactory layerFactory = null;

            if (DocumentContext.Perspective is ProjectPerspective perspective)
            {
                layerFactory = perspective.LayerFactory;
            }

            LayerViewModelProvider.LayerPropertyViewModel layerViewModel = comparisonMapViewModel.SelectedLayer as
                LayerViewModelProvider.LayerPropertyViewModel;

            if (layerViewModel != null)
            {
                // The handler is unhooked from the previous layer view model so that it no longer
                // saves changes once it is replaced.
                layerViewModel.LayerChanged -= LayerSettingsChanged;
            }

            ILayer layer = layerFactory?.GetDefaultLayer(comparisonMapViewModel);

            // When there is no layer, SelectedLayer keeps the old view model, which is now
            // unhooked, so its changes are no longer saved.
            if (layer == null)
            {
                return;
            }

            // A new layer view model is built on each refresh and hooked up only after it has been
            // assigned to SelectedLayer.
            layerViewModel = new LayerViewModelProvider.LayerPropertyViewModel(layer);

            comparisonMapViewModel.SelectedLayer = layerViewModel;

            layerViewModel.LayerChanged += LayerSettingsChanged;
        }
    }
}
