/*
 * Shows one level measurement in a property grid and writes the user's edits back to it.
 * GetPropertyDefinitions must run first. It stores the measurement view model, its target
 * technical point, the code list and the coordinate and quality rows in fields, and every later
 * handler reads those fields. OnPresenterAttached and OnPresenterDetached add and remove the
 * code-selection listener and the event-aggregator subscription, and attach also highlights the
 * target position. IsModified, ApplyModifications and CreateOperation then detect, write back and
 * commit the edits. Flyouts edit code attributes and the staff correction, and a routed command
 * turns a virtual target point into a library point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Level;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Windows.Level;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Persistence.Contracts;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using MathPrecision = Alrinor.Sprout.Math.MathPrecision;
using LicenseManager = Alrinor.Sprout.Licensing.LicenseManager;
using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed partial class LevelMeasurementPresenter : 
    EntityPresenter<ILevelMeasurement>,
    IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Resolved once in the constructor. The presenter subscribes itself on attach and
        /// unsubscribes on detach, so ModelChangedEventArgs reach it only while it is attached.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Built in GetPropertyDefinitions only when the measurement has a target technical point.
        /// FilterProperties, OnPresenterAttached and OnProjectSettingsChanged pass it on to refresh
        /// ordinate visibility.
        /// </summary>
        private CoordinatePropertyDefinitions coordinateProperties;
        /// <summary>
        /// The four quality lists are filled only when the target position has quality data.
        /// UpdatePositionQualityDisplay shows exactly one of them at a time.
        /// </summary>
        private List<PropertyDefinition> coordinateQualityProperties;
        private List<PropertyDefinition> coordinateQxxProperties;
        /// <summary>
        /// Kept apart from the other grid rows because UpdateCoordinateOrder swaps the easting and
        /// northing rows to match the project's coordinate order.
        /// </summary>
        private PropertyDefinition eastingProperty;
        private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;
        private EditLevelStaffCorrectionFlyoutViewModel editLevelStaffCorrectionFlyoutViewModel;
        private LevelMeasurementViewModel levelMeasurementViewModel;
        /// <summary>
        /// Computed in PrepareViewModel from the stored code instance and the selected code. It is
        /// later passed to UpdateCode when edits are applied and to PruneAttributes when the code
        /// selection changes.
        /// </summary>
        private IDictionary<string, object> looseCodes;
        private PropertyDefinition northingProperty;
        private List<PropertyDefinition> standardDeviationPropertiesEastingNorthing;
        private List<PropertyDefinition> standardDeviationPropertiesNorthingEasting;
        /// <summary>
        /// Taken from the extended measurement in GetPropertyDefinitions. It is null when the
        /// measurement has no target, and most handlers return early in that case.
        /// </summary>
        private ITechnicalPoint targetTechnicalPoint;

        public LevelMeasurementPresenter(PropertyGridViewModel propertyViewModel)
        : base(propertyViewModel)
        {
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
        }

        /// <summary>
        /// Always false, so this presenter never offers to create a new level measurement.
        /// </summary>
        public override bool CanCreate
        {
            get { return false; }
        }

        /// <summary>
        /// Writes the edited offset fields and the point code back into the view models. It returns
        /// null on every path; the modify operation itself comes from CreateOperation.
        /// </summary>
        public override ICollection<Operations.Operation> ApplyModifications()
        {
            if (this.levelMeasurementViewModel == null)
                return null;

            // An Offset object is reused or created only when at least one of the three fields
            // holds a number. Any field still NaN is stored as 0. For example, OffsetUp 0.25 with
            // the other two NaN gives Up 0.25, Right 0 and Length 0. When all three are NaN, an
            // existing Offset is left untouched.
            if (!Double.IsNaN(this.levelMeasurementViewModel.OffsetLength) ||
                !Double.IsNaN(this.levelMeasurementViewModel.OffsetUp) ||
                !Double.IsNaN(this.levelMeasurementViewModel.OffsetRight))
            {
                this.levelMeasurementViewModel.Offset = 
                    this.levelMeasurementViewModel.Offset ?? 
                    this.levelMeasurementViewModel.TryBoxAdditional<IOffset>(new Dom.Offset());
                this.levelMeasurementViewModel.Offset.Up = 
                    Double.IsNaN(this.levelMeasurementViewModel.OffsetUp) ? 
                    0 : 
                    this.levelMeasurementViewModel.OffsetUp;
                this.levelMeasurementViewModel.Offset.Right = 
                    Double.IsNaN(this.levelMeasurementViewModel.OffsetRight) ? 
                    0 : 
                    this.levelMeasurementViewModel.OffsetRight;
                this.levelMeasurementViewModel.Offset.Length = 
                    Double.IsNaN(this.levelMeasurementViewModel.OffsetLength) ?
                    0 :
                    this.levelMeasurementViewModel.OffsetLength;
            }

            // Relies on the looseCodes that PrepareViewModel computed when the definitions were
            // built.
            if (this.targetTechnicalPoint != null)
            {
                CodeInfoViewModel.UpdateCode((ICodeContainer)this.targetTechnicalPoint.AbstractPoint, this.looseCodes);
            }

            return null;
        }

        /// <summary>
        /// Decides whether a flyout may open. Any flyout id other than the two handled here is
        /// always allowed.
        /// </summary>
        public override bool CanOpenPropertyFlyout(string parameter)
        {
            if (parameter == "EditCodeAttributesFlyout")
            {
                // The attributes flyout opens only when a real code is selected and at least one
                // attribute exists, either on the code definition or on the point's own code
                // instance.
                var abstractPointViewModel = (IAbstractPointViewModel)this.targetTechnicalPoint.AbstractPoint;
                var selectedCode = (CodeInfoViewModel)abstractPointViewModel.SelectedCode;
                if (selectedCode == null || selectedCode == CodeInfoViewModel.NoCode)
                    return false;

                var codeAttributes = selectedCode.CodeInfo?.Code.Attributes;
                var codeHasCodeAttributes = codeAttributes != null && codeAttributes.Count > 0;
                var codeInstanceAttributes = abstractPointViewModel.CodeInstance?.Attributes;
                var codeInstanceHasCodeAttributes = codeInstanceAttributes != null && codeInstanceAttributes.Count > 0;
                var hasAttributes = codeHasCodeAttributes | codeInstanceHasCodeAttributes;

                return hasAttributes;
            }

            if (parameter == "EditStaffCorrectionFlyout")
            {
                // The staff-correction flyout needs the level processing license at open time as
                // well. Its view model exists only when GetPropertyDefinitions ran for a level
                // line application while that license was available.
                if (!LicenseManager.Instance.TryCheckOut(Product.Features.Processing_Level))
                    return false;

                return this.editLevelStaffCorrectionFlyoutViewModel != null;
            }

            return true;
        }

        public override Operations.Operation CreateOperation()
        {
            // The root view model is committed first so that IsDirty reflects the pending grid
            // edits. A modify operation is built only for a dirty ISproutDomainViewModel;
            // otherwise the result is null.
            this.PropertyViewModel.CurrentRootViewModel.Commit();
            if (this.PropertyViewModel.CurrentRootViewModel is ISproutDomainViewModel && ((ISproutDomainViewModel)this.PropertyViewModel.CurrentRootViewModel).IsDirty)
                return Operations.Operation.Factory.NewModifyOperation((ISproutDomainViewModel)this.PropertyViewModel.CurrentRootViewModel);
            return null;
        }

        /// <summary>
        /// Without a target point only the base filtering runs. Otherwise the coordinate rows are
        /// shown or hidden again according to the point's coordinate display manager.
        /// </summary>
        public override void FilterProperties()
        {
            base.FilterProperties();
            if (this.targetTechnicalPoint == null)
                return;
            this.RefreshOrdinateVisibility(this.targetTechnicalPoint as IHaveCoordinateDisplayManager, this.coordinateProperties);
        }

        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            // Binds the virtual-to-library-point command to this presenter's execute and
            // can-execute handlers.
            yield return new CommandBinding(
                Commands.LevelMeasuredVirtualPointToLibraryPoint, 
                this.LevelMeasuredVirtualPointToLibraryPoint, 
                this.CanLevelMeasuredVirtualPointToLibraryPoint); 
        }                                                     

        /// <summary>
        /// Resolves the grid item's leaf entity through its reference. A level measurement shown
        /// inside a level line application gets the representation built for that application. Any
        /// other leaf uses its own representation, and the result is null when there is no
        /// reference or no leaf.
        /// </summary>
        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            var eRef = item.ERef;
            IMetadataProvider o = eRef?.GetLeaf<IMetadataProvider>((Identifyable)item.Entity);
            var levelMeasurement = o as ILevelMeasurement;
            if (levelMeasurement != null)
            {
                var application = item.Entity as ILevelLineApplication;
                if (application != null)
                {
                    return perspective.RepresentationProvider
                                  .GetRepresentationForLevelMeasurement(levelMeasurement, application);
                }
            }
            return o?.Representation(perspective);
        }

        /// <summary>
        /// Builds the grid rows in display order: point id, base measurement rows, offsets, staff
        /// correction, target point code rows, read-only coordinates and quality. Along the way it
        /// fills the fields that the other members depend on. It returns null when the view model
        /// is not a LevelMeasurementViewModel or when no extended measurement can be created.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            this.levelMeasurementViewModel = this.ViewModel as LevelMeasurementViewModel;
            if (this.levelMeasurementViewModel == null)
                return null;
            var levelLineApplicationViewModel = this.PropertyViewModel.CurrentRootViewModel as LevelLineApplicationViewModel;
            // The factory captures the level line application view model, which is null for any
            // other root, together with the current perspective. CreateExtended on the next line
            // uses it.
            this.levelMeasurementViewModel.ExtendedDomainObjectFactory = () =>  new ExtendedLevelMeasurement(this.levelMeasurementViewModel, levelLineApplicationViewModel, this.DocumentContext.Perspective);
            ExtendedLevelMeasurement extended = this.levelMeasurementViewModel.CreateExtended<ExtendedLevelMeasurement>(this.DocumentContext.Perspective);
            if (extended == null)
                return null;
            this.targetTechnicalPoint = extended.TargetTechnicalPoint;
            this.PrepareViewModel();
            // The point id row is editable only when the target is a library
            // TechnicalPointViewModel. Any other target, including a virtual point, gets the
            // read-only row.
            var definitions = new List<PropertyDefinition> {this.targetTechnicalPoint is TechnicalPointViewModel ? GetPropertyDefinition("PointId") : GetPropertyDefinition("PointIdReadOnly")};
            definitions.AddRange(GetPropertyDefinitions("LevelMeasurementBaseGroup"));
            // Under a level measure application the azimuth and spread rows are removed, matched
            // by their display names.
            if (this.PropertyViewModel.CurrentRootViewModel is LevelMeasureApplicationViewModel)
            {
                definitions.RemoveWhere(propertyDefinition => string.Equals((string) propertyDefinition.DisplayName, Resources.PropertyDefinitionName_Azimuth) ||
                                                              string.Equals((string) propertyDefinition.DisplayName, Resources.PropertyDefinitionName_Spread));
            }
            // The horizontal direction rows appear only when the measurement already has an
            // offset. Edits typed into the offset fields become an Offset only in
            // ApplyModifications.
            if (this.levelMeasurementViewModel.Offset != null)
            {
                definitions.AddRange(GetPropertyDefinitions("HorDirectionGroup"));
            }
            if (levelLineApplicationViewModel != null)
            {
                // Uses the existing staff correction, or boxes a new one so the flyout always has
                // an object to edit. HandleAcceptedFlyout assigns it to the measurement if none
                // was set.
                var levelStaffCorrection = (ILevelStaffCorrection)this.levelMeasurementViewModel.StaffCorrection ?? this.levelMeasurementViewModel.TryBoxAdditional<ILevelStaffCorrection>(new LevelStaffCorrection());
                var propertyDefinitions = GetPropertyDefinitions("StaffCorrectionGroup");
                definitions.AddRange(propertyDefinitions);
                if (LicenseManager.Instance.TryCheckOut(Product.Features.Processing_Level))
                {
                    this.editLevelStaffCorrectionFlyoutViewModel = new EditLevelStaffCorrectionFlyoutViewModel(this.DocumentContext, levelStaffCorrection, levelLineApplicationViewModel.Parameter);
                    // The flyout is anchored to the second row of the staff correction group, so
                    // that group must yield at least two definitions.
                    this.RegisterPropertyFlyout("EditStaffCorrectionFlyout", new EnhancedFlyout() { Title = Resources.FlyoutTitle_EditStaffCorrection }, this.editLevelStaffCorrectionFlyoutViewModel, propertyDefinitions[1]);
                }
            }
            if (this.targetTechnicalPoint != null)
            {
                var abstractPointViewModel = this.targetTechnicalPoint.AbstractPoint as AbstractPointViewModel;
                if (abstractPointViewModel != null)
                {
                    definitions.AddRange(GetPropertyDefinitions("TargetPointGroup"));
                    // The search covers every row added so far. When an Attributes row is present,
                    // the flyout is anchored to the last row added, which is the final row of the
                    // target point group.
                    if (definitions.FirstOrDefault(propertyDefinition => string.Equals((string) propertyDefinition.DisplayName, Resources.PropertyDefinitionName_Attributes)) != null)
                    {
                        this.editCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel((ICodeContainer)this.targetTechnicalPoint.AbstractPoint);
                        this.RegisterPropertyFlyout("EditCodeAttributesFlyout", new EnhancedFlyout() {Title = Resources.FlyoutTitle_EditCodeAttributes}, 
                                        this.editCodeAttributesFlyoutViewModel, definitions[definitions.Count - 1]);
                        // Watches point id edits so that TargetAbstractPointModified can swap in
                        // the abstract point matching the new id.
                        abstractPointViewModel.PropertyChanged += this.TargetAbstractPointModified;
                    }
                }
                this.coordinateProperties = new CoordinatePropertyDefinitions();
                this.eastingProperty = this.GetPropertyDefinition("Easting");
                this.northingProperty = this.GetPropertyDefinition("Northing");
                this.coordinateProperties.LocalGridGeoidSeparationProperty = this.GetPropertyDefinition("GeoidSeparation");
                this.coordinateProperties.LocalGridEllipsoidalHeightProperty = this.GetPropertyDefinition("EllipsoidalHeight");
                this.coordinateProperties.LocalGridProperties = new List<PropertyDefinition>()
                {
                    this.eastingProperty, 
                    this.northingProperty, 
                    this.GetPropertyDefinition("Height")
                };
                this.coordinateProperties.LocalPositionSelector = this.GetPropertyDefinition("LocalPositionSelector");
                this.coordinateProperties.LocalGeodeticProperties = this.GetPropertyDefinitions("LocalGeodeticGroup");
                this.coordinateProperties.LocalCartesianProperties = this.GetPropertyDefinitions("LocalCartesianGroup");
                this.coordinateProperties.WGS84PositionSelector = this.GetPropertyDefinition("WGS84PositionSelector");
                this.coordinateProperties.WGS84GeodeticProperties = this.GetPropertyDefinitions("WGS84GeodeticGroup");
                this.coordinateProperties.WGS84CartesianProperties = this.GetPropertyDefinitions("WGS84CartesianGroup");
                // All coordinate rows are read-only here; the grid shows the target's coordinates
                // for reference only.
                this.coordinateProperties.SetAllReadOnly();
                definitions.AddRange(this.coordinateProperties.AllOrderedProperties);
                var positionViewModel = this.targetTechnicalPoint.Position as PositionViewModel;
                if (positionViewModel?.Quality != null)
                {
                    definitions.Add(this.GetPropertyDefinition("CoordinateQuality"));
                    this.standardDeviationPropertiesEastingNorthing = this.GetPropertyDefinitions("StandardDeviationGroupEastingNorthing");
                    this.standardDeviationPropertiesNorthingEasting = this.GetPropertyDefinitions("StandardDeviationGroupNorthingEasting");
                    this.coordinateQualityProperties = this.GetPropertyDefinitions("CoordinateQualityGroup");
                    this.coordinateQxxProperties = this.GetPropertyDefinitions("CoordinateQxxGroup");
                    definitions.AddRange(this.standardDeviationPropertiesEastingNorthing);
                    definitions.AddRange(this.standardDeviationPropertiesNorthingEasting);
                    definitions.AddRange(this.coordinateQualityProperties);
                    definitions.AddRange(this.coordinateQxxProperties);
                    // Sets the initial quality row visibility and repeats it whenever the user
                    // switches the quality kind.
                    this.UpdatePositionQualityDisplay(positionViewModel);
                    positionViewModel.QualityDisplayManager.QualityKindChanged +=
                        (s, a) => this.UpdatePositionQualityDisplay(positionViewModel);
                }
                
                var coordinateDisplayManagerHolder = this.targetTechnicalPoint as IHaveCoordinateDisplayManager;
                if (coordinateDisplayManagerHolder != null)
                {
                    // Keeps the coordinate rows in step with later changes to the point's
                    // coordinate display settings.
                    this.TrackCoordinateDisplayChanges(coordinateDisplayManagerHolder, this.coordinateProperties);
                }
            }
            return definitions;
        }

        /// <summary>
        /// Follows up after a flyout is accepted, according to the flyout id.
        /// </summary>
        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            if (flyoutId == "EditCodeAttributesFlyout")
            {
                if (this.targetTechnicalPoint == null)
                    return;
                // After the attributes change, the attribute summary is rebuilt and every
                // validated property raises an error-change notification, so the grid re-reads
                // their validation state.
                CodeInfoViewModel.RefreshCodeAttributeSummary((AbstractPointViewModel)this.targetTechnicalPoint.AbstractPoint);
                var validator = (IDataValidator)this.targetTechnicalPoint.AbstractPoint;
                if (validator == null)
                    return;
                foreach (var propertyName in validator.ValidationContext.GetValidatedProperties(validator))
                {
                    validator.NotifyOfErrorChange(propertyName);
                }
            }
            else if (flyoutId == "EditStaffCorrectionFlyout")
            {
                if (this.levelMeasurementViewModel == null)
                    return;
                var editStaffCorrectionFlyoutViewModel = viewModel as EditLevelStaffCorrectionFlyoutViewModel;
                if (editStaffCorrectionFlyoutViewModel == null)
                    return;
                // A measurement without a staff correction adopts the object the flyout edited
                // before the flyout's changes are applied to it.
                if (this.levelMeasurementViewModel.StaffCorrection == null)
                    this.levelMeasurementViewModel.StaffCorrection = editStaffCorrectionFlyoutViewModel.LevelStaffCorrection;
                editStaffCorrectionFlyoutViewModel.ApplyChanges(this.levelMeasurementViewModel);
            }
        }

        /// <summary>
        /// Refresh runs first so the checks below see current values. The checks are
        /// short-circuited in order: code, then offsets, then the view model's dirty flag.
        /// </summary>
        public override bool IsModified()
        {
            if (this.levelMeasurementViewModel == null)
                return false;
            this.levelMeasurementViewModel.Refresh();
            return this.IsCodeModified() ||
                   this.AreOffsetsModified() ||
                   this.levelMeasurementViewModel.IsDirty;
        }

        /// <summary>
        /// Runs after GetPropertyDefinitions. It applies ordinate visibility and coordinate order,
        /// listens for code selection changes, highlights the target and subscribes to model change
        /// events.
        /// </summary>
        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            if (this.targetTechnicalPoint != null)
            {
                var coordinateDisplayManagerHolder = this.targetTechnicalPoint as IHaveCoordinateDisplayManager;
                if (coordinateDisplayManagerHolder != null)
                    this.RefreshOrdinateVisibility(coordinateDisplayManagerHolder, this.coordinateProperties);

                this.UpdateCoordinateOrder(this.ActiveProject.ProjectSettings.Current);

                var abstractPointViewModel = this.targetTechnicalPoint.AbstractPoint as AbstractPointViewModel;
                if (abstractPointViewModel != null)
                {
                     abstractPointViewModel.PropertyChanged += this.OnAbstractPointPropertyChanged;
                }
            }

            // An extended point is built for either a library or a virtual target. Other target
            // types get no highlight.
            ExtendedTechnicalPoint extendedTechnicalPoint = null;
            var technicalPoint = this.targetTechnicalPoint as TechnicalPointViewModel;
            if (technicalPoint != null)
            {
                extendedTechnicalPoint = technicalPoint.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective);
            }
            else
            {
                var virtualTechnicalPoint = this.targetTechnicalPoint as VirtualTechnicalPointViewModel;
                if (virtualTechnicalPoint != null)
                {
                    extendedTechnicalPoint = virtualTechnicalPoint.CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective);
                }
            }

            var position = extendedTechnicalPoint?.Position.LocalGridPosition;
            if (position != null)
            {
                var predefinedLayer = this.ActiveProject.PredefinedLayers.Highlighting;
                // Draws a 10 by 10 overlay rectangle at the target's local grid position on the
                // project's highlighting layer, using that layer's style.
                ProjectDisplayManager.ShapeManager.ShowVirtualOverlayShapes(new List<OverlayShape>
                {
                    new OverlayRectangle(10, 10, position, predefinedLayer, predefinedLayer.Style)
                });
            }

            // RefreshLayer creates a new display layer wrapper on each attach.
            this.RefreshLayer();
            this.eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Removes the code-selection listener added on attach before the base detach runs and the
        /// event subscription ends.
        /// </summary>
        protected override void OnPresenterDetached()
        {
            var targetTechnicalPoint = this.targetTechnicalPoint;
            PropertyChangedBase abstractPoint = targetTechnicalPoint?.AbstractPoint as AbstractPointViewModel;
            if (abstractPoint != null)
            {
                abstractPoint.PropertyChanged -= this.OnAbstractPointPropertyChanged;
            }
            base.OnPresenterDetached();
            this.eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Re-applies ordinate visibility, easting and northing order and quality row visibility
        /// after the project settings change.
        /// </summary>
        protected override void OnProjectSettingsChanged()
        {
            var projectSettings = this.ActiveProject.ProjectSettings.Current;
            base.OnProjectSettingsChanged();
            var coordinateDisplayManagerHolder = this.targetTechnicalPoint as IHaveCoordinateDisplayManager;
            if (coordinateDisplayManagerHolder != null)
                this.RefreshOrdinateVisibility(coordinateDisplayManagerHolder, this.coordinateProperties);
            this.UpdateCoordinateOrder(projectSettings);
            // The quality rows are updated only for a target point whose position is a
            // PositionViewModel with quality and a quality display manager.
            var positionViewModel = this.targetTechnicalPoint?.Position as PositionViewModel;
            if (positionViewModel?.Quality != null && positionViewModel.QualityDisplayManager != null)
                this.UpdatePositionQualityDisplay(positionViewModel);
        }

        /// <summary>
        /// Compares the edited offset fields with the offset stored on the boxed measurement,
        /// treating NaN specially through AlmostEqualNaNAware. It returns false when the boxed
        /// object is not a level measurement.
        /// </summary>
        private bool AreOffsetsModified()
        {
            var offsetBase = this.levelMeasurementViewModel.BoxedObject as ILevelMeasurement;
            if (offsetBase == null)
                return false;

            bool offsetsEntered =
                !double.IsNaN(this.levelMeasurementViewModel.OffsetLength) ||
                !double.IsNaN(this.levelMeasurementViewModel.OffsetUp) ||
                !double.IsNaN(this.levelMeasurementViewModel.OffsetRight);

            // When the view model has no Offset yet, entering any number in the three fields
            // already counts as a modification.
            if (this.levelMeasurementViewModel.Offset == null)
                return offsetsEntered;

            return !MathPrecision.AlmostEqualNaNAware(offsetBase.Offset.Length, this.levelMeasurementViewModel.OffsetLength) ||
                   !MathPrecision.AlmostEqualNaNAware(offsetBase.Offset.Up, this.levelMeasurementViewModel.OffsetUp) ||
                   !MathPrecision.AlmostEqualNaNAware(offsetBase.Offset.Right, this.levelMeasurementViewModel.OffsetRight);
        }

        /// <summary>
        /// Enables the command only when the measurement targets a virtual technical point.
        /// ContinueRouting is false so the query does not bubble on to other handlers.
        /// </summary>
        private void CanLevelMeasuredVirtualPointToLibraryPoint(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            canExecuteRoutedEventArgs.ContinueRouting = false;

            canExecuteRoutedEventArgs.CanExecute =
                this.levelMeasurementViewModel?.TargetTechnicalPoint() is VirtualTechnicalPointViewModel;
        }

        /// <summary>
        /// Compares the selected code with the first stored code instance. With no instance, any
        /// selection other than NoCode counts as a change. With an instance, a null or NoCode
        /// selection, or a name other than its CodeId, counts as a change. For example, a stored
        /// CodeId "A" with "B" selected returns true.
        /// </summary>
        private bool IsCodeModified()
        {
            var abstractPoint = this.targetTechnicalPoint?.AbstractPoint;
            if (abstractPoint == null)
                return false;
            var codeInstance = abstractPoint.CodeInstances?.FirstOrDefault();
            var abstractPointViewModel = (AbstractPointViewModel)abstractPoint;
            CodeInfoViewModel codeInfoViewModel = (CodeInfoViewModel)abstractPointViewModel.SelectedCode;
            if (codeInstance == null)
                return codeInfoViewModel != CodeInfoViewModel.NoCode;

            if (codeInfoViewModel == null || codeInfoViewModel == CodeInfoViewModel.NoCode)
                return true;

            return codeInfoViewModel.Name != codeInstance.CodeId;
        }

        /// <summary>
        /// Copies the visible and locked flags from the display layer wrapper to the layer and
        /// saves only that one layer.
        /// </summary>
        private void LayerSettingsChanged(object sender, EventArgs e)
        {
            var layerPropertyViewModel = sender as LayerViewModelProvider.LayerPropertyViewModel;
            if (layerPropertyViewModel == null)
                return;
            var layer = layerPropertyViewModel.Layer;
            layer.IsVisible = layerPropertyViewModel.IsVisible;
            layer.IsLocked = layerPropertyViewModel.IsLocked;
            this.ActiveProject.LayerProvider.SaveChanges(null, new List<ILayer>() { layer }, null);
        }

        /// <summary>
        /// Replaces a virtual target point with a new library TechnicalPoint built from the virtual
        /// point's boxed data, then applies the grid. Other root view models are left unchanged.
        /// </summary>
        private void LevelMeasuredVirtualPointToLibraryPoint(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            if (this.levelMeasurementViewModel?.TargetTechnicalPoint() is VirtualTechnicalPointViewModel virtualTechnicalPointViewModel)
            {
                var projectPerspective = (ISproutDomainViewModel)this.PropertyViewModel.CurrentRootViewModel;
                if (projectPerspective is LevelLineApplicationViewModel levelLineApplicationViewModel)
                {
                    // In a level line application, every measurement in every setup that targets
                    // the same virtual point is repointed to the one new library point, so they
                    // all share it.
                    var pointMetadata = levelLineApplicationViewModel.LevelSetups
                        .SelectMany(s => s.Measurements)
                        .Where(measurement => virtualTechnicalPointViewModel == measurement.TargetTechnicalPoint()).ToList();
                    var libraryTechnicalPoint = levelLineApplicationViewModel.TryBoxAdditional<ITechnicalPoint>(new TechnicalPoint((ITechnicalPoint)virtualTechnicalPointViewModel.BoxedObject));
                    foreach (var metadata in pointMetadata)
                    {
                        metadata.Target.TechnicalPoint = libraryTechnicalPoint;
                    }
                    this.PropertyViewModel.Apply();
                    return;
                }
                if (!(projectPerspective is LevelMeasureApplicationViewModel levelMeasureApplicationViewModel))
                    return;
                // In a level measure application only this measurement's target is replaced.
                var newTechnicalPoint = levelMeasureApplicationViewModel.TryBoxAdditional<ITechnicalPoint>(new TechnicalPoint((ITechnicalPoint)virtualTechnicalPointViewModel.BoxedObject));
                this.levelMeasurementViewModel.Target.TechnicalPoint = newTechnicalPoint;
                this.PropertyViewModel.Apply();
            }
        }

        /// <summary>
        /// Reacts only to SelectedCode changes on the target's abstract point.
        /// </summary>
        private void OnAbstractPointPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.targetTechnicalPoint == null)
                return;
            var abstractPointViewModel = (AbstractPointViewModel)this.targetTechnicalPoint.AbstractPoint;

            if (!string.Equals(e.PropertyName, "SelectedCode"))
                return;

            var codeInfo = (CodeInfoViewModel)abstractPointViewModel.SelectedCode;
            // Selecting a real code on a point without code instances creates one instance named
            // after the code. When the code definition is known, attributes not defined by that
            // code are pruned, with looseCodes taken into account, and its fixed attributes are
            // applied.
            if (codeInfo != null && codeInfo != CodeInfoViewModel.NoCode)
            {
                if (abstractPointViewModel.CodeInstances == null || abstractPointViewModel.CodeInstances.Count == 0)
                {
                    abstractPointViewModel.CodeInstances = new List<ICodeInstance>()
                    {
                        abstractPointViewModel.TryBoxAdditional<ICodeInstance>(new CodeInstance(codeInfo.Name))
                    };
                }
                if (codeInfo.CodeInfo?.Code != null)
                {
                    CodeInstance.PruneAttributes(codeInfo.CodeInfo.Code, abstractPointViewModel.CodeInstance, this.looseCodes);
                    CodeInstance.ApplyFixedAttributes(codeInfo.CodeInfo.Code, abstractPointViewModel.CodeInstance);
                }
            }
            // These notifications and the summary refresh also run when NoCode is selected, so the
            // attribute rows always match the selection.
            abstractPointViewModel.NotifyOfPropertyChange("CodeInstance");
            abstractPointViewModel.NotifyOfPropertyChange("AttributesString");
            CodeInfoViewModel.RefreshCodeAttributeSummary(abstractPointViewModel);
        }

        /// <summary>
        /// Copies the stored offset into the editable fields and fills the code drop-down for the
        /// target's abstract point. It returns early without a measurement view model or an
        /// AbstractPointViewModel target.
        /// </summary>
        private void PrepareViewModel()
        {
            if (this.levelMeasurementViewModel == null)
                return;
            var abstractPoint = this.targetTechnicalPoint?.AbstractPoint;
            var abstractPointViewModel = abstractPoint as AbstractPointViewModel;
            if (abstractPointViewModel == null)
                return;
            if (this.levelMeasurementViewModel.Offset != null)
            {
                this.levelMeasurementViewModel.OffsetLength = this.levelMeasurementViewModel.Offset.Length;
                this.levelMeasurementViewModel.OffsetRight = this.levelMeasurementViewModel.Offset.Right;
                this.levelMeasurementViewModel.OffsetUp = this.levelMeasurementViewModel.Offset.Up;
            }
            var codeInstance = abstractPoint.CodeInstances?.FirstOrDefault();
            // NoCode always comes first, followed by the project's point codes sorted by name.
            var list = new List<object>() { CodeInfoViewModel.NoCode };
            var codeInformationCodes = CodeViewModelProvider.Instance.PointCodes;
            list.AddRange(codeInformationCodes.OrderBy(c => (string)c.Name));
            abstractPointViewModel.AvailableCodes = list;
            if (codeInstance != null)
            {
                // Selects the entry whose name equals the stored CodeId. An id not in the list is
                // appended as a new entry, so the stored code stays selected.
                abstractPointViewModel.SelectedCode = abstractPointViewModel.AvailableCodes.FirstOrDefault(ci => ((string)((CodeInfoViewModel)ci).Name).Equals((string)codeInstance.CodeId));
                if (abstractPointViewModel.SelectedCode == null)
                {
                    var selectedCode = new CodeInfoViewModel(codeInstance.CodeId);
                    abstractPointViewModel.AvailableCodes.Add(selectedCode);
                    abstractPointViewModel.SelectedCode = selectedCode;
                }
            }
            else
            {
                abstractPointViewModel.SelectedCode = CodeInfoViewModel.NoCode;
            }
            // Computed after the selection is set because it depends on both the stored instance
            // and the selected code.
            this.looseCodes = CodeInfoViewModel.GetLooseCodes(codeInstance, (CodeInfoViewModel)abstractPointViewModel.SelectedCode);
            CodeInfoViewModel.RefreshCodeAttributeSummary(abstractPointViewModel);
        }

        /// <summary>
        /// Wraps the measurement's default layer for display and writes later visibility or lock
        /// changes through LayerSettingsChanged.
        /// </summary>
        private void RefreshLayer()
        {
            var layerDataProvider = this.ActiveProject.LayerFactory;
            var levelMeasurementViewModel = (LevelMeasurementViewModel)this.ViewModel;
            var layerPropertyViewModel = new LayerViewModelProvider.LayerPropertyViewModel(layerDataProvider.GetDefaultLayer(levelMeasurementViewModel));
            levelMeasurementViewModel.DisplayLayer = layerPropertyViewModel;
            layerPropertyViewModel.LayerChanged += this.LayerSettingsChanged;
        }

        /// <summary>
        /// After a dirty point id edit, the target is linked to the abstract point with that id.
        /// The point comes from the query cache when one exists, or is a new AbstractPoint built
        /// from the edited data.
        /// </summary>
        private void TargetAbstractPointModified(object sender, PropertyChangedEventArgs e)
        {
            if (this.targetTechnicalPoint == null)
                return;
            if (!string.Equals(e.PropertyName, "PointId"))
                return;
            var abstractPointViewModel = (AbstractPointViewModel)this.targetTechnicalPoint.AbstractPoint;
            if (!abstractPointViewModel.IsDirty)
                return;
            // The handler is removed while the swap runs and added again on the new view model at
            // the end, so property changes raised during the swap do not re-enter it.
            abstractPointViewModel.PropertyChanged -= this.TargetAbstractPointModified;
            abstractPointViewModel.Commit();
            var abstractPoint =
                this.DocumentContext.QueryCache.AbstractPoints.FirstOrDefault(p => p.PointId == abstractPointViewModel.PointId) ??
                new AbstractPoint(abstractPointViewModel.BoxedObject<IAbstractPoint>());
            var technicalPointViewModel = this.targetTechnicalPoint as TechnicalPointViewModel;
            if (technicalPointViewModel != null)
            {
                this.targetTechnicalPoint.AbstractPoint = technicalPointViewModel.TryBoxAdditional<IAbstractPoint>(abstractPoint);
            }
            else
            {
                var virtualTechnicalPointViewModel = this.targetTechnicalPoint as VirtualTechnicalPointViewModel;
                if (virtualTechnicalPointViewModel != null)
                {
                    this.targetTechnicalPoint.AbstractPoint = virtualTechnicalPointViewModel.TryBoxAdditional<IAbstractPoint>(abstractPoint);
                }
            }
            // The old view model is reverted after its edit was committed and copied. The code
            // list is then rebuilt for the newly linked abstract point, with the same rules as
            // PrepareViewModel.
            abstractPointViewModel.Revert();
            abstractPointViewModel = (AbstractPointViewModel)this.targetTechnicalPoint.AbstractPoint;
            var codeInstance = abstractPointViewModel.CodeInstances?.FirstOrDefault();
            List<object> codes = new List<object>() { CodeInfoViewModel.NoCode };
            var pointInformationCodes = CodeViewModelProvider.Instance.PointCodes;
            codes.AddRange(pointInformationCodes.OrderBy(c => (string)c.Name));
            abstractPointViewModel.AvailableCodes = codes;
            if (codeInstance != null)
            {
                abstractPointViewModel.SelectedCode = abstractPointViewModel.AvailableCodes.FirstOrDefault(ci => ((string)((CodeInfoViewModel) ci).Name).Equals((string)codeInstance.CodeId));
                if (abstractPointViewModel.SelectedCode == null)
                {
                    CodeInfoViewModel codeInfoInstance = new CodeInfoViewModel(codeInstance.CodeId);
                    abstractPointViewModel.AvailableCodes.Add(codeInfoInstance);
                    abstractPointViewModel.SelectedCode = codeInfoInstance;
                }
            }
            else
            {
                abstractPointViewModel.SelectedCode = CodeInfoViewModel.NoCode;
            }
            abstractPointViewModel.PropertyChanged += this.TargetAbstractPointModified;
        }

        /// <summary>
        /// EastingNorthing puts easting first; any other coordinate order puts northing first.
        /// </summary>
        private void UpdateCoordinateOrder(ProjectSettings settings)
        {
            if (settings.CoordinateSystemSettings.CoordinateOrder == CoordinateOrder.EastingNorthing)
                EntityPresenter<ILevelMeasurement>.EnsurePropertyOrder(this.eastingProperty, this.northingProperty);
            else
                EntityPresenter<ILevelMeasurement>.EnsurePropertyOrder(this.northingProperty, this.eastingProperty);
        }

        /// <summary>
        /// Shows one quality group and hides the other three. StandardDeviation shows the standard
        /// deviation group that matches the document's coordinate order, CoordinateQuality shows
        /// the quality group, and any other kind shows the Qxx group.
        /// </summary>
        private void UpdatePositionQualityDisplay(IHaveQualityDisplayManager positionViewModel)
        {
            var activeDisplayKind = (QualityDisplayManager.QualityDisplayKind)positionViewModel.QualityDisplayManager.SelectedQualityKind.Value;

            if (activeDisplayKind == QualityDisplayManager.QualityDisplayKind.StandardDeviation)
            {
                this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityProperties, false);
                if (this.DocumentContext.CoordinateSystemSettings.Current.CoordinateOrder == CoordinateOrder.EastingNorthing)
                {
                    this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationPropertiesEastingNorthing, true);
                    this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationPropertiesNorthingEasting, false);
                }
                else
                {
                    this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationPropertiesEastingNorthing, false);
                    this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationPropertiesNorthingEasting, true);
                }
                this.PropertyViewModel.SetPropertyVisibility(this.coordinateQxxProperties, false);
            }
            else if (activeDisplayKind == QualityDisplayManager.QualityDisplayKind.CoordinateQuality)
            {
                this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityProperties, true);
                this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationPropertiesEastingNorthing, false);
                this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationPropertiesNorthingEasting, false);
                this.PropertyViewModel.SetPropertyVisibility(this.coordinateQxxProperties, false);
            }
            else
            {
                this.PropertyViewModel.SetPropertyVisibility(this.coordinateQualityProperties, false);
                this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationPropertiesEastingNorthing, false);
                this.PropertyViewModel.SetPropertyVisibility(this.standardDeviationPropertiesNorthingEasting, false);
                this.PropertyViewModel.SetPropertyVisibility(this.coordinateQxxProperties, true);
            }
        }
    }
}
