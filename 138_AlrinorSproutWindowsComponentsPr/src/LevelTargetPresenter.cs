/*
 * Shows a level target from a level line in a property grid. GetPropertyDefinitions picks which
 * rows to show from the target technical point's role and keeps some of those definitions in
 * fields. OnPresenterAttached and OnProjectSettingsChanged later read those fields to set row
 * visibility and coordinate order from the project's coordinate settings. When the view model is
 * dirty, CreateOperation re-runs the line adjustment if an end point moved, then commits and wraps
 * the edit in a modify operation. A command handler swaps a virtual target point for a library
 * point on every measurement of the line that targets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Level;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Level;
using Alrinor.Sprout.Dom.Windows.Level.Applications;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Most fields are set by GetPropertyDefinitions and read by the later overrides and handlers.
    /// Until that method has run they stay null, so attaching does nothing beyond the base call,
    /// and CreateOperation and the library-point command do nothing.
    /// </summary>
    internal sealed class LevelTargetPresenter : EntityPresenter<ILevelTarget>
    {
        // Static
        //----------------------------------------------------
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // Properties
        //----------------------------------------------------
        private PropertyDefinition eastingProperty;

        /// <summary>
        /// Always added when a target point exists. RefreshCoordinateProperties shows it only under
        /// the ellipsoidal-height display.
        /// </summary>
        private PropertyDefinition ellipsoidalHeightProperty;

        private PropertyDefinition geoidSeparationProperty;

        /// <summary>
        /// Non-null only when the grid's current root view model is a level line application. If it
        /// is null, CreateOperation returns null and the library-point command does nothing.
        /// </summary>
        private LevelLineApplicationViewModel levelLineApplicationViewModel;

        private LevelTargetViewModel levelTargetViewModel;

        private ExtendedLevelTarget extendedLevelTarget;

        /// <summary>
        /// Holds either the absolute or the relative northing definition, depending on the point
        /// role. UpdateCoordinateOrder reorders whichever one was chosen.
        /// </summary>
        private PropertyDefinition northingProperty;

        private ITechnicalPoint targetTechnicalPoint;

        // Constructors
        //----------------------------------------------------
        public LevelTargetPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel) 
        {
        }

        // Methods
        //----------------------------------------------------
        public override bool CanPresentItem(PropertyGridItem item)
        {
            // Two checks must both pass. The presenter's Type must be assignable to the
            // reference's leaf type, and the reference's root type must implement ILevelTarget.
            if (item == null) return false;

            var root = item.ERef?.LeafType;
            if (root == null || !root.IsAssignableFrom(Type)) return false;

            return typeof(ILevelTarget).IsAssignableFrom(item.ERef?.RootType);
        }

        public override Operation CreateOperation()
        {
            // A null result means there is nothing to persist: either no line view model or no
            // pending edits.
            if (levelLineApplicationViewModel == null) return null;

            if (!levelLineApplicationViewModel.IsDirty) return null;

            // The line is re-adjusted only when the start or end point's own position view model
            // is dirty. Edits to other properties are committed directly.
            if (IsPositionModified(levelLineApplicationViewModel.StartPoint as TechnicalPointViewModel) || 
                IsPositionModified(levelLineApplicationViewModel.EndPoint as TechnicalPointViewModel))
            {
                IPerspective perspective = DocumentContext?.Perspective;
                var adjustment = new LevelLineAdjustment(levelLineApplicationViewModel, 
                   LocalGridPosition(levelLineApplicationViewModel.StartPoint, perspective), 
                   LocalGridPosition(levelLineApplicationViewModel.EndPoint, perspective));
                
                // If balancing by leveling points fails, it is logged and null is returned before
                // Commit. The edits stay pending in the view model.
                if (!adjustment.TryCalculate(LevelLineBalanceMethod.LevelingPoints))
                {
                    Logger.Info(() => string.Format(CultureInfo.InvariantCulture, "Adjustment did not converge for line {0}", levelLineApplicationViewModel.LineId));
                    return null;
                }
            }

            // Commit must run before the operation is built, so the modify operation carries the
            // committed state.
            levelLineApplicationViewModel.Commit();

            return Operation.Factory.NewModifyOperation(levelLineApplicationViewModel);
        }
        
        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            // The only binding this presenter contributes. Both handlers read fields set in
            // GetPropertyDefinitions.
            yield return new CommandBinding(Commands.LevelMeasuredVirtualPointToLibraryPoint, LevelMeasuredVirtualPointToLibraryPoint, CanLevelMeasuredVirtualPointToLibraryPoint);
        }

        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            // When the entity is a level line application and the leaf is a level target, the
            // representation provider draws the target in the line's context. Otherwise the leaf
            // draws itself, or null is returned when there is no leaf.
            var leaf = item.ERef?.GetLeaf<IMetadataProvider>(item.Entity);
            var level = leaf as ILevelTarget;
            var linePvm = item.Entity as ILevelLineApplication;

            return level != null && linePvm != null
                       ? perspective.RepresentationProvider.GetRepresentationForLevelTarget(level, linePvm)
                       : leaf?.Representation(perspective);
        }

        /// <summary>
        /// Gets the property definitions.
        /// </summary>
        /// <returns>The property definitions.</returns>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // Returns null when the selected view model is not a level target. In that case the
            // line field and target fields keep their previous values.
            levelTargetViewModel = ViewModel as LevelTargetViewModel;
            if (levelTargetViewModel == null) return null;

            levelLineApplicationViewModel = PropertyViewModel.CurrentRootViewModel as LevelLineApplicationViewModel;
            if (levelLineApplicationViewModel != null)
            {
                // Installs a factory so the extended target is built with the line context. The
                // lambda reads the fields when it is invoked, not when it is created.
                levelTargetViewModel.ExtendedDomainObjectFactory = () =>
                {
                    return new ExtendedLevelTarget(levelTargetViewModel, levelLineApplicationViewModel, DocumentContext.Perspective);
                };
            }

            extendedLevelTarget = levelTargetViewModel.CreateExtended<ExtendedLevelTarget>(DocumentContext.Perspective);

            // No extended target means no rows at all, and the target point field is not updated.
            if (extendedLevelTarget == null) return null;

            var items = new List<PropertyDefinition>();

            targetTechnicalPoint = extendedLevelTarget.TargetTechnicalPoint;
            // A TechnicalPointViewModel target shows "Name". Any other target, including a null
            // one, shows "PointId".
            items.Add(targetTechnicalPoint is TechnicalPointViewModel
                ? GetPropertyDefinition("Name")
                : GetPropertyDefinition("PointId"));

            items.AddRange(GetPropertyDefinitions("BackSight"));

            if (targetTechnicalPoint != null)
            {
                var pointRole = targetTechnicalPoint.PointRole;
                var heightProperty = GetPropertyDefinition("HeightMeters");
                // Control or unknown roles use absolute Easting and Northing. An orthometric
                // position also swaps the height row to the orthometric one. Every other role
                // shows relative coordinates with the plain height row.
                if (pointRole.IsControl() || pointRole == PointRole.Unknown)
                {
                    eastingProperty = GetPropertyDefinition("Easting");
                    northingProperty = GetPropertyDefinition("Northing");
                    if (targetTechnicalPoint.Position != null && targetTechnicalPoint.Position.IsHeightOrthometric())
                    {
                        heightProperty = GetPropertyDefinition("HeightOrthometricMeters");
                    }
                }
                else
                {
                    eastingProperty = GetPropertyDefinition("RelativeEasting");
                    northingProperty = GetPropertyDefinition("RelativeNorthing");
                }

                items.Add(eastingProperty);
                items.Add(northingProperty);
                items.Add(heightProperty);
                // Both rows are always added here. Their visibility is decided later by
                // RefreshCoordinateProperties.
                geoidSeparationProperty = GetPropertyDefinition("GeoidSeparationMeters");
                ellipsoidalHeightProperty = GetPropertyDefinition("HeightEllipsoidalMeters");
                items.Add(geoidSeparationProperty);
                items.Add(ellipsoidalHeightProperty);

                var apvm = targetTechnicalPoint.AbstractPoint as AbstractPointViewModel;
                if (apvm != null)
                {
                    // Subscribes so that changing the point id re-links the target to an abstract
                    // point (see TargetAbstractPointModified).
                    apvm.PropertyChanged += TargetAbstractPointModified;
                }
            }

            // The "Measured" group appears only when the extended target has at least one level
            // measurement.
            if (extendedLevelTarget.LevelMeasurements != null && extendedLevelTarget.LevelMeasurements.Any()) 
            {
                items.AddRange(GetPropertyDefinitions("Measured"));
            }

            return items;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();

            // Without a target point there are no coordinate rows to adjust and no point to
            // highlight.
            if (targetTechnicalPoint == null) return;

            // Applies the current visibility and order straight away. Later changes are handled by
            // OnProjectSettingsChanged.
            RefreshCoordinateProperties(DocumentContext.CoordinateSystemSettings.Current);
            UpdateCoordinateOrder(DocumentContext.CoordinateSystemSettings.Current);

            var technicalPointViewModel = targetTechnicalPoint as TechnicalPointViewModel;
            // A virtual view model is tried only when the point is not a TechnicalPointViewModel.
            // If neither matches, extTP is null and nothing is highlighted.
            var virtualTechnicalPointViewModel = technicalPointViewModel == null ? targetTechnicalPoint as VirtualTechnicalPointViewModel : null;
            var extTP = technicalPointViewModel != null
                ? technicalPointViewModel.CreateExtended<ExtendedTechnicalPoint>(DocumentContext.Perspective)
                : virtualTechnicalPointViewModel?.CreateExtended<ExtendedTechnicalPoint>(DocumentContext.Perspective);
            IPosition tpPosition = extTP?.Position.LocalGridPosition;

            if (tpPosition != null)
            {
                // Draws a 10 by 10 rectangle at the point's local grid position, in the
                // highlighting layer's own style.
                var predefinedLayer = ActiveProject.PredefinedLayers.Highlighting;
                // highlight point
                ProjectDisplayManager.ShapeManager.ShowVirtualOverlayShapes(new List<OverlayShape>() {new OverlayRectangle(10, 10, tpPosition, predefinedLayer, predefinedLayer.Style)} );
            }
        }

        protected override void OnProjectSettingsChanged()
        {
            // The settings are read once before the base call, so both helpers below use the same
            // snapshot.
            var settings = DocumentContext.CoordinateSystemSettings.Current;

            base.OnProjectSettingsChanged();

            // Apply the current coordinate display settings.
            RefreshCoordinateProperties(settings);
            UpdateCoordinateOrder(settings);
        }

        /// <summary>
        /// Checks whether the position of the technical point has been modified.
        /// </summary>
        /// <returns> Whether or not the technical point has a modified position.</returns>
        private static bool IsPositionModified(object technicalPointViewModel)
        {
            // True only when the technical point view model is dirty and its position is a dirty
            // PositionViewModel. A null argument or a non-view-model position gives false.
            var viewModel = technicalPointViewModel as TechnicalPointViewModel;
            if (viewModel?.Position == null || !viewModel.IsDirty) return false;

            return (viewModel.Position as PositionViewModel)?.IsDirty ?? false;
        }

        private static IPosition LocalGridPosition(object technicalPoint, object perspective)
        {
            // A null position is returned as null, and a position already in local grid is
            // returned unchanged. Anything else is converted through an ExtendedPosition for the
            // given perspective.
            var position = (technicalPoint as ITechnicalPoint)?.Position;
            if (position == null)
            {
                return (technicalPoint as ITechnicalPoint)?.Position;
            }

            if ((technicalPoint as ITechnicalPoint)?.Position?.IsLocalGrid() ?? false)
            {
                return (technicalPoint as ITechnicalPoint)?.Position;
            }

            return new ExtendedPosition(technicalPoint as ITechnicalPoint, perspective as IPerspective).LocalGridPosition;
        }

        private void CanLevelMeasuredVirtualPointToLibraryPoint(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // ContinueRouting is set to false so no outer handler decides this command. It is
            // enabled only when the target setup's technical point is virtual.
            canExecuteRoutedEventArgs.ContinueRouting = false;
            canExecuteRoutedEventArgs.CanExecute = (levelTargetViewModel as SetupViewModel)?.TechnicalPoint is VirtualTechnicalPointViewModel;
        }

        private void LevelMeasuredVirtualPointToLibraryPoint(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // Needs both the target and its line. Without GetPropertyDefinitions having found
            // them, the command is a no-op.
            if (levelTargetViewModel == null || levelLineApplicationViewModel == null) return;

            var virtualTPViewModel = (levelTargetViewModel as SetupViewModel)?.TechnicalPoint as VirtualTechnicalPointViewModel;
            if (virtualTPViewModel == null) return;

            // Gathers measurements from every setup of the line whose target technical point is
            // this virtual point, compared with ==.
            var levelMeasurements = levelLineApplicationViewModel.LevelSetups.SelectMany(s => s.Measurements).Where(m => virtualTPViewModel == m.TargetTechnicalPoint()).ToList();
            // A single new TechnicalPoint is built from the virtual point's boxed object and boxed
            // into the line's view model graph. All matching targets then share it.
            var technicalPoint = levelLineApplicationViewModel.TryBoxAdditional<ITechnicalPoint>(new TechnicalPoint((ITechnicalPoint)virtualTPViewModel.BoxedObject));

            // Set the library point on each setup where the virtual point is targeted.
            foreach (var measured in levelMeasurements)
            {
                ((ISetup)measured.Target).TechnicalPoint = technicalPoint;
            }

            // Pushes the reassigned targets through the grid view model.
            PropertyViewModel.Apply();
        }

        private void RefreshCoordinateProperties(ICoordinateSystemSettings settings)
        {
            // Only the EllipsoidalHeight display shows the geoid separation and ellipsoidal height
            // rows. Every other display hides both.
            switch (settings.CoordinateDisplay)
            {
                case CoordinateDisplay.EllipsoidalHeight:
                    PropertyViewModel.SetPropertyVisibility(this, geoidSeparationProperty, true);
                    PropertyViewModel.SetPropertyVisibility(this, ellipsoidalHeightProperty, true);
                    break;
                default:
                    PropertyViewModel.SetPropertyVisibility(this, geoidSeparationProperty, false);
                    PropertyViewModel.SetPropertyVisibility(this, ellipsoidalHeightProperty, false);
                    break;
            }
        }

        private void TargetAbstractPointModified(object sender, PropertyChangedEventArgs e)
        {
            if (targetTechnicalPoint == null) return;
            // Reacts only to a dirty PointId change on the current target's abstract point.
            if (!string.Equals(e.PropertyName, "PointId")) return;

            var abstractPointViewModel = (AbstractPointViewModel)targetTechnicalPoint.AbstractPoint;
            if (!abstractPointViewModel.IsDirty) return;

            // Unsubscribes from the old view model before committing and replacing it. The handler
            // is attached again at the end, to the new view model only.
            abstractPointViewModel.PropertyChanged -= TargetAbstractPointModified;
            abstractPointViewModel.Commit();

            // An abstract point with the same PointId already in the query cache is reused.
            // Otherwise a new AbstractPoint is built from the edited point's boxed object.
            var point = DocumentContext.QueryCache.AbstractPoints.FirstOrDefault(a => a.PointId == abstractPointViewModel.PointId);
            
            // prevent cache point from being cross reference because PointId is part of Equals and GetHashCode for AbstractPoint persistable object
            if (point == null)
            {
                point = new AbstractPoint(((IMetadataProvider) abstractPointViewModel).BoxedObject<IAbstractPoint>());
            }

            var technicalPointViewModel = targetTechnicalPoint as TechnicalPointViewModel;
            if (technicalPointViewModel != null)
            {
                // The chosen point is boxed into the owning technical point view model, replacing
                // the target's abstract point. Only the two view model types are handled.
                targetTechnicalPoint.AbstractPoint = technicalPointViewModel.TryBoxAdditional<IAbstractPoint>(point);
            }
            else
            {
                var virtualTpVm = targetTechnicalPoint as VirtualTechnicalPointViewModel;
                if (virtualTpVm != null)
                {
                    targetTechnicalPoint.AbstractPoint = virtualTpVm.TryBoxAdditional<IAbstractPoint>(point);
                }
            }

            // The old view model is reverted once it is detached. The code selection below then
            // works on the newly boxed one.
            abstractPointViewModel.Revert();
            abstractPointViewModel = (AbstractPointViewModel) targetTechnicalPoint.AbstractPoint;

            // Only the first code instance is used to restore the code selection.
            var codeInstance = abstractPointViewModel.CodeInstances?.FirstOrDefault();

            // The code list starts with NoCode, followed by the provider's point codes sorted by
            // name.
            var availablCodes = new List<object> { CodeInfoViewModel.NoCode };
            availablCodes.AddRange(CodeViewModelProvider.Instance.PointCodes.OrderBy(c => c.Name));
            abstractPointViewModel.AvailableCodes = availablCodes;

            if (codeInstance != null)
            {
                // Matches the code by name against the instance's CodeId. If the code is missing,
                // for example a CodeId the provider does not list, a new entry is appended and
                // selected so the existing code still shows.
                abstractPointViewModel.SelectedCode = abstractPointViewModel.AvailableCodes.FirstOrDefault(ci => ((CodeInfoViewModel)ci).Name.Equals(codeInstance.CodeId));
                if (abstractPointViewModel.SelectedCode == null)
                {
                    var code = new CodeInfoViewModel(codeInstance.CodeId);
                    abstractPointViewModel.AvailableCodes.Add(code);
                    abstractPointViewModel.SelectedCode = code;
                }
            }
            else
            {
                // A point without code instances selects NoCode.
                abstractPointViewModel.SelectedCode = CodeInfoViewModel.NoCode;
            }

            // Re-subscribes on the new view model so later point id edits are handled again.
            abstractPointViewModel.PropertyChanged += TargetAbstractPointModified;
        }

        private void UpdateCoordinateOrder(ICoordinateSystemSettings settings)
        {
            // NorthingEasting puts northing first. Every other setting puts easting first.
            switch (settings.CoordinateOrder)
            {
                case CoordinateOrder.NorthingEasting:
                    EnsurePropertyOrder(northingProperty, eastingProperty);
                    break;
                default:
                    EnsurePropertyOrder(eastingProperty, northingProperty);
                    break;
            }
        }
    }
}
