/*
 * Runs the property grid for one alignment or string line. It builds the property definitions
 * shown for the entity and keeps its code, layer and style choices in step while the user edits
 * them. Those choices are written back into the view model when modifications are applied, and
 * CreateOperation turns the result into a create or modify operation. On attach it hooks the view
 * model's PropertyChanged, the selected layer's LayerChanged and model-change messages from the
 * event aggregator, and on detach it unhooks them. PrepareAlignmentCodes fills the code and layer
 * lists and the by-layer and by-code style values that the Set helpers and ApplyStyleChanges later
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Dom.Windows.Infrastructure;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Operations;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using NLog;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using LogManager = NLog.LogManager;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presenter typed to IAlignment. It also receives ModelChangedEventArgs, but only between the
    /// Subscribe call in OnPresenterAttached and the Unsubscribe call in OnPresenterDetached.
    /// </summary>
    internal class AlignmentPresenter : EntityPresenter<IAlignment>, IHandle<ModelChangedEventArgs>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Resolved once in the constructor and reused for both subscribing and unsubscribing, so
        /// the same aggregator instance sees both calls.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Wrapper around the project's default layer for this entity, rebuilt by
        /// PrepareAlignmentCodes. It becomes the selected layer whenever no entry in the Layers
        /// list matches the resolved layer.
        /// </summary>
        private LayerViewModelProvider.LayerPropertyViewModel alignmentLayer;
        /// <summary>
        /// Typed cast of ViewModel, assigned in both GetPropertyDefinitions and
        /// OnPresenterAttached. Most private methods dereference it without a null check, so it
        /// must be set before they run.
        /// </summary>
        private AlignmentViewModel alignmentViewModel;
        /// <summary>
        /// Created only for library objects in GetPropertyDefinitions, where it is registered as
        /// the view model of the edit-attributes flyout.
        /// </summary>
        private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;
        /// <summary>
        /// The station-related definitions are kept here so RefreshAlignmentDetailsProperties can
        /// relabel them later. They are reset to null on detach.
        /// </summary>
        private PropertyDefinition equationProperty;
        /// <summary>
        /// Set at the end of GetPropertyDefinitions by matching display names. ApplyStyleChanges
        /// writes thickness and line style only when the matching definition is actually shown.
        /// </summary>
        private bool hasStrokeLineStyle;
        private bool hasStrokeThickness;
        /// <summary>
        /// The layer property view model whose LayerChanged event is currently hooked, kept so the
        /// handler can be removed when the layer changes or the presenter detaches.
        /// </summary>
        private LayerViewModelProvider.LayerPropertyViewModel lastLayer;
        /// <summary>
        /// Written only in the create or convert branch of CreateOperation, together with the
        /// entity that operation creates.
        /// </summary>
        private IOperation lastOperation;
        private IEntity lastOperationEntity;
        /// <summary>
        /// Attributes returned by CodeInfoViewModel.GetLooseCodes when the code drop-down is first
        /// built. They are passed on to PruneAttributes when the code changes and to UpdateCode
        /// when changes are applied.
        /// </summary>
        private IDictionary<string, object> looseCodes;
        /// <summary>
        /// Created only when the alignment has at least one station equation.
        /// </summary>
        private PropertyDefinition modifiedStartProperty;
        /// <summary>
        /// The point-of-interest definitions are filled only when the first selected item carries
        /// an IPoint3 selection extension. UpdateCoordinateOrder reorders them.
        /// </summary>
        private PropertyDefinition pointOfInterestEastingProperty;
        private PropertyDefinition pointOfInterestNorthingProperty;
        /// <summary>
        /// Id of the highlight rectangle drawn for the point of interest, generated on attach.
        /// Detach uses it to remove exactly that overlay shape.
        /// </summary>
        private string selectedpointOfInterestOverlayId;
        private PropertyDefinition startProperty;

        public AlignmentPresenter(ProjectPropertyGridViewModel propertyViewModel)
            : base(propertyViewModel)
        {
            // The export is fetched from the current service provider and unwrapped with Value
            // immediately, not lazily when first used.
            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        /// <inheritdoc />
        public override bool CanConvert
        {
            // Returns true with no condition on the entity or its state.
            get { return true; }
        }

        /// <inheritdoc />
        public override ICollection<Operation> ApplyModifications()
        {
            // Runs three steps in a fixed order: layer choice, then code, then style sources. Each
            // step writes straight into alignmentViewModel, and the method returns null rather
            // than a collection of operations.
            ApplyLayerChanges();
            ApplyCodeChanges();
            ApplyStyleChanges();
            return null;
        }

        /// <inheritdoc />
        public override bool CanOpenPropertyFlyout(string parameter)
        {
            // Only the edit-attributes flyout has a condition attached; any other parameter is
            // allowed unconditionally.
            if (string.Equals(parameter, "PropertyDefinition_EditAttributes"))
            {
                // A missing selection or the NoCode placeholder means there is nothing to edit, so
                // the flyout stays closed.
                var code = (CodeInfoViewModel)alignmentViewModel.SelectedCode;
                if (code == null || code == CodeInfoViewModel.NoCode)
                {
                    return false;
                }

                // Attributes can come from the code definition or from the alignment's own code
                // instance, and either being non-empty is enough. For example, a code with 0
                // defined attributes but an instance holding 2 gives true.
                var codeAttributes = code.CodeInfo?.Code.Attributes;
                var hasCodeAttributes = codeAttributes != null && codeAttributes.Count > 0;
                var instanceAttributes = alignmentViewModel.CodeInstance?.Attributes;
                var hasInstanceAttributes = instanceAttributes != null && alignmentViewModel.CodeInstance.Attributes.Count > 0;
                // Both flags are already computed, so the non-short-circuit | gives the same
                // result as || here.
                return hasCodeAttributes | hasInstanceAttributes;
            }

            return true;
        }

        /// <inheritdoc />
        public override Operation CreateOperation()
        {
            var viewModel = (ISproutDomainViewModel)ViewModel;
            // Commit is called first so that the modify or create operation below is built from
            // the committed state of the view model.
            viewModel.Commit();

            List<Operation> ops = new List<Operation>();
            // In create or convert mode the boxed entity becomes a create operation, and the
            // operation and entity are remembered in fields.
            if (IsCreateObjectMode || IsConvertObjectMode)
            {
                var createdOperation = Operation.Factory.NewCreateOperation((IEntity)viewModel.BoxedObject);
                lastOperation = createdOperation;
                lastOperationEntity = (IEntity)viewModel.BoxedObject;
                ops.Add(createdOperation);
            }
            else
            {
                // In edit mode the factory derives a modify operation from the view model. It is
                // added only when the factory returns one.
                var op = Operation.Factory.NewModifyOperation(viewModel);
                if (op != null)
                {
                    ops.Add(op);
                }
            }

            // The list holds zero or one operation at this point, and the factory decides whether
            // a single or composite operation is returned.
            return Operation.Factory.NewSingleOrCompositeOperation(ops);
        }

        /// <inheritdoc />
        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            // Binds two commands: delete-active-item, which has its own can-execute check, and
            // point-of-interest-to-library-point.
            return new List<CommandBinding>
                (
                    new[]
                    {
                        new CommandBinding
                            (
                            Commands.DeleteActiveItem,
                            DeleteActiveItem,
                            CanDeleteActiveItem
                            ),
                        new CommandBinding
                            (
                            Commands.AlignmentPointOfInterestToLibraryPoint,
                            AlignmentPointOfInterestToLibraryPoint
                            )
                    }
                );
        }

        /// <inheritdoc />
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            var alignment = this.ViewModel;
            // The field is set here before PrepareViewModel, which reads it to register the
            // validation rule and refresh string line details.
            this.alignmentViewModel = (AlignmentViewModel)alignment;
            this.PrepareViewModel();

            var alignmentPropertyDefinitions = new List<PropertyDefinition>();
            // The heading definition depends on whether the entity is a string line or an
            // alignment.
            if (alignment.IsStringLine())
            {
                alignmentPropertyDefinitions.Add(this.GetPropertyDefinition("PropertyDefinition_StringlineDetails"));
            }
            else
            {
                alignmentPropertyDefinitions.Add(this.GetPropertyDefinition("PropertyDefinition_AlignmentDetails"));
            }

            // Count and length appear for every entity kind.
            alignmentPropertyDefinitions.AddRange(this.GetPropertyDefinitions("PropertyDefinition_Count,PropertyDefinition_Length"));

            // Alignments get the chainage definitions. An edit button is added to the category
            // only when CanEditAlignment passes its license and type checks.
            if (alignmentViewModel.IsAlignment())
            {
                alignmentPropertyDefinitions.AddRange(this.GetAlignmentDetailProperties());

                if (this.CanEditAlignment())
                {
                    this.RegisterCategoryButton(new DelegateCommand(this.EditAlignment), null, 1, tooltip: Resources.Tooltip_EditAlignment);
                }
            }
            else if (alignmentViewModel.IsStringLine())
            {
                // String lines instead get their checked state and relative length.
                alignmentPropertyDefinitions.AddRange(this.GetPropertyDefinitions("PropertyDefinition_StringlineChecked,PropertyDefinition_RelativeLength"));
            }

            // The point of interest comes from the first selected item's selection extension.
            // Storing it on the view model is what makes OnPresenterAttached draw the highlight
            // rectangle.
            var pointOfInterestFeatures = this.DocumentContext.SelectionManager.SelectedItems.FirstOrDefault()?.SelectionExtension as IPoint3;
            if (pointOfInterestFeatures != null)
            {
                alignmentViewModel.PointOfInterest = pointOfInterestFeatures;
                var pointOfInterestPointsDefinition = this.GetPropertyDefinitions("PropertyDefinition_PointOfInterestEasting,PropertyDefinition_PointOfInterestNorthing,PropertyDefinition_PointOfInterestElevation");
                // Index 0 is easting and index 1 is northing, matching the order of the names in
                // the comma-separated list; the elevation at index 2 is not kept.
                pointOfInterestEastingProperty = pointOfInterestPointsDefinition[0];
                pointOfInterestNorthingProperty = pointOfInterestPointsDefinition[1];
                alignmentPropertyDefinitions.AddRange(pointOfInterestPointsDefinition);
            }

            alignmentPropertyDefinitions.AddRange(this.GetPropertyDefinitions("PropertyDefinition_Revision"));
            alignmentPropertyDefinitions.AddRange(this.GetPropertyDefinitions("UNREADABLE_PROPERTY_DEFINITIONS"));

            // For library objects the attribute flyout is anchored to the last definition added so
            // far, which is the last one from the group requested just above.
            if (alignment.IsLibraryObject())
            {
                var editCodeAttributesFlyout = new EnhancedFlyout
                {
                    Title = Resources.FlyoutTitle_EditCodeAttributes
                };
                this.editCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel(alignmentViewModel);
                this.RegisterPropertyFlyout("PropertyDefinition_EditAttributes", editCodeAttributesFlyout, this.editCodeAttributesFlyoutViewModel, alignmentPropertyDefinitions[alignmentPropertyDefinitions.Count - 1]);
            }

            // Null display names are treated as empty strings, so a definition without a name
            // never matches.
            this.hasStrokeThickness = alignmentPropertyDefinitions.Any(d => ((string)d.DisplayName ?? string.Empty).Equals(Resources.PropertyDefinitionName_StrokeThickness));
            this.hasStrokeLineStyle = alignmentPropertyDefinitions.Any(d => ((string)d.DisplayName ?? string.Empty).Equals(Resources.PropertyDefinitionName_StrokeLineStyle));

            return alignmentPropertyDefinitions;
        }

        /// <inheritdoc />
        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            // Once the attribute flyout is accepted, the attribute summary is rebuilt.
            // Error-change notifications are then raised for every property the validation context
            // tracks, so validation results shown in the grid are evaluated again.
            if (flyoutId == "PropertyDefinition_EditAttributes")
            {
                var validator = this.alignmentViewModel;
                CodeInfoViewModel.RefreshCodeAttributeSummary(this.alignmentViewModel);
                if (validator == null)
                {
                    return;
                }

                foreach (var propertyName in ((IValidationAggregator)validator).ValidationContext.GetValidatedProperties(validator))
                {
                    validator.NotifyOfErrorChange(propertyName);
                }
            }
        }

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Reload messages are ignored, and so is any message that arrives before a view model
            // has been bound.
            if (message.Reload || this.alignmentViewModel == null)
            {
                return;
            }

            // Only changes to layers, code lookup tables, code tables, generic settings or roads
            // can affect what this presenter shows. A message that changes only other entity types
            // returns early.
            if (!message.AnyChangesOfType<Layer>()
                && !message.AnyChangesOfType<CodeLookupTable>()
                && !message.AnyChangesOfType<CodeTable>()
                && !message.AnyChangesOfType<GenericSettings>()
                && !message.AnyChangesOfType<Dom.Infrastructure.Road.Road>())
            {
                return;
            }

            // Codes and layers are re-prepared, station labels are refreshed and string line
            // details are reloaded, in that order.
            this.PrepareAlignmentCodes(this.alignmentViewModel);
            this.RefreshAlignmentDetailsProperties();
            this.RefreshStringlineDetails();
        }

        /// <summary>
        /// Marks the shading colour as custom and copies the style's current shading colour into
        /// the selector, so the selector shows the stored value.
        /// </summary>
        internal static void SetCustomShadingColor(IFeatureViewModel featureViewModel)
        {
            featureViewModel.SelectedShadingColor = featureViewModel.Style.ShadingColor;
            featureViewModel.ShadingColorValueSource = SelectorValueSource.Custom;
        }

        /// <summary>
        /// Same as the shading variant, but for the stroke colour.
        /// </summary>
        internal static void SetCustomStrokeColor(IFeatureViewModel featureViewModel)
        {
            featureViewModel.SelectedStrokeColor = featureViewModel.Style.StrokeColor;
            featureViewModel.StrokeColorValueSource = SelectorValueSource.Custom;
        }

        /// <summary>
        /// Called when the presenter is attached to the property grid view model.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            // Base attach runs first, then the view model is read again from ViewModel.
            base.OnPresenterAttached();

            this.alignmentViewModel = (AlignmentViewModel)this.ViewModel;
            // When a point of interest exists, any virtual overlay shapes are cleared. A 10 by 10
            // rectangle is then drawn at the point on the highlighting layer, using the
            // highlighting layer's style, under a fresh GUID id.
            if (this.alignmentViewModel.PointOfInterest != null)
            {
                var highlightingLayer = (IPredefinedLayer)this.ActiveProject.PredefinedLayers.Highlighting;
                this.selectedpointOfInterestOverlayId = Guid.NewGuid().ToString();
                ProjectDisplayManager.ShapeManager.ClearVirtualOverlayShapes();
                ProjectDisplayManager.ShapeManager.ShowVirtualOverlayShapes(
                    new List<OverlayShape>
                        {
                            new OverlayRectangle(
                                10,
                                10,
                                this.alignmentViewModel.PointOfInterest,
                                highlightingLayer,
                                (IShapeStyle)highlightingLayer.Style)
                                {
                                    Id = this.selectedpointOfInterestOverlayId
                                }
                        });
            }

            // Layer changes are tracked only when the selected layer is a layer property view
            // model; any other type is logged and ignored.
            if (this.alignmentViewModel.SelectedLayer != null)
            {
                var layerVM = this.alignmentViewModel.SelectedLayer as LayerViewModelProvider.LayerPropertyViewModel;
                if (layerVM == null)
                {
                    Logger.Debug("The selected layer is not a layer property view model");
                }
                else
                {
                    layerVM.LayerChanged += this.OnLayerPropertyChanged;
                    this.lastLayer = layerVM;
                    Logger.Debug("Listening to changes of the selected layer");
                }
            }

            // The property-changed handler is hooked before PrepareAlignmentCodes runs, so the
            // SelectedCode and SelectedLayer assignments made there are delivered to
            // OnAlignmentPropertyChanged.
            this.alignmentViewModel.PropertyChanged += this.OnAlignmentPropertyChanged;
            this.PrepareAlignmentCodes(this.alignmentViewModel);
            this.eventAggregator.Subscribe(this);
            this.RefreshAlignmentDetailsProperties();

            // Applies the project's coordinate order to the easting and northing definitions.
            this.UpdateCoordinateOrder(ActiveProject.ProjectSettings.Current);
        }

        /// <summary>
        /// Called when the presenter is detached from the property grid view model.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();

            // Remove temporary overlay shape for selected point of Interest
            if (!string.IsNullOrEmpty(this.selectedpointOfInterestOverlayId))
            {
                var shapeManager = ProjectDisplayManager.ShapeManager;
                if (null != shapeManager)
                {
                    shapeManager.ClearVirtualOverlayShape(this.selectedpointOfInterestOverlayId);
                }
            }

            // Both event handlers are removed before the preview is cleared.
            if (this.alignmentViewModel != null)
            {
                this.alignmentViewModel.PropertyChanged -= this.OnAlignmentPropertyChanged;

                if (this.lastLayer != null)
                {
                    this.lastLayer.LayerChanged -= this.OnLayerPropertyChanged;
                }

                ClearPreview();
            }

            // Unsubscribing stops model-change messages from reaching a detached presenter.
            this.eventAggregator.Unsubscribe(this);

            // With all three references null, RefreshAlignmentDetailsProperties returns at once
            // until GetAlignmentDetailProperties recreates them.
            this.startProperty = null;
            this.modifiedStartProperty = null;
            this.equationProperty = null;
        }

        /// <summary>
        /// Called when the presenter is to process settings of project change
        /// </summary>
        protected override void OnProjectSettingsChanged()
        {
            // The current project settings are read before the base handler runs, and the
            // coordinate order is then applied from that snapshot.
            var projectSettings = ((ProjectPerspective)this.ActiveProject).ProjectSettings.Current;

            base.OnProjectSettingsChanged();

            this.UpdateCoordinateOrder(projectSettings);
        }

        /// <summary>
        /// Clears the shape manager's temporary shapes through a single call that takes no id.
        /// </summary>
        private static void ClearPreview()
        {
            // Remove temporary overlay shape for preview
            ProjectDisplayManager.ShapeManager.ClearTemporaryShapes();
        }

        /// <summary>
        /// Maps the shading colour's style source to a selector value source, using the
        /// shading-specific result when present and the default result otherwise. Custom copies the
        /// current colour, Code gives ByCode, and any other source, for example Layer, gives
        /// FeatureStyle.
        /// </summary>
        private static void SetShadingColor(object alignmentViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            switch ((shapeStyleQueryResult.ShadingColor ?? shapeStyleQueryResult.Default).FeatureStyleSource)
            {
                case FeatureStyleSource.Custom:
                    SetCustomShadingColor((IFeatureViewModel)alignmentViewModel);
                    break;
                case FeatureStyleSource.Code:
                    ((FeatureEntityViewModel)alignmentViewModel).ShadingColorValueSource = SelectorValueSource.ByCode;
                    break;
                default:
                    ((FeatureEntityViewModel)alignmentViewModel).ShadingColorValueSource = SelectorValueSource.FeatureStyle;
                    break;
            }
        }

        /// <summary>
        /// First maps the stroke colour source, using the stroke result when present and the
        /// default otherwise. If the default result's styleable is an alignment view model with a
        /// style picker, the picker's StrokeColorSource then overrides that first mapping. For
        /// example, a query result of Layer with a picker set to Code ends as ByCode.
        /// </summary>
        private static void SetStrokeColor(object alignmentViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            switch ((shapeStyleQueryResult.StrokeColor ?? shapeStyleQueryResult.Default).FeatureStyleSource)
            {
                case FeatureStyleSource.Custom:
                    SetCustomStrokeColor((IFeatureViewModel)alignmentViewModel);
                    break;
                case FeatureStyleSource.Code:
                    ((FeatureEntityViewModel)alignmentViewModel).StrokeColorValueSource = SelectorValueSource.ByCode;
                    break;
                default:
                    ((FeatureEntityViewModel)alignmentViewModel).StrokeColorValueSource = SelectorValueSource.FeatureStyle;
                    break;
            }

            var alignmentEntityViewModel = shapeStyleQueryResult.Default.Styleable as AlignmentViewModel;
            if (alignmentEntityViewModel?.StylePicker == null)
            {
                return;
            }

            switch (alignmentEntityViewModel.StylePicker.StrokeColorSource)
            {
                case FeatureStyleSource.Custom:
                    SetCustomStrokeColor((IFeatureViewModel)alignmentViewModel);
                    break;
                case FeatureStyleSource.Code:
                    ((FeatureEntityViewModel)alignmentViewModel).StrokeColorValueSource = SelectorValueSource.ByCode;
                    break;
                default:
                    ((FeatureEntityViewModel)alignmentViewModel).StrokeColorValueSource = SelectorValueSource.FeatureStyle;
                    break;
            }
        }

        /// <summary>
        /// Line-style counterpart of SetStrokeColor: the query result is mapped first and the style
        /// picker of the styleable overrides it when present. Custom also copies the style's stroke
        /// pattern into SelectedLineStyle.
        /// </summary>
        private static void SetStrokeLineStyle(object alignmentViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            var featureViewModel = (FeatureEntityViewModel)alignmentViewModel;

            switch ((shapeStyleQueryResult.StrokePattern ?? shapeStyleQueryResult.Default).FeatureStyleSource)
            {
                case FeatureStyleSource.Custom:
                    featureViewModel.LineStyleValueSource = SelectorValueSource.Custom;
                    featureViewModel.SelectedLineStyle = featureViewModel.Style.StrokePattern;
                    break;
                case FeatureStyleSource.Code:
                    featureViewModel.LineStyleValueSource = SelectorValueSource.ByCode;
                    break;
                default:
                    featureViewModel.LineStyleValueSource = SelectorValueSource.FeatureStyle;
                    break;
            }

            var alignmentEntityViewModel = shapeStyleQueryResult.Default.Styleable as AlignmentViewModel;
            if (alignmentEntityViewModel?.StylePicker == null)
            {
                return;
            }

            switch (alignmentEntityViewModel.StylePicker.StrokePatternSource)
            {
                case FeatureStyleSource.Custom:
                    featureViewModel.LineStyleValueSource = SelectorValueSource.Custom;
                    featureViewModel.SelectedLineStyle = featureViewModel.Style.StrokePattern;
                    break;
                case FeatureStyleSource.Code:
                    featureViewModel.LineStyleValueSource = SelectorValueSource.ByCode;
                    break;
                default:
                    featureViewModel.LineStyleValueSource = SelectorValueSource.FeatureStyle;
                    break;
            }
        }

        /// <summary>
        /// Thickness counterpart of SetStrokeColor. Custom copies the style's thickness, read
        /// through GetStrokeThickness7200Dpi, into SelectedThickness, and the style picker, when
        /// present, has the final say.
        /// </summary>
        private static void SetStrokeThickness(object alignmentViewModel, ShapeStyleQueryResult shapeStyleQueryResult)
        {
            var featureViewModel = (FeatureEntityViewModel)alignmentViewModel;

            switch ((shapeStyleQueryResult.StrokeThickness ?? shapeStyleQueryResult.Default).FeatureStyleSource)
            {
                case FeatureStyleSource.Custom:
                    featureViewModel.ThicknessValueSource = SelectorValueSource.Custom;
                    featureViewModel.SelectedThickness = featureViewModel.Style.GetStrokeThickness7200Dpi();
                    break;
                case FeatureStyleSource.Code:
                    featureViewModel.ThicknessValueSource = SelectorValueSource.ByCode;
                    break;
                default:
                    featureViewModel.ThicknessValueSource = SelectorValueSource.FeatureStyle;
                    break;
            }

            var alignmentEntityViewModel = shapeStyleQueryResult.Default.Styleable as AlignmentViewModel;
            if (alignmentEntityViewModel?.StylePicker == null)
            {
                return;
            }

            switch (alignmentEntityViewModel.StylePicker.StrokeThicknessSource)
            {
                case FeatureStyleSource.Custom:
                    featureViewModel.ThicknessValueSource = SelectorValueSource.Custom;
                    featureViewModel.SelectedThickness = featureViewModel.Style.GetStrokeThickness7200Dpi();
                    break;
                case FeatureStyleSource.Code:
                    featureViewModel.ThicknessValueSource = SelectorValueSource.ByCode;
                    break;
                default:
                    featureViewModel.ThicknessValueSource = SelectorValueSource.FeatureStyle;
                    break;
            }
        }

        private void AlignmentPointOfInterestToLibraryPoint(object sender, ExecutedRoutedEventArgs e)
        {
            // Without a point of interest there is nothing to convert, so the command does
            // nothing.
            var pointOfInterest = this.alignmentViewModel?.PointOfInterest;
            if (pointOfInterest == null)
            {
                return;
            }

            // The new point sits at the point of interest on the local grid with role
            // POINT_IN_SWINGLINE. Its id is generated by the project name builder from a resource
            // prefix, and it is stamped as user-entered with the current local time.
            var libraryPoint = new TechnicalPoint
                                    {
                                        Position = new Position(
                                                           CoordinateReferenceSystem.LocalGrid,
                                                           this.alignmentViewModel.PointOfInterest),
                                        PointRole = PointRole.POINT_IN_SWINGLINE,
                                        AbstractPoint = new AbstractPoint(
                                            ((EntityNameBuilder)this.ActiveProject.NameBuilder)
                                                .CreateNewPointId(
                                                    Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources
                                                        .RibbonBar_NewPoint)),
                                        DataSource = DataSource.UserEntered,
                                        DateTime = DateTime.Now
                                    };
            // The point is handed to a command looked up by its full name string instead of being
            // added to the project here.
            CommandProvider.Instance.ExecuteCommand(
                    "Alrinor.Sprout.Windows.Components.Points.Commands.AlignmentPointOfInterestToLibraryPoint",
                    libraryPoint
                );
        }

        private void ApplyCodeChanges()
        {
            // Uses the loose codes collected when the code drop-down was built, so attributes that
            // do not belong to the current code are passed along with it.
            CodeInfoViewModel.UpdateCode(this.alignmentViewModel, this.looseCodes);
        }

        private void ApplyLayerChanges()
        {
            // Looks up the layer the automatic rule would give this alignment, and compares the
            // view model's explicit layer against it.
            var alignment = (IAlignment)this.alignmentViewModel.BoxedObject;

            LayerSource layerSource;
            CodeInfo codeInfo;
            var layer = ((LayerFactory)this.ActiveProject.LayerFactory).GetLayer(
                alignment,
                LayerSource.Auto,
                out layerSource,
                out codeInfo);

            // Rules: an explicit layer that differs from the automatic one is left as the user
            // chose it, including its LayerSource. An explicit layer equal to the automatic one is
            // synced to the entity's stored layer and marked Auto. For example, explicit "Roads"
            // with automatic "Roads" becomes Auto.
            if (this.alignmentViewModel.Layer != null)
            {
                if (!this.alignmentViewModel.Layer.IsIdentical(layer))
                {
                    return;
                }

                if (!this.alignmentViewModel.Layer.IsIdentical(alignment.Layer))
                {
                    this.alignmentViewModel.Layer = alignment.Layer;
                }

                if (this.alignmentViewModel.LayerSource != LayerSource.Auto)
                {
                    this.alignmentViewModel.LayerSource = LayerSource.Auto;
                }
            }
            else if (layer is IPredefinedLayer)
            {
                if (this.alignmentViewModel.LayerSource != LayerSource.Auto)
                {
                    this.alignmentViewModel.LayerSource = LayerSource.Auto;
                }
            }
            else if (this.alignmentViewModel.LayerSource != LayerSource.LayerSelection)
            {
                this.alignmentViewModel.LayerSource = LayerSource.LayerSelection;
            }
        }

        private void ApplyStyleChanges()
        {
            // When a style picker already exists, each selector is mapped straight onto it: ByCode
            // to Code, FeatureStyle to Layer, and anything else to Custom. Custom also copies the
            // selected value into a style that is created on demand.
            if (this.alignmentViewModel.StylePicker != null)
            {
                if ((SelectorValueSource)this.alignmentViewModel.StrokeColorValueSource == SelectorValueSource.ByCode)
                {
                    this.alignmentViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Code;
                }
                else if ((SelectorValueSource)this.alignmentViewModel.StrokeColorValueSource == SelectorValueSource.FeatureStyle)
                {
                    this.alignmentViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Layer;
                }
                else
                {
                    this.alignmentViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Custom;
                    this.EnsureStyleCreated();
                    this.alignmentViewModel.Style.StrokeColor = this.alignmentViewModel.SelectedStrokeColor;
                }

                // Shading always follows the stroke colour source. When it is Custom, the shading
                // colour is set equal to the stroke colour.
                this.alignmentViewModel.StylePicker.ShadingColorSource = this.alignmentViewModel.StylePicker.StrokeColorSource;
                if (this.alignmentViewModel.StylePicker.StrokeColorSource == FeatureStyleSource.Custom)
                {
                    this.alignmentViewModel.Style.ShadingColor = this.alignmentViewModel.Style.StrokeColor;
                }

                // Thickness and line style are written only when their definitions are shown, so
                // hidden selectors never override stored values.
                if (this.hasStrokeThickness)
                {
                    if ((SelectorValueSource)this.alignmentViewModel.ThicknessValueSource == SelectorValueSource.ByCode)
                    {
                        this.alignmentViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Code;
                    }
                    else if ((SelectorValueSource)this.alignmentViewModel.ThicknessValueSource == SelectorValueSource.FeatureStyle)
                    {
                        this.alignmentViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Layer;
                    }
                    else
                    {
                        this.alignmentViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Custom;
                        this.EnsureStyleCreated();
                        this.alignmentViewModel.Style.SetStrokeThickness7200Dpi(this.alignmentViewModel.SelectedThickness);
                    }
                }

                if (this.hasStrokeLineStyle)
                {
                    if ((SelectorValueSource)this.alignmentViewModel.LineStyleValueSource == SelectorValueSource.ByCode)
                    {
                        this.alignmentViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Code;
                    }
                    else if ((SelectorValueSource)this.alignmentViewModel.LineStyleValueSource == SelectorValueSource.FeatureStyle)
                    {
                        this.alignmentViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Layer;
                    }
                    else
                    {
                        this.alignmentViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Custom;
                        this.EnsureStyleCreated();
                        this.alignmentViewModel.Style.StrokePattern = this.alignmentViewModel.SelectedLineStyle;
                    }
                }

                // The picker path ends here; the code below runs only for alignments without a
                // style picker.
                return;
            }

            ShapeStyleQueryResult shapeStyleQueryResult;
            // Without a picker, the effective style is queried so that each selection can be
            // compared against the source the feature already gets by default.
            this.ActiveProject.ShapeStyleFactory.GetShapeStyle(this.alignmentViewModel, out shapeStyleQueryResult);
            var defaultStyleSource = shapeStyleQueryResult.Default.FeatureStyleSource;

            // A picker is created only when a selection differs from the default source, and it is
            // seeded with that default so untouched aspects keep it. For example, with a Layer
            // default and stroke set to ByCode, the picker gets stroke Code and shading, thickness
            // and pattern Layer. Choosing Custom with the same colour as a custom default writes
            // nothing.
            if ((SelectorValueSource)this.alignmentViewModel.StrokeColorValueSource == SelectorValueSource.ByCode)
            {
                if (defaultStyleSource != FeatureStyleSource.Code)
                {
                    this.EnsureStylePickerCreated(defaultStyleSource);
                    this.alignmentViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Code;
                    this.alignmentViewModel.StylePicker.ShadingColorSource = defaultStyleSource;
                    this.alignmentViewModel.StylePicker.StrokeThicknessSource = defaultStyleSource;
                    this.alignmentViewModel.StylePicker.StrokePatternSource = defaultStyleSource;
                }
            }
            else if ((SelectorValueSource)this.alignmentViewModel.StrokeColorValueSource == SelectorValueSource.FeatureStyle)
            {
                if (defaultStyleSource != FeatureStyleSource.Layer)
                {
                    this.EnsureStylePickerCreated(defaultStyleSource);
                    this.alignmentViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Layer;
                }
            }
            else if (defaultStyleSource != FeatureStyleSource.Custom
                     || !this.alignmentViewModel.Style.StrokeColor.Equals(this.alignmentViewModel.SelectedStrokeColor))
            {
                // Update and commit the stroke color to the feature
                this.EnsureStylePickerCreated(defaultStyleSource);
                this.EnsureStyleCreated();
                this.alignmentViewModel.StylePicker.StrokeColorSource = FeatureStyleSource.Custom;
                this.alignmentViewModel.Style.StrokeColor = this.alignmentViewModel.SelectedStrokeColor;
            }

            // The picker may still be null when every selection matched the default. In that case
            // shading is not touched.
            if (this.alignmentViewModel.StylePicker != null)
            {
                this.alignmentViewModel.StylePicker.ShadingColorSource = this.alignmentViewModel.StylePicker.StrokeColorSource;
                if (this.alignmentViewModel.StylePicker.StrokeColorSource == FeatureStyleSource.Custom)
                {
                    this.alignmentViewModel.Style.ShadingColor = this.alignmentViewModel.Style.StrokeColor;
                }
            }

            // Same comparison against the default source for thickness. A custom thickness is
            // written only when the default is not custom or the value differs.
            if (this.hasStrokeThickness)
            {
                if ((SelectorValueSource)this.alignmentViewModel.ThicknessValueSource == SelectorValueSource.ByCode)
                {
                    if (defaultStyleSource != FeatureStyleSource.Code)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.alignmentViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Code;
                    }
                }
                else if ((SelectorValueSource)this.alignmentViewModel.ThicknessValueSource == SelectorValueSource.FeatureStyle)
                {
                    if (defaultStyleSource != FeatureStyleSource.Layer)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.alignmentViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Layer;
                    }
                }
                else if (defaultStyleSource != FeatureStyleSource.Custom
                         || this.alignmentViewModel.Style.GetStrokeThickness7200Dpi() != this.alignmentViewModel.SelectedThickness)
                {
                    // Update the backing store
                    this.EnsureStylePickerCreated(defaultStyleSource);
                    this.EnsureStyleCreated();
                    this.alignmentViewModel.StylePicker.StrokeThicknessSource = FeatureStyleSource.Custom;
                    this.alignmentViewModel.Style.SetStrokeThickness7200Dpi(this.alignmentViewModel.SelectedThickness);
                }
            }

            // Same comparison against the default source for line style. A custom pattern is
            // written only when the default is not custom or the pattern differs.
            if (this.hasStrokeLineStyle)
            {
                if ((SelectorValueSource)this.alignmentViewModel.LineStyleValueSource == SelectorValueSource.ByCode)
                {
                    if (defaultStyleSource != FeatureStyleSource.Code)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.alignmentViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Code;
                    }
                }
                else if ((SelectorValueSource)this.alignmentViewModel.LineStyleValueSource == SelectorValueSource.FeatureStyle)
                {
                    if (defaultStyleSource != FeatureStyleSource.Layer)
                    {
                        this.EnsureStylePickerCreated(defaultStyleSource);
                        this.alignmentViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Layer;
                    }
                }
                else if (defaultStyleSource != FeatureStyleSource.Custom
                         || this.alignmentViewModel.Style.StrokePattern != this.alignmentViewModel.SelectedLineStyle)
                {
                    // Update and commit the style pattern to the feature
                    this.EnsureStylePickerCreated(defaultStyleSource);
                    this.EnsureStyleCreated();
                    this.alignmentViewModel.StylePicker.StrokePatternSource = FeatureStyleSource.Custom;
                    this.alignmentViewModel.Style.StrokePattern = this.alignmentViewModel.SelectedLineStyle;
                }
            }
        }

        private void CanDeleteActiveItem(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // Routing is stopped so no outer binding decides. Delete is enabled only once a view
            // model is bound and the presenter is not in create mode.
            canExecuteRoutedEventArgs.ContinueRouting = false;
            canExecuteRoutedEventArgs.CanExecute = this.alignmentViewModel != null && !this.IsCreateObjectMode;
        }

        private bool CanEditAlignment()
        {
            // The infrastructure feature license is checked out first. Without it the edit button
            // is never registered.
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Infrastructure))
            {
                return false;
            }

            if (this.alignmentViewModel == null)
            {
                return false;
            }

            return this.alignmentViewModel.IsAlignment();
        }

        private void DeleteActiveItem(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // Nothing happens before a view model is bound; otherwise the handler calls Apply on
            // the property grid view model.
            if (this.alignmentViewModel == null)
            {
                return;
            }

            ((PropertyGridViewModel)this.PropertyViewModel).Apply();
        }

        private void EditAlignment(object parameter)
        {
            // The edit command is created from its name string, and a null result leaves the call
            // doing nothing.
            var editCommand = ApplicationCommand.Create("Alrinor.Sprout.Alignement.Commands.EditAlignment", true);

            if (editCommand == null)
            {
                return;
            }

            // The command receives the document context and the alignment entity wrapped through
            // ObjectProvider.TryCreate.
            editCommand.Execute(new InfrastructureParameters(this.ProjectDocumentContext, ObjectProvider<IAlignment>.TryCreate(this.alignmentViewModel.BoxedObject)));
        }

        private void EnsureStyleCreated()
        {
            // A new FeatureStyle is boxed onto the view model only when none exists, so callers
            // can then write into Style directly.
            if (this.alignmentViewModel.Style == null)
            {
                this.alignmentViewModel.Style = this.alignmentViewModel.TryBoxAdditional<IFeatureStyle>(new FeatureStyle());
            }
        }

        private void EnsureStylePickerCreated(FeatureStyleSource styleSource)
        {
            // The styleSource argument seeds only a newly created picker; an existing picker is
            // left untouched and the argument is ignored.
            if (this.alignmentViewModel.StylePicker == null)
            {
                this.alignmentViewModel.StylePicker = this.alignmentViewModel.TryBoxAdditional<IFeatureStylePicker>(new FeatureStylePicker(styleSource));
            }
        }

        /// <summary>
        /// Method to get properties of alignment self details
        /// </summary>
        /// <returns>Alignment details to be added to property grid</returns>
        private IEnumerable<PropertyDefinition> GetAlignmentDetailProperties()
        {
            // Builds the definitions in the order chain start, modified start, equation, chain
            // length. It keeps references to the first three so they can be relabelled later.
            List<PropertyDefinition> alignmentDetailsPropertyDefinitions = new List<PropertyDefinition>();
            this.startProperty = this.GetPropertyDefinition("PropertyDefinition_ChainStart");
            alignmentDetailsPropertyDefinitions.Add(this.startProperty);
            // A null StationEquations list makes the lifted comparison false, so the
            // modified-start definition is skipped just as it is for an empty list.
            if (this.alignmentViewModel.StationEquations?.Count > 0)
            {
                this.modifiedStartProperty = this.GetPropertyDefinition("PropertyDefinition_ModifiedChainStart");
                alignmentDetailsPropertyDefinitions.Add(this.modifiedStartProperty);
            }
            this.equationProperty = this.GetPropertyDefinition("PropertyDefinition_Equation");
            alignmentDetailsPropertyDefinitions.Add(this.equationProperty);
            alignmentDetailsPropertyDefinitions.Add(this.GetPropertyDefinition("PropertyDefinition_ChainLength"));
            return alignmentDetailsPropertyDefinitions;
        }

        private void OnAlignmentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A layer change moves the LayerChanged hook from the old layer property to the new
            // one. lastLayer is updated even when the new selection is null, so no stale layer is
            // unhooked later.
            if (e.PropertyName == "Layer")
            {
                if (this.lastLayer != null)
                {
                    this.lastLayer.LayerChanged -= this.OnLayerPropertyChanged;
                }

                var layerProperty = (LayerViewModelProvider.LayerPropertyViewModel)this.alignmentViewModel.SelectedLayer;
                this.lastLayer = layerProperty;
                if (layerProperty == null)
                {
                    return;
                }

                // Choosing a predefined layer clears the explicit layer, and any other layer is
                // boxed onto the view model as its explicit layer.
                this.alignmentViewModel.Layer = layerProperty.Layer is IPredefinedLayer
                                                    ? null
                                                    : this.alignmentViewModel.TryBoxAdditional<ILayer>(layerProperty.Layer);
                layerProperty.LayerChanged += this.OnLayerPropertyChanged;
                // The by-layer style values shown in the selectors are copied from the newly
                // chosen layer.
                this.alignmentViewModel.ByLayerStrokeColor = layerProperty.Layer.Style.StrokeColor;
                this.alignmentViewModel.ByLayerShadingColor = layerProperty.Layer.Style.ShadingColor;
                this.alignmentViewModel.ByLayerThickness = layerProperty.Layer.Style.GetStrokeThickness7200Dpi();
                this.alignmentViewModel.ByLayerLineStyle = layerProperty.Layer.Style.StrokePattern;

                var selectedCode = (CodeInfoViewModel)this.alignmentViewModel.SelectedCode;
                var layerFactory = (LayerFactory)this.ActiveProject.LayerFactory;
                var codeInfoFactory = ((ProjectPerspective)this.ActiveProject).CodeInfoFactory;
                // When no code is selected, the feature's point code info is used to resolve the
                // automatic layer.
                var selectedCodeInfo = selectedCode?.CodeInfo ?? codeInfoFactory.GetPointCodeInfo((IFeature)this.alignmentViewModel.BoxedObject);

                LayerSource layerSource;
                var autoLayer = layerFactory.GetLayer(this.alignmentViewModel, LayerSource.Auto, selectedCodeInfo, out layerSource);
                // The source is Auto when the chosen layer is the one the automatic rule gives for
                // the current code, and LayerSelection otherwise.
                this.alignmentViewModel.LayerSource = autoLayer.IsIdentical(layerProperty.Layer.Id()) ? LayerSource.Auto : LayerSource.LayerSelection;
                return;
            }

            // Only Layer and Code property changes are acted on.
            if (e.PropertyName != "Code")
            {
                return;
            }

            // A code change resolves the automatic layer for the new code, refreshes the by-layer
            // values and queries the shape style for that layer and code.
            var code = (CodeInfoViewModel)this.alignmentViewModel.SelectedCode;
            var codeInfo = code?.CodeInfo ?? ((ProjectPerspective)this.ActiveProject).CodeInfoFactory.GetPointCodeInfo((IFeature)this.alignmentViewModel.BoxedObject);

            LayerSource codeLayerSource;
            var layer = ((LayerFactory)this.ActiveProject.LayerFactory).GetLayer(this.alignmentViewModel, LayerSource.Auto, codeInfo, out codeLayerSource);
            this.alignmentViewModel.ByLayerStrokeColor = layer.Style.StrokeColor;
            this.alignmentViewModel.ByLayerShadingColor = layer.Style.ShadingColor;
            this.alignmentViewModel.ByLayerThickness = layer.Style.GetStrokeThickness7200Dpi();
            this.alignmentViewModel.ByLayerLineStyle = layer.Style.StrokePattern;

            ShapeStyleQueryResult shapeStyleQueryResult;
            ((ShapeStyleFactory)this.ActiveProject.ShapeStyleFactory).GetShapeStyle(this.alignmentViewModel, layer, codeInfo, out shapeStyleQueryResult);
            this.alignmentViewModel.CodeInfo = shapeStyleQueryResult.Default.CodeInfo;

            // A layer-sourced code style is preferred when the query supplies one; otherwise the
            // code's own style is used.
            var codeStyle = shapeStyleQueryResult.Default.CodeStyleSource == FeatureStyleSource.Layer && shapeStyleQueryResult.Default.CodeLayerStyle != null
                                ? shapeStyleQueryResult.Default.CodeLayerStyle
                                : shapeStyleQueryResult.Default.CodeStyle;
            if (codeStyle != null)
            {
                this.alignmentViewModel.ByCodeStrokeColor = codeStyle.StrokeColor;
                this.alignmentViewModel.ByCodeShadingColor = codeStyle.ShadingColor;
                this.alignmentViewModel.ByCodeThickness = FeatureStyle.GetStrokeThickness7200Dpi(codeStyle.StrokeThickness);
                this.alignmentViewModel.ByCodeLineStyle = codeStyle.StrokePattern;
            }
            else
            {
                // Without a code style the by-code selectors fall back to the default colour, a
                // thickness derived from 1, and line style 0.
                this.alignmentViewModel.ByCodeStrokeColor = default(Color);
                this.alignmentViewModel.ByCodeShadingColor = default(Color);
                this.alignmentViewModel.ByCodeThickness = FeatureStyle.GetStrokeThickness7200Dpi(1);
                this.alignmentViewModel.ByCodeLineStyle = 0;
            }

            // A real code gets a code instance named after it when none exists. Attributes outside
            // the code are then pruned and its fixed attributes applied.
            if (code != null && code != CodeInfoViewModel.NoCode)
            {
                if (this.alignmentViewModel.CodeInstances == null || this.alignmentViewModel.CodeInstances.Count == 0)
                {
                    this.alignmentViewModel.CodeInstances = new List<ICodeInstance> { this.alignmentViewModel.TryBoxAdditional<ICodeInstance>(new CodeInstance(code.Name)) };
                }

                if (code.CodeInfo?.Code != null)
                {
                    CodeInstance.PruneAttributes(code.CodeInfo.Code, this.alignmentViewModel.CodeInstance, this.looseCodes);
                    CodeInstance.ApplyFixedAttributes(code.CodeInfo.Code, this.alignmentViewModel.CodeInstance);
                }
            }

            // Notifications are raised before the selector sources are recomputed from the new
            // query result.
            this.alignmentViewModel.NotifyOfPropertyChange("IsCodeInfoOnly");
            this.alignmentViewModel.NotifyOfPropertyChange("StrokeColor");

            SetStrokeColor(this.alignmentViewModel, shapeStyleQueryResult);
            SetShadingColor(this.alignmentViewModel, shapeStyleQueryResult);
            SetStrokeThickness(this.alignmentViewModel, shapeStyleQueryResult);
            SetStrokeLineStyle(this.alignmentViewModel, shapeStyleQueryResult);

            var selectedLayer = ((LayerViewModelProvider.LayerPropertyViewModel)this.alignmentViewModel.SelectedLayer)?.Layer;
            // When the layer list exists and the selected layer is not the automatic one, the
            // selection moves to the matching entry or to the default layer wrapper, and the
            // source becomes Auto.
            if (this.alignmentViewModel.Layers != null && !layer.IsIdentical(selectedLayer.IdNoThrow()))
            {
                this.alignmentViewModel.SelectedLayer = this.alignmentViewModel.Layers.OfType<LayerViewModelProvider.LayerPropertyViewModel>().FirstOrDefault(l => l.Layer.IsIdentical(layer)) ?? this.alignmentLayer;
                this.alignmentViewModel.LayerSource = LayerSource.Auto;
            }

            // The style is refreshed and the attribute summary is rebuilt after all the values
            // above are set.
            this.alignmentViewModel.RefreshStyle();
            CodeInfoViewModel.RefreshCodeAttributeSummary(this.alignmentViewModel);
        }

        private void OnLayerPropertyChanged(object sender, EventArgs e)
        {
            // Only layer property view models are handled; any other sender is logged and ignored.
            var layerProperty = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerProperty == null)
            {
                Logger.Debug("Layer change was raised by an unexpected sender");
                return;
            }

            // A read-only layer is cloned so that its visibility and lock flags can be changed and
            // saved through the layer provider.
            var layer = ((ILayer)layerProperty.Layer).CloneIfReadOnly();

            layer.IsVisible = layerProperty.IsVisible;
            layer.IsLocked = layerProperty.IsLocked;

            Logger.Debug("Creating a new modifiable layer");

            this.ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer> { layer }, null);
        }

        private void PrepareAlignmentCodes(IAlignment entity)
        {
            this.alignmentViewModel.NoCodeObject = CodeInfoViewModel.NoCode;
            // A null FeatureId marks the entity as not yet stored, which changes how the layer
            // list is built below.
            var isNewFeature = entity.FeatureId == null;
            var shapeStyleFactory = (ShapeStyleFactory)this.ActiveProject.ShapeStyleFactory;
            var layerFactory = (LayerFactory)this.ActiveProject.LayerFactory;

            var factoryDefaultLayer = (ILayer)layerFactory.GetDefaultLayer(entity);

            LayerSource layerSource;
            var factoryLayer = layerFactory.GetLayer((IAlignment)this.alignmentViewModel.BoxedObject, out layerSource);
            // The factory's layer must exist in the project's layer provider. Otherwise
            // preparation stops, except in convert mode when the view model already holds an
            // explicit layer.
            var layer = this.ActiveProject.LayerProvider.Layers.FirstOrDefault(l => l.IsIdentical(factoryLayer));
            if (layer == null)
            {
                if (!this.IsConvertObjectMode || this.alignmentViewModel.Layer == null)
                {
                    return;
                }

                layer = (Layer)((LayerViewModel)this.alignmentViewModel.Layer).BoxedObject;
            }

            var defaultLayer = this.ActiveProject.LayerProvider.Layers.FirstOrDefault(l => l.IsIdentical(factoryDefaultLayer));
            // If the default layer is not in the provider, preparation stops and the code
            // drop-down and layer list stay as they were.
            if (defaultLayer == null)
            {
                return;
            }

            // The by-layer values come from the resolved layer; the by-code values come from the
            // same code-style choice used on a code change.
            this.alignmentViewModel.ByLayerStrokeColor = layer.Style.StrokeColor;
            this.alignmentViewModel.ByLayerShadingColor = layer.Style.ShadingColor;
            this.alignmentViewModel.ByLayerThickness = layer.Style.GetStrokeThickness7200Dpi();
            this.alignmentViewModel.ByLayerLineStyle = layer.Style.StrokePattern;

            ShapeStyleQueryResult shapeStyleQueryResult;
            shapeStyleFactory.GetShapeStyle(entity, out shapeStyleQueryResult);
            this.alignmentViewModel.CodeInfo = shapeStyleQueryResult.Default.CodeInfo;

            var codeStyle = shapeStyleQueryResult.Default.CodeStyleSource == FeatureStyleSource.Layer && shapeStyleQueryResult.Default.CodeLayerStyle != null
                                ? shapeStyleQueryResult.Default.CodeLayerStyle
                                : shapeStyleQueryResult.Default.CodeStyle;
            if (codeStyle != null)
            {
                this.alignmentViewModel.ByCodeStrokeColor = codeStyle.StrokeColor;
                this.alignmentViewModel.ByCodeShadingColor = codeStyle.ShadingColor;
                this.alignmentViewModel.ByCodeThickness = FeatureStyle.GetStrokeThickness7200Dpi(codeStyle.StrokeThickness);
                this.alignmentViewModel.ByCodeLineStyle = codeStyle.StrokePattern;
            }
            else
            {
                this.alignmentViewModel.ByCodeStrokeColor = default(Color);
                this.alignmentViewModel.ByCodeShadingColor = default(Color);
                this.alignmentViewModel.ByCodeThickness = FeatureStyle.GetStrokeThickness7200Dpi(1);
                this.alignmentViewModel.ByCodeLineStyle = 0;
            }

            // Prepare the Codes drop-down
            if (this.alignmentViewModel.AvailableCodes == null)
            {
                // The drop-down is built only once per view model, because it is skipped when
                // AvailableCodes is already set.
                var codeInstance = this.alignmentViewModel.CodeInstances?.FirstOrDefault();

                // NoCode always comes first, followed by the line codes in natural order, so "L2"
                // sorts before "L10".
                var availableCodes = new List<object> { CodeInfoViewModel.NoCode };
                availableCodes.AddRange(
                    CodeViewModelProvider.Instance.LineCodes
                        .OrderBy(c => c.Name, NaturalStringComparer.DefaultInstance));
                this.alignmentViewModel.AvailableCodes = availableCodes;

                if (codeInstance != null)
                {
                    this.alignmentViewModel.SelectedCode = this.alignmentViewModel.AvailableCodes.FirstOrDefault(c => ((CodeInfoViewModel)c).Name == codeInstance.CodeId);
                    // A code id that is not among the available line codes is added as a new
                    // entry, so the stored code stays selectable.
                    if (this.alignmentViewModel.SelectedCode == null)
                    {
                        var codeInfoViewModel = new CodeInfoViewModel(codeInstance.CodeId);
                        this.alignmentViewModel.AvailableCodes.Add(codeInfoViewModel);
                        this.alignmentViewModel.SelectedCode = codeInfoViewModel;
                    }
                }
                else
                {
                    this.alignmentViewModel.SelectedCode = CodeInfoViewModel.NoCode;
                }

                // Loose codes and the initial selector sources are set only on this first build,
                // not on later refreshes from model changes.
                this.looseCodes = CodeInfoViewModel.GetLooseCodes(codeInstance, (CodeInfoViewModel)this.alignmentViewModel.SelectedCode);

                SetStrokeColor(this.alignmentViewModel, shapeStyleQueryResult);
                SetShadingColor(this.alignmentViewModel, shapeStyleQueryResult);
                SetStrokeThickness(this.alignmentViewModel, shapeStyleQueryResult);
                SetStrokeLineStyle(this.alignmentViewModel, shapeStyleQueryResult);
            }

            // Prepare the Layers list
            this.alignmentLayer = new LayerViewModelProvider.LayerPropertyViewModel(defaultLayer);
            // The layer list is rebuilt on every call. Change notifications are suspended during
            // the rebuild and a single Refresh is raised at the end.
            this.alignmentViewModel.Layers.IsNotifying = false;
            this.alignmentViewModel.Layers.Clear();

            if (isNewFeature)
            {
                // New features list the reference layers that share the entity's data source, or
                // all reference layers when it has none. The default layer is used when nothing
                // qualifies.
                var entityDataSource = entity.DataSource();
                if (entityDataSource == null)
                {
                    this.alignmentViewModel.Layers.AddRange(LayerViewModelProvider.Instance.ReferenceLayers.ToList());
                }
                else
                {
                    this.alignmentViewModel.Layers.AddRange(
                        LayerViewModelProvider.Instance.ReferenceLayers
                            .Where(l => l.Layer.DataSource().IsIdentical(entityDataSource))
                            .ToList());
                }

                if (this.alignmentViewModel.Layers.Count == 0)
                {
                    this.alignmentViewModel.Layers.Add(this.alignmentLayer);    // add Default Alignment Layer
                }
            }
            else
            {
                // Stored features list the default layer first, then a transient layer in convert
                // mode, then the thematic layers.
                this.alignmentViewModel.Layers.Add(this.alignmentLayer);

                if (this.IsConvertObjectMode && layer.IsTransient())
                {
                    this.alignmentViewModel.Layers.Add(new LayerViewModelProvider.LayerPropertyViewModel(layer));
                }

                this.alignmentViewModel.Layers.AddRange(LayerViewModelProvider.Instance.ThematicLayers.ToList());
            }

            this.alignmentViewModel.Layers.IsNotifying = true;
            this.alignmentViewModel.Layers.Refresh();

            // select correct layer
            this.alignmentViewModel.SelectedLayer = this.alignmentViewModel.Layers.OfType<LayerViewModelProvider.LayerPropertyViewModel>().FirstOrDefault(l => l.Layer.IsIdentical(layer)) ?? this.alignmentLayer;

            CodeInfoViewModel.RefreshCodeAttributeSummary(this.alignmentViewModel);
        }

        private void PrepareViewModel()
        {
            // The path lists the properties whose errors come from CodeInfoViewModel.ValidateCode,
            // and the container is added to the view model's validation rules.
            var alignmentPath = new ValidationTargetPath(ObjectPath.Self);
            alignmentPath.AddProperty("IsCodeInfoOnly");
            alignmentPath.AddProperty("Code");
            alignmentPath.AddProperty("Layer.Name");
            alignmentPath.AddProperty("StrokeColor");
            alignmentPath.AddProperty("UNREADABLE_PROPERTY_PATH_1");
            alignmentPath.AddProperty("UNREADABLE_PROPERTY_PATH_2");

            var avrValidationContainer = new ValidationRuleContainer(
                this.alignmentViewModel,
                () => CodeInfoViewModel.ValidateCode(this.alignmentViewModel),
                alignmentPath);

            this.alignmentViewModel.BoxingContext.ValidationContext.ValidationRules.Add(avrValidationContainer);

            this.RefreshStringlineDetails();
        }

        private void RefreshAlignmentDetailsProperties()
        {
            // Returns early when none of the station definitions exist, for example for string
            // lines or after detach.
            if (this.startProperty == null && this.modifiedStartProperty == null && this.equationProperty == null)
            {
                return;
            }

            // Labels are set asynchronously on the UI thread. Each reference is null-checked
            // inside the lambda, because detach may clear them before it runs.
            Execute.OnUIThreadAsync(
                () =>
                    {
                        var infrastructureSetting = ((ProjectPerspective)this.ActiveProject).InfrastructureSettings.Current;
                        if (this.startProperty != null)
                        {
                            this.startProperty.DisplayName = infrastructureSetting.StationLabel(this, "PropertyDefinition_ChainStart");
                        }
                        if (this.modifiedStartProperty != null)
                        {
                            this.modifiedStartProperty.DisplayName = infrastructureSetting.StationLabel(this, "PropertyDefinition_ModifiedChainStart");
                        }
                        if (this.equationProperty != null)
                        {
                            this.equationProperty.DisplayName = infrastructureSetting.StationLabel(this, "PropertyDefinition_Equation");
                        }
                    });
        }

        private void RefreshStringlineDetails()
        {
            // Only string lines are related to a road element, so alignments return here.
            if (!this.alignmentViewModel.IsStringLine())
            {
                return;
            }

            IAlignment stringLine = this.alignmentViewModel;
            // The first road element paired with this string line in the query cache supplies the
            // material layer name.
            var roadElement = this.DocumentContext.QueryCache.StringLineToRoadElement[stringLine].FirstOrDefault()?.Second;
            if (roadElement == null)
            {
                return;
            }

            this.alignmentViewModel.StringlineMaterialLayerName = roadElement.Name;
            var component = roadElement.Components.FirstOrDefault(c => c.Feature.IsIdentical(stringLine));
            if (component != null)
            {
                // Usage shows No when the string line's component is excluded from the surface,
                // and Yes otherwise.
                this.alignmentViewModel.StringlineMaterialLayerUsage = component.ExcludeFromSurface()
                                                                           ? Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.No
                                                                           : Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.Yes;
            }
        }

        private void UpdateCoordinateOrder(ProjectSettings settings)
        {
            // With easting-northing order, easting is placed before northing; any other order puts
            // northing first.
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
            {
                EnsurePropertyOrder(this.pointOfInterestEastingProperty, this.pointOfInterestNorthingProperty);
                EnsurePropertyOrder(this.pointOfInterestEastingProperty, this.pointOfInterestNorthingProperty);
            }
            else
            {
                EnsurePropertyOrder(this.pointOfInterestNorthingProperty, this.pointOfInterestEastingProperty);
                EnsurePropertyOrder(this.pointOfInterestNorthingProperty, this.pointOfInterestEastingProperty);
            }
        }
    }
}
