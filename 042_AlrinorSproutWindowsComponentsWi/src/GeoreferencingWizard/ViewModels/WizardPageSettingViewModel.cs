/*
 * Backs a georeferencing wizard page on which the user moves ground control points from a project
 * point picker into a list held under pointsNode, and keeps that list in step with the
 * ControlPointPairs list of the shared wizard context's ImageTransformationViewModel. Adding runs
 * CanAdd, then AddControlPointPair to create the pairs, then UpdatePointNodes to disable the
 * picker node and copy it into the list, grouping points that share a point id under one group
 * node. Removing re-enables the nodes, deletes pairs matched through AreEqual and drops the list
 * nodes. The Can* flags are re-announced after every change and from collection events hooked in
 * OnActivate and unhooked in OnDeactivate. Validation accepts the page once top-level nodes plus
 * their direct children number at least four.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.ViewModels
{
    using Dom.CoordinateSystems.Transformations;
    using Dom.Windows.CoordinateSystems.Transformations;
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;

    /// <summary>
    /// Provides the view model for the <see cref="WizardPageSetting"/>.
    /// </summary>
    public sealed class WizardPageSettingViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Each comparer is created on first use and shared by all instances: the point comparer
        /// orders technical points in UpdatePointNodes, and the view-model comparer is passed as
        /// the custom sort to every cloned or group node.
        /// </summary>
        private static readonly Lazy<TechnicalPointByRoleComparer> PointRoleComparerField = new Lazy<TechnicalPointByRoleComparer>();
        private static readonly Lazy<TechnicalPointViewModelByRoleComparer> PointRoleVmComparerField = new Lazy<TechnicalPointViewModelByRoleComparer>();
        private readonly GeoreferencingWizardContext georeferencingWizardContext;
        /// <summary>
        /// Root of the chosen-points list; each child is either a leaf point node or a group node
        /// whose direct children are points with the same point id.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> pointsNode;
        private readonly LocalGridTechnicalPointSelectorViewModel wizardProjectPointPickerViewModel;
        private ICommand removeCommand;
        /// <summary>
        /// Single selection in the chosen list; RemoveGroundPoint does nothing unless this is set
        /// and the multi-selection below is non-empty.
        /// </summary>
        private NodeViewModel<ExtendedTechnicalPointGridViewModel> selectedPointViewModel;
        private BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>> selectedPointViewModels;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageSettingViewModel"/> class.
        /// </summary>
        /// <param name="georeferencingWizardContext">The georeferencing wizard context.</param>
        public WizardPageSettingViewModel(GeoreferencingWizardContext georeferencingWizardContext)
        {
            this.pointsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Wizard_Georeferencing_Settings_GroundControlPoints));
            this.selectedPointViewModels = new BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>>();

            // The two fields assigned above do not use the context, so throwing here leaves
            // nothing half-built that depends on it.
            if (georeferencingWizardContext == null)
            {
                throw new ArgumentNullException(nameof(georeferencingWizardContext));
            }

            this.georeferencingWizardContext = georeferencingWizardContext;
            // The picker is built from the same context, so both view models read the same
            // document, perspective and settings.
            this.wizardProjectPointPickerViewModel = new LocalGridTechnicalPointSelectorViewModel(georeferencingWizardContext);
            this.DisplayName = Resources.Wizard_Georeferencing_Settings_PageName;
        }

        /// <summary>
        /// Gets a value indicating whether this instance can add ground points.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can add ground point; otherwise, <c>false</c>.
        /// </value>
        public bool CanAddGroundPoint
        {
            get
            {
                // A single picker selection is required, but the test then runs over the whole
                // multi-selection: the result is true when at least one selected node is not yet
                // in the list.
                if (this.wizardProjectPointPickerViewModel?.SelectedPointViewModel != null)
                {
                    return this.CanAdd(this.wizardProjectPointPickerViewModel.SelectedPointViewModels);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can add ground points.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can add ground points; otherwise, <c>false</c>.
        /// </value>
        public bool CanAddGroundPoints
        {
            get
            {
                // True when any top-level picker node can still be added; an empty picker yields
                // false without calling CanAdd.
                if (this.wizardProjectPointPickerViewModel?.PointsNode != null && this.wizardProjectPointPickerViewModel.PointsNode.Children.Count > 0)
                {
                    return this.CanAdd(this.wizardProjectPointPickerViewModel.PointsNode.Children);
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can remove ground point.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can remove ground point; otherwise, <c>false</c>.
        /// </value>
        public bool CanRemoveGroundPoint
        {
            get
            {
                // Mirrors the guard in RemoveGroundPoint, so the command is offered exactly when
                // that method would act.
                if (this.selectedPointViewModel != null && this.selectedPointViewModels != null)
                {
                    return this.selectedPointViewModels.Count > 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can remove ground points.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can remove ground points; otherwise, <c>false</c>.
        /// </value>
        public bool CanRemoveGroundPoints
        {
            get
            {
                // Counts only top-level nodes; a single group node holding several points also
                // gives true.
                if (this.PointsNode?.Children != null && this.PointsNode.Children.Count > 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get
            {
                // These pass-through properties read the context on every call instead of caching,
                // so they reflect whatever the context currently holds.
                return this.georeferencingWizardContext.DocumentContext;
            }
        }

        /// <summary>
        /// Gets the georeferenced image view model.
        /// </summary>
        public GeoreferencedImageViewModel GeoreferencedImageViewModel
        {
            get
            {
                return this.georeferencingWizardContext.GeoreferencedImageViewModel;
            }
        }

        /// <summary>
        /// Gets the UnitConverter parameter group identifier.
        /// </summary>
        public string UnitConverterParameterGroupId
        {
            get
            {
                return this.georeferencingWizardContext.UnitConverterParameterGroupId;
            }
        }

        /// <summary>
        /// Gets the transformation view model.
        /// </summary>
        public ImageTransformationViewModel ImageTransformationViewModel
        {
            get
            {
                return this.georeferencingWizardContext.ImageTransformationViewModel;
            }
        }

        /// <summary>
        /// Gets the ordinate provider.
        /// </summary>
        public OrdinateProvider OrdinateProvider
        {
            get
            {
                return this.georeferencingWizardContext.OrdinateProvider;
            }
        }

        /// <summary>
        /// Gets the parent node of the child view models.
        /// </summary>
        public NodeViewModel PointsNode
        {
            get
            {
                return this.pointsNode;
            }
        }

        /// <summary>
        /// Gets the collection view of the point view models.
        /// </summary>
        public INodeViewModelCollectionView PointsNodeChildrenView
        {
            get
            {
                // The validation rule is registered against this property, so validation errors
                // surface on this name.
                return this.PointsNode.Children.ChildrenView;
            }
        }

        /// <summary>
        /// Gets the remove command.
        /// </summary>
        /// <value>
        /// The remove command.
        /// </value>
        public ICommand RemoveCommand
        {
            get
            {
                // Created on first access and then reused; the command ignores its parameter and
                // calls the parameterless RemoveGroundPoint.
                return this.removeCommand ?? (this.removeCommand = new DelegateCommand(this.RemoveGroundPoint));
            }
        }

        /// <summary>
        /// Gets or sets the selected point view model.
        /// </summary>
        /// <value>
        /// The selected point view model.
        /// </value>
        public NodeViewModel<ExtendedTechnicalPointGridViewModel> SelectedPointViewModel
        {
            get
            {
                return this.selectedPointViewModel;
            }

            set
            {
                // Skipping equal values avoids raising a change notification when the view
                // re-assigns the same selection.
                if (Equals(value, this.selectedPointViewModel))
                {
                    return;
                }

                this.selectedPointViewModel = value;
                this.NotifyOfPropertyChange(() => this.SelectedPointViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the selected point view models.
        /// </summary>
        /// <value>
        /// The selected point view models.
        /// </value>
        public BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>> SelectedPointViewModels
        {
            get
            {
                return this.selectedPointViewModels;
            }

            set
            {
                if (Equals(value, this.selectedPointViewModels))
                {
                    return;
                }

                this.selectedPointViewModels = value;
                this.NotifyOfPropertyChange(() => this.SelectedPointViewModels);
            }
        }

        /// <summary>
        /// Gets the current unit settings.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                return this.georeferencingWizardContext.CurrentUnitSettings;
            }
        }

        /// <summary>
        /// Gets the wizard project point picker view model.
        /// </summary>
        public LocalGridTechnicalPointSelectorViewModel WizardProjectPointPickerViewModel
        {
            get
            {
                return this.wizardProjectPointPickerViewModel;
            }
        }

        /// <summary>
        /// Adds a ground point.
        /// </summary>
        public void AddGroundPoint()
        {
            // Nothing is added unless the picker has a current single selection, even when the
            // multi-selection is non-empty.
            NodeViewModel<ExtendedTechnicalPointGridViewModel> selectedAvailablePointViewModel = this.wizardProjectPointPickerViewModel?.SelectedPointViewModel;
            if (selectedAvailablePointViewModel == null)
            {
                return;
            }

            // The selection is copied so the loop does not run over the live collection while
            // nodes change. Because Where is lazy, each node's CanAdd check runs after the
            // previous node was merged: if a group G and its child C are both selected, G is
            // cloned with C, so C's id is then found among G's children and C is rejected.
            foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> pointViewModel in this.wizardProjectPointPickerViewModel.SelectedPointViewModels.ToList().Where(this.AddControlPointPair))
            {
                this.UpdatePointNodes(pointViewModel);
            }

            // Moves the picker selection to its first still-enabled top-level node, or to null
            // when every node has been taken.
            this.WizardProjectPointPickerViewModel.SelectedPointViewModel = this.WizardProjectPointPickerViewModel.PointsNode.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().FirstOrDefault(n => n.Value.IsEnabled);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
        }

        /// <summary>
        /// Adds a ground points.
        /// </summary>
        public void AddGroundPoints()
        {
            // Takes every top-level picker node; nodes already in the list fail CanAdd inside
            // AddControlPointPair and are skipped.
            foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel in this.wizardProjectPointPickerViewModel.PointsNode.Children.ToList().OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().Where(this.AddControlPointPair))
            {
                this.UpdatePointNodes(nodeViewModel);
            }

            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
        }

        /// <inheritdoc />
        public override bool CanGoNext()
        {
            // Validation is switched on here and switched off again in AddControlPointPair, so
            // errors appear only after the user tries to advance.
            this.ValidationContext.EnableValidation();
            return !this.ValidationContext.HasAnyErrors;
        }

        /// <inheritdoc />
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // The page has one rule: the point list is checked by ValidatePointsNode whenever
            // PointsNodeChildrenView is validated.
            yield return ValidationRuleContainer.Simple(this, () => this.PointsNodeChildrenView, this.ValidatePointsNode);
        }

        /// <summary>
        /// Removes a ground point.
        /// </summary>
        public void RemoveGroundPoint()
        {
            // Same guard as CanRemoveGroundPoint, so a non-empty multi-selection without a single
            // selection removes nothing.
            if (this.selectedPointViewModel == null || this.selectedPointViewModels == null || this.selectedPointViewModels.Count == 0)
            {
                return;
            }

            // Copied first because removing nodes from the tree can change the bound selection
            // collection during the loop.
            foreach (var nodeViewModel in this.SelectedPointViewModels.ToList())
            {
                this.RemoveControlPointPair(nodeViewModel);
                // A node is either top-level or a child of a group; groups are searched one level
                // deep and the search stops at the first removal. The group node itself is kept
                // even if it loses its last child.
                if (!this.pointsNode.Children.Remove(nodeViewModel))
                {
                    foreach (NodeViewModel groupNodeViewModel in this.pointsNode.Children)
                    {
                        if (groupNodeViewModel.Children.Remove(nodeViewModel))
                        {
                            break;
                        }
                    }
                }
            }

            // Selects the first top-level node, or null when the list is empty or that node is not
            // a point node.
            this.SelectedPointViewModel = this.PointsNode.Children.FirstOrDefault() as NodeViewModel<ExtendedTechnicalPointGridViewModel>;
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
        }

        /// <summary>
        /// Removes the ground points.
        /// </summary>
        public void RemoveGroundPoints()
        {
            // List nodes share their values with the picker nodes (see Clone), so enabling them
            // here makes the matching picker points available again; Enable also reaches each
            // node's direct children.
            foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> child in this.pointsNode.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>())
            {
                Enable(child);
            }

            this.pointsNode.Children.Clear();
            // Clears every pair on the transformation, not only those created from this list.
            this.ImageTransformationViewModel?.ControlPointPairs?.Clear();
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();

            // The picker is activated only while it has no project, using the context's
            // perspective, which becomes null when it is not a ProjectPerspective.
            if (this.WizardProjectPointPickerViewModel.SelectedProject == null)
            {
                this.WizardProjectPointPickerViewModel.Activate(this.georeferencingWizardContext.Perspective as ProjectPerspective, false);
            }

            // Each subscription here is removed in OnDeactivate; an activation without a
            // deactivation between would attach the handlers twice.
            this.WizardProjectPointPickerViewModel.ProjectChanged += this.OnSelectedProjectChanged;
            this.WizardProjectPointPickerViewModel.SelectedPointViewModels.CollectionChanged += this.OnSelectedAvailablePointCollectionChanged;
            this.pointsNode.Children.CountChanged += this.OnPointCollectionChanged;
            this.selectedPointViewModels.CollectionChanged += this.OnSelectedPointCollectionChanged;
        }

        /// <inheritdoc />
        protected override void OnDeactivate(bool close)
        {
            // Handlers are detached in reverse order of attachment before the picker itself is
            // deactivated.
            this.selectedPointViewModels.CollectionChanged -= this.OnSelectedPointCollectionChanged;
            this.pointsNode.Children.CountChanged -= this.OnPointCollectionChanged;
            this.WizardProjectPointPickerViewModel.SelectedPointViewModels.CollectionChanged -= this.OnSelectedAvailablePointCollectionChanged;
            this.WizardProjectPointPickerViewModel.ProjectChanged -= this.OnSelectedProjectChanged;
            this.WizardProjectPointPickerViewModel.Deactivate();
            base.OnDeactivate(close);
        }

        /// <summary>
        /// Matches a list point against a pair's destination point by id, position, role and
        /// timestamp. For a point whose own position is local grid, that position is compared;
        /// otherwise LocalGridPosition is used, which is the position
        /// CreateControlPointPairViewModel stores on the destination. A point without a position
        /// never matches.
        /// </summary>
        private static bool AreEqual(ExtendedTechnicalPointGridViewModel extendedTechnicalPointGridViewModel, IControlPoint other)
        {
            IPosition position = extendedTechnicalPointGridViewModel?.TechnicalPoint?.Position;
            if (position == null)
            {
                return false;
            }

            if (position.IsLocalGrid())
            {
                if (!string.Equals(other.PointId, extendedTechnicalPointGridViewModel.TechnicalPoint.PointId()))
                {
                    return false;
                }

                if (!other.Position.Equals(extendedTechnicalPointGridViewModel.TechnicalPoint.Position))
                {
                    return false;
                }

                if (object.Equals(other.PointRole, extendedTechnicalPointGridViewModel.TechnicalPoint.PointRole))
                {
                    return object.Equals(other.DateTime, extendedTechnicalPointGridViewModel.TechnicalPoint.DateTime);
                }

                return false;
            }

            if (!string.Equals(other.PointId, extendedTechnicalPointGridViewModel.TechnicalPoint.PointId()))
            {
                return false;
            }

            if (!other.Position.Equals(extendedTechnicalPointGridViewModel.LocalGridPosition))
            {
                return false;
            }

            if (object.Equals(other.PointRole, extendedTechnicalPointGridViewModel.TechnicalPoint.PointRole))
            {
                return object.Equals(other.DateTime, extendedTechnicalPointGridViewModel.TechnicalPoint.DateTime);
            }

            return false;
        }

        /// <summary>
        /// Copies the node tree with the same values, sorted by role with the picker's comparer. The list
        /// therefore holds its own nodes, separate from the picker's nodes, while the values are
        /// shared.
        /// </summary>
        private static NodeViewModel<ExtendedTechnicalPointGridViewModel> Clone(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return null;
            }

            // The clone keeps the source id, so CanAdd's ContainsId lookups in the list match the
            // picker's ids.
            NodeViewModel<ExtendedTechnicalPointGridViewModel> cloneNodeViewModel = new NodeViewModel<ExtendedTechnicalPointGridViewModel>(nodeViewModel.Id, nodeViewModel.Value, SortKind.Custom, PointRoleVmComparerField.Value);
            foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> child in nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>())
            {
                cloneNodeViewModel.Children.Add(Clone(child));
            }

            return cloneNodeViewModel;
        }

        /// <summary>
        /// Disables the node and its direct children (one level only). The parent is disabled only
        /// once every sibling is disabled: in a group of two, disabling the first leaves the group
        /// enabled, disabling the second disables it.
        /// </summary>
        private static void Disable(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            nodeViewModel.Value.IsEnabled = false;

            if (nodeViewModel.Parent != null)
            {
                if (nodeViewModel.Parent.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().All(n => !n.Value.IsEnabled))
                {
                    if (nodeViewModel.Parent is NodeViewModel<ExtendedTechnicalPointGridViewModel> parentNodeViewModel)
                    {
                        parentNodeViewModel.Value.IsEnabled = false;
                    }
                }
            }

            if (nodeViewModel.Children.Count <= 0)
            {
                return;
            }

            foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> child in nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>())
            {
                child.Value.IsEnabled = false;
            }
        }

        /// <summary>
        /// Unlike Disable, the parent is enabled unconditionally, since one enabled child is enough
        /// to make the group available.
        /// </summary>
        private static void Enable(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            nodeViewModel.Value.IsEnabled = true;

            if (nodeViewModel.Parent != null)
            {
                if (nodeViewModel.Parent is NodeViewModel<ExtendedTechnicalPointGridViewModel> parentNodeViewModel)
                {
                    parentNodeViewModel.Value.IsEnabled = true;
                }
            }

            if (nodeViewModel.Children.Count <= 0)
            {
                return;
            }

            foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> child in nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>())
            {
                child.Value.IsEnabled = true;
            }
        }

        /// <summary>
        /// Used as the Where filter of the add methods, so true means pairs were created and the
        /// node should be merged. A leaf gives one pair; a group gives one pair per direct child
        /// and its own value gets none.
        /// </summary>
        private bool AddControlPointPair(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            if (this.GeoreferencedImageViewModel == null || this.ImageTransformationViewModel == null || !this.CanAdd(nodeViewModel))
            {
                return false;
            }

            // The pair list is created on first use so later adds and removes can rely on it.
            if (this.ImageTransformationViewModel.ControlPointPairs == null)
            {
                this.ImageTransformationViewModel.ControlPointPairs = new List<IControlPointPair>();
            }

            List<IControlPointPair> controlPointPairs = this.ImageTransformationViewModel.ControlPointPairs;

            if (nodeViewModel.Children.Count == 0)
            {
                controlPointPairs.Add(this.CreateControlPointPairViewModel(nodeViewModel));
            }
            else
            {
                controlPointPairs.AddRange(nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().Select(this.CreateControlPointPairViewModel));
            }

            // Refreshes the list's error state and switches validation off; only CanGoNext turns
            // it on again.
            this.NotifyOfErrorChange(nameof(this.PointsNodeChildrenView));
            this.ValidationContext.DisableValidation();

            return true;
        }

        /// <summary>
        /// False for null, for an id already at the top level, or for an id among the children of a
        /// top-level node; deeper levels are not searched.
        /// </summary>
        private bool CanAdd(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return false;
            }

            if (this.pointsNode.Children.ContainsId(nodeViewModel.Id))
            {
                return false;
            }

            return !this.pointsNode.Children.Any(c => c.Children.ContainsId(nodeViewModel.Id));
        }

        private bool CanAdd(IEnumerable<NodeViewModel> nodeViewModels)
        {
            // True if at least one node can be added; an empty sequence yields false.
            return nodeViewModels.Any(this.CanAdd);
        }

        /// <summary>
        /// The destination point is the technical point with its position replaced by
        /// LocalGridPosition; the source point carries only a local-grid coordinate system, the
        /// same point id, the Internal role and the current time, and the residual starts as NaN.
        /// The georeferenced image view model turns the pair into the returned view model.
        /// </summary>
        private ControlPointPairViewModel CreateControlPointPairViewModel(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            ControlPoint destinationControlPoint = new ControlPoint(nodeViewModel.Value.TechnicalPoint)
            {
                Position = nodeViewModel.Value.LocalGridPosition
            };

            ControlPointPair controlPointPair = new ControlPointPair
            {
                DestinationPoint = destinationControlPoint,
                ControlPointUsage = ControlPointUsage.Default,
                DestinationResidual = Vector3D.NaN,
                SourcePoint = new ControlPoint
                {
                    Position =
                        new Position
                        {
                            CRS =
                                new CoordinateReferenceSystem(
                                    CoordinateReferenceSystem.LocalGrid)
                        },
                    PointId = destinationControlPoint.PointId,
                    PointRole = PointRole.Internal,
                    DateTime = DateTime.Now
                }
            };

            return this.GeoreferencedImageViewModel.TryBoxAdditional<ControlPointPairViewModel>(controlPointPair);
        }

        private void OnPointCollectionChanged(object sender, EventArgs e)
        {
            // Fired on count changes of the list, so the remove-all flag follows adds and removes
            // made from anywhere.
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
        }

        private void OnSelectedAvailablePointCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps the single-add flag in step with the picker's multi-selection, which
            // CanAddGroundPoint evaluates.
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
        }

        private void OnSelectedPointCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Re-announcing the collection property lets bindings reading it refresh when its
            // content changes.
            this.NotifyOfPropertyChange(() => this.SelectedPointViewModels);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoint);
        }

        private void OnSelectedProjectChanged(object sender, EventArgs eventArgs)
        {
            // Only a ProjectPerspective sender resets the page; any other sender merely refreshes
            // the add-all flag.
            ProjectPerspective projectPerspective = sender as ProjectPerspective;

            if (projectPerspective != null)
            {
                // Points of the previous project no longer apply, so the list and all pairs are
                // cleared, and the unit settings, layers and overlays are taken from the new
                // project.
                this.pointsNode.Children.Clear();
                this.ImageTransformationViewModel?.ControlPointPairs?.Clear();
                this.georeferencingWizardContext.CurrentUnitSettings = projectPerspective.ProjectSettings.Current.UnitSettings;
                this.georeferencingWizardContext.PredefinedLayers = projectPerspective.PredefinedLayers;
                this.georeferencingWizardContext.PredefinedOverlays = projectPerspective.PredefinedOverlays;
            }

            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
        }

        private void RemoveControlPointPair(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            // Enabling happens first and even when no pairs exist, so the picker point becomes
            // available again in every case.
            Enable(nodeViewModel);

            if (this.GeoreferencedImageViewModel == null || this.ImageTransformationViewModel?.ControlPointPairs == null || this.ImageTransformationViewModel.ControlPointPairs.Count == 0)
            {
                return;
            }

            if (nodeViewModel.Children.Count == 0)
            {
                // A leaf removes every pair whose destination matches its value; for a group each
                // direct child is matched instead, and the group's own value is not used.
                this.ImageTransformationViewModel.ControlPointPairs.RemoveWhere(cp => AreEqual(nodeViewModel.Value, cp.DestinationPoint));
            }
            else
            {
                List<NodeViewModel<ExtendedTechnicalPointGridViewModel>> children = nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().ToList();
                foreach (var child in children)
                {
                    this.ImageTransformationViewModel.ControlPointPairs.RemoveWhere(cp => AreEqual(child.Value, cp.DestinationPoint));
                }
            }

            // nameof yields only the last identifier, so the error change is raised for the name
            // ControlPointPairs.
            this.NotifyOfErrorChange(nameof(this.ImageTransformationViewModel.ControlPointPairs));
        }

        /// <summary>
        /// Adapter for the command delegate; the command parameter is not used.
        /// </summary>
        private void RemoveGroundPoint(object obj)
        {
            this.RemoveGroundPoint();
        }

        /// <summary>
        /// Disables the picker node, then merges a copy into the list by point id: a new id gets a
        /// top-level clone; an existing id is merged with the present node into one group, ordered
        /// by the role comparer.
        /// </summary>
        private void UpdatePointNodes(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            Disable(nodeViewModel);

            // Matching is on the values' PointId, not on node ids, so points with different node
            // ids but one point id share a group.
            NodeViewModel<ExtendedTechnicalPointGridViewModel> pointNodeViewModel = this.pointsNode.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().FirstOrDefault(p => string.Equals(p.Value.PointId, nodeViewModel.Value.PointId));

            // first point
            if (pointNodeViewModel == null)
            {
                this.pointsNode.Children.Add(Clone(nodeViewModel));
                return;
            }

            // point already exists
            if (PointRoleComparerField.Value.Compare(pointNodeViewModel.Value.TechnicalPoint, nodeViewModel.Value.TechnicalPoint) < 0)
            {
                NodeViewModel<ExtendedTechnicalPointGridViewModel> targetNodeViewModel = pointNodeViewModel;
                if (pointNodeViewModel.Children.Count == 0)
                {
                    // A leaf cannot hold siblings, so it is wrapped in a new group node. The group
                    // uses the abstract point's id and the new point's value, and is sorted
                    // by role. The group replaces the leaf at the top level.
                    targetNodeViewModel = new NodeViewModel<ExtendedTechnicalPointGridViewModel>(pointNodeViewModel.Value.TechnicalPoint.AbstractPoint.Id(), nodeViewModel.Value, SortKind.Custom, PointRoleVmComparerField.Value);
                    targetNodeViewModel.Children.Add(pointNodeViewModel);
                    this.pointsNode.Children.Remove(pointNodeViewModel);
                    this.pointsNode.Children.Add(targetNodeViewModel);
                }

                if (nodeViewModel.Children.Count == 0)
                {
                    // A leaf is cloned into the group; for a group only its direct children are
                    // cloned, so the incoming group node itself is not kept.
                    targetNodeViewModel.Children.Add(Clone(nodeViewModel));
                }
                else
                {
                    foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> child in nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>())
                    {
                        targetNodeViewModel.Children.Add(Clone(child));
                    }
                }
            }
            else
            {
                // Otherwise the new node becomes the target: a group is cloned with its own id,
                // while a leaf is wrapped in a new group keyed by the existing point's abstract
                // point id.
                NodeViewModel<ExtendedTechnicalPointGridViewModel> targetNodeViewModel = Clone(nodeViewModel);

                if (nodeViewModel.Children.Count == 0)
                {
                    targetNodeViewModel = new NodeViewModel<ExtendedTechnicalPointGridViewModel>(pointNodeViewModel.Value.TechnicalPoint.AbstractPoint.Id(), nodeViewModel.Value, SortKind.Custom, PointRoleVmComparerField.Value);
                    targetNodeViewModel.Children.Add(Clone(nodeViewModel));
                }

                // The existing leaf, or the existing group's children, are moved into the target
                // as they are, since they already belong to the list; the old top-level node is
                // then replaced by the target.
                if (pointNodeViewModel.Children.Count == 0)
                {
                    targetNodeViewModel.Children.Add(pointNodeViewModel);
                }
                else
                {
                    targetNodeViewModel.Children.AddRange(pointNodeViewModel.Children);
                }

                this.pointsNode.Children.Remove(pointNodeViewModel);
                this.pointsNode.Children.Add(targetNodeViewModel);
            }
        }

        private string ValidatePointsNode()
        {
            // Counts top-level nodes plus their direct children and needs at least four: one group
            // with three points gives 1 + 3 = 4 and passes, three leaves give 3 and fail. An empty
            // string means valid.
            if (this.pointsNode.Children != null && (this.pointsNode.Children.Count + this.pointsNode.Children.Sum(n => n.Children.Count)) >= 4)
            {
                return string.Empty;
            }

            return Resources.Wizard_Georeferencing_Calculation_ToolTip_Invalid_Result;
        }
    }
}
