/*
 * Runs a wizard page where the user moves technical points from a local-grid selector tree into a
 * list of chosen ground control points, while keeping the MVS application's stereo-pair lists in
 * step. To add a point, AddStereoPair first appends a new stereo pair, then AddGroundControlPoint
 * disables the source node and puts a clone under PointsNode. To remove one,
 * RemoveControlPointPair deletes the matching pairs and re-enables the source node. OnActivate
 * gathers points from existing pairs and subscribes to events, and OnDeactivate unsubscribes. The
 * first FilteredItems change from the selector replays those gathered points into the list once.
 * Validation asks for at least three chosen points that all have an orthometric height.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Wizards.Properties;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Dom.Features;
using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Wizards.Properties.Resources;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Identifyables;
    public sealed class WizardPageSelectPointsViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// A single comparer, built on first use, is shared by every instance and handed to each
        /// node Clone creates, so cloned children are sorted by value with the same ordering.
        /// </summary>
        private static readonly Lazy<TechnicalPointViewModelByRoleComparer> PointRoleVmComparerField = new Lazy<TechnicalPointViewModelByRoleComparer>();

        private readonly GroundControlPointsWizardContext groundControlPointsWizardContext;

        /// <summary>
        /// Root of the chosen points. Its direct children are clones; a child has children of its
        /// own only when its source node had them, which is why CanAdd and RemoveGroundPoint look
        /// at two levels.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> pointsNode;

        private ICommand removeCommand;

        private ICommand notifyFilterItemsChangeCommand;

        /// <summary>
        /// Focused entry in the chosen list. RemoveGroundPoint does nothing while this is null.
        /// </summary>
        private NodeViewModel<ExtendedTechnicalPointGridViewModel> selectedPointViewModel;

        /// <summary>
        /// Multi-selection in the chosen list. While the page is active, its CollectionChanged
        /// events refresh SelectedPointViewModels and CanRemoveGroundPoint.
        /// </summary>
        private BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>> selectedPointViewModels;

        /// <summary>
        /// Points from existing stereo pairs that are Identifyable. Rebuilt in each OnActivate and
        /// matched against selector nodes once the selector first reports FilteredItems.
        /// </summary>
        private EntitySet<ITechnicalPoint> usedTechnicalPoints;

        private readonly LocalGridTechnicalPointSelectorViewModel localGridTechnicalPointSelectorViewModel;

        /// <summary>
        /// Items picked in the chosen list. The remove flags and RemoveGroundPoints read it, and
        /// null counts as nothing picked. The setter raises no notification, so
        /// NotifyFilterItemsChangeCommand has to run for the flags to refresh.
        /// </summary>
        private IList pickedFilterItems;

        public WizardPageSelectPointsViewModel(GroundControlPointsWizardContext groundControlPointsWizardContext)
        {
            if (groundControlPointsWizardContext == null)
            {
                throw new ArgumentNullException(nameof(groundControlPointsWizardContext));
            }

            this.DisplayName = Resources.Wizard_GroundControlPoints_SelectPoints_PageDisplayName;

            this.groundControlPointsWizardContext = groundControlPointsWizardContext;

            this.pointsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Wizard_GroundControlPoints_GroundControlPoints));

            this.selectedPointViewModels = new BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>>();

            // Entity snapshot taken once at construction and held as an EntitySet, so the Contains
            // check inside IsSurveyed is a set lookup.
            var entities = groundControlPointsWizardContext.GetEntities().OfType<ITechnicalPoint>().ToEntitySet();

            // Filter for the selector. A point needs a position with a CRS; after that it passes
            // if it is a context entity, has an orthometric height with Z, or has an orthometric
            // height for the perspective. The checks stop at the first true.
            bool IsSurveyed(ITechnicalPoint technicalPoint)
            {
                IPosition position = technicalPoint.Position;
                if (position?.CRS == null)
                {
                    return false;
                }

                if (entities.Contains(technicalPoint))
                {
                    return true;
                }

                if (position.IsHeightOrthometric() && position.HasZ())
                {
                    return true;
                }

                return ExtendedTechnicalPoint.HasOrthometricHeight(technicalPoint, groundControlPointsWizardContext.Perspective);
            }

            // The selector holds the IsSurveyed closure, which keeps the entity snapshot and the
            // context alive for its lifetime.
            this.localGridTechnicalPointSelectorViewModel = new LocalGridTechnicalPointSelectorViewModel(groundControlPointsWizardContext, IsSurveyed);
        }

        public bool CanAddGroundPoint
        {
            get
            {
                // The null check uses this local, but the count is taken from the multi-selection,
                // not from the focused node.
                var tpSelector = this.LocalGridTechnicalPointSelectorViewModel;

                if (tpSelector?.SelectedPointViewModel == null)
                {
                    return false;
                }

                // True when at least one multi-selected node is not yet chosen, either at top
                // level or one level down.
                return CanAdd(this.LocalGridTechnicalPointSelectorViewModel.SelectedPointViewModels);
            }
        }

        public bool CanAddGroundPoints
        {
            get
            {
                // A null or empty filtered view means there is nothing to add.
                if (this.LocalGridTechnicalPointSelectorViewModel?.FilteredItems == null)
                {
                    return false;
                }

                if (this.LocalGridTechnicalPointSelectorViewModel.FilteredItems.Count <= 0)
                {
                    return false;
                }

                return CanAdd(this.LocalGridTechnicalPointSelectorViewModel.FilteredItems);
            }
        }

        public bool CanRemoveGroundPoint
        {
            get
            {
                // Removing a single point needs both a focused entry and a non-empty picked set.
                if (this.selectedPointViewModel != null && this.PickedFilterItems != null && this.PickedFilterItems.Count > 0)
                {
                    return true;
                }

                return false;
            }
        }

        public bool CanRemoveGroundPoints
        {
            get
            {
                // Removing several points only needs a non-empty picked set.
                if (this.PickedFilterItems != null && this.PickedFilterItems.Count > 0)
                {
                    return true;
                }

                return false;
            }
        }
        public IDocumentContext DocumentContext => this.groundControlPointsWizardContext;

        /// <summary>
        /// Direct cast: it throws InvalidCastException if the context holds another view model
        /// type.
        /// </summary>
        public ImageGroupViewModel ImageGroupViewModel => (ImageGroupViewModel)this.groundControlPointsWizardContext.ImageGroupViewModel;

        public LocalGridTechnicalPointSelectorViewModel LocalGridTechnicalPointSelectorViewModel => this.localGridTechnicalPointSelectorViewModel;

        public NodeViewModel PointsNode => this.pointsNode;

        public IList PickedFilterItems
        {
            get
            {
                return this.pickedFilterItems;
            }

            set
            {
                this.pickedFilterItems = value;
            }
        }

        /// <summary>
        /// View over the chosen points. The single validation rule is bound to it.
        /// </summary>
        public INodeViewModelCollectionView PointsNodeChildrenView => this.PointsNode.Children.ChildrenView;

        /// <summary>
        /// Created on first access and reused afterwards. The delegate ignores its command
        /// argument.
        /// </summary>
        public ICommand RemoveCommand => this.removeCommand ?? (this.removeCommand = new DelegateCommand(this.RemoveGroundPoint));

        /// <summary>
        /// Lets the view report a change of PickedFilterItems so all four Can flags are
        /// re-evaluated.
        /// </summary>
        public ICommand NotifyFilterItemsChangeCommand => this.notifyFilterItemsChangeCommand ?? (this.notifyFilterItemsChangeCommand = new DelegateCommand(this.OnFilterItemsChanged));

        public NodeViewModel<ExtendedTechnicalPointGridViewModel> SelectedPointViewModel
        {
            get
            {
                return this.selectedPointViewModel;
            }

            set
            {
                // An equal value returns early, so an unchanged value raises no notification.
                if (object.Equals(value, this.selectedPointViewModel))
                {
                    return;
                }

                this.selectedPointViewModel = value;
                this.NotifyOfPropertyChange(() => this.SelectedPointViewModel);
            }
        }

        public BindableCollection<NodeViewModel<ExtendedTechnicalPointGridViewModel>> SelectedPointViewModels
        {
            get
            {
                return this.selectedPointViewModels;
            }

            set
            {
                // Assigning a new collection does not move the CollectionChanged subscription made
                // in OnActivate to it.
                if (object.Equals(value, this.selectedPointViewModels))
                {
                    return;
                }

                this.selectedPointViewModels = value;
                this.NotifyOfPropertyChange(() => this.SelectedPointViewModels);
            }
        }

        public void AddGroundPoint()
        {
            // The focused node only gates the call; the multi-selection is what gets added.
            NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModels = this.LocalGridTechnicalPointSelectorViewModel?.SelectedPointViewModel;

            if (nodeViewModels == null)
            {
                return;
            }

            // Where(AddStereoPair) is lazy, so for each item the stereo pair is created just
            // before AddGroundControlPoint runs. ToList makes a copy of the selection before the
            // loop starts changing node state.
            foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> item in this.LocalGridTechnicalPointSelectorViewModel.SelectedPointViewModels.ToList().Where(this.AddStereoPair))
            {
                this.AddGroundControlPoint(item);
            }

            // Focus moves to the first top-level selector node that is still enabled, or to null
            // once all of them are disabled.
            this.LocalGridTechnicalPointSelectorViewModel.SelectedPointViewModel = this.LocalGridTechnicalPointSelectorViewModel.PointsNode.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().FirstOrDefault(n => n.Value.IsEnabled);

            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
            // Statistics are refreshed after every add or remove so the context's counts match the
            // chosen list.
            this.groundControlPointsWizardContext.UpdateStatistics();
        }

        public void AddGroundPoints()
        {
            // Only top-level filtered nodes are taken, meaning nodes whose parent is not a point
            // node. Grouped children are reached through their parent in AddGroundControlPoint.
            IEnumerable<NodeViewModel<ExtendedTechnicalPointGridViewModel>> nodeViewModelsToAdd =
                                this.LocalGridTechnicalPointSelectorViewModel.FilteredItems.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().Where(c => !(c.Parent is NodeViewModel<ExtendedTechnicalPointGridViewModel>))
                                    .Where(this.AddStereoPair);

            foreach (NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel in nodeViewModelsToAdd)
            {
                this.AddGroundControlPoint(nodeViewModel);
            }

            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
            this.groundControlPointsWizardContext.UpdateStatistics();
        }

        /// <summary>
        /// Validation is switched on here before errors are read. AddStereoPair switches it off
        /// again after each addition.
        /// </summary>
        public override bool CanGoNext()
        {
            this.ValidationContext.EnableValidation();
            return !this.ValidationContext.HasAnyErrors;
        }

        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // A single rule: ValidatePointsNode returns an empty string when the list is valid and
            // a message otherwise.
            yield return ValidationRuleContainer.Simple(
                    this,
                    () => this.PointsNodeChildrenView,
                    this.ValidatePointsNode);
        }

        public void RemoveGroundPoint()
        {
            // Nothing happens unless there is both a focused entry and a non-empty selection.
            if (this.selectedPointViewModel == null || this.selectedPointViewModels == null || this.selectedPointViewModels.Count == 0)
            {
                return;
            }

            // Copied because removing nodes changes the chosen tree while the loop runs.
            var nodeViewModelList = this.SelectedPointViewModels.ToList();

            foreach (var nodeViewModel in nodeViewModelList)
            {
                // Stereo pairs are removed and the source node is re-enabled before the entry
                // leaves the list.
                this.RemoveControlPointPair(nodeViewModel);

                // Remove returns false when the node is not a direct child. In that case each
                // top-level entry's children are searched, stopping at the first one that held it.
                if (!this.pointsNode.Children.Remove(nodeViewModel))
                {
                    foreach (var parentNode in this.pointsNode.Children)
                    {
                        if (parentNode.Children.Remove(nodeViewModel))
                        {
                            break;
                        }
                    }
                }
            }

            // The as cast yields null when the list is empty or the first child is not a point
            // node.
            this.SelectedPointViewModel = this.PointsNode.Children.FirstOrDefault() as NodeViewModel<ExtendedTechnicalPointGridViewModel>;

            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
            this.groundControlPointsWizardContext.UpdateStatistics();
        }

        public void RemoveGroundPoints()
        {
            // ToList copies the picked items before pairs are removed, so enumeration does not
            // depend on later changes.
            foreach (var nodeViewModel in this.PickedFilterItems.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().ToList())
            {
                this.RemoveControlPointPair(nodeViewModel);
            }

            // The stereo pairs of each picked item are removed before the bulk remove, so both
            // lists stay in step item by item.
            this.PointsNode.Children.RemoveRange(this.PickedFilterItems.OfType<NodeViewModel>().ToList());

            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);

            this.groundControlPointsWizardContext.UpdateStatistics();
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // The selector is activated only while it has no project. The perspective is passed as
            // ProjectPerspective, which is null for any other type.
            if (this.LocalGridTechnicalPointSelectorViewModel.SelectedProject == null)
            {
                this.LocalGridTechnicalPointSelectorViewModel.Activate(this.groundControlPointsWizardContext.Perspective as ProjectPerspective, false);
            }

            // A fresh set on each activation, so points gathered by an earlier activation are not
            // replayed again.
            this.usedTechnicalPoints = new EntitySet<ITechnicalPoint>();

            var mvsApplication = this.ImageGroupViewModel.MvsApplication;

            if (mvsApplication != null)
            {
                if (mvsApplication.GroundControlPoints != null)
                {
                    // Identifyable points are remembered for later matching with selector nodes.
                    // Other points have no selector node, so they go straight into the chosen list
                    // as standalone nodes.
                    foreach (var item in mvsApplication.GroundControlPoints.Where(c => c.TechnicalPoint != null))
                    {
                        if (item.TechnicalPoint is Identifyable)
                        {
                            this.usedTechnicalPoints.Add(item.TechnicalPoint);
                        }
                        else
                        {
                            this.AddVirtualGroundControlPoint(item.TechnicalPoint);
                        }
                    }
                }

                if (mvsApplication.VerificationGroundControlPoints != null)
                {
                    // Verification pairs are handled the same way as ground control pairs.
                    foreach (var item in mvsApplication.VerificationGroundControlPoints.Where(c => c.TechnicalPoint != null))
                    {
                        if (item.TechnicalPoint is Identifyable)
                        {
                            this.usedTechnicalPoints.Add(item.TechnicalPoint);
                        }
                        else
                        {
                            this.AddVirtualGroundControlPoint(item.TechnicalPoint);
                        }
                    }
                }
            }

            // Each of these four subscriptions is undone in OnDeactivate. Without that, repeated
            // activations would stack duplicate handlers.
            this.LocalGridTechnicalPointSelectorViewModel.SelectedPointViewModels.CollectionChanged += this.OnSelectedAvailablePointCollectionChanged;
            this.LocalGridTechnicalPointSelectorViewModel.PropertyChanged += this.OnLocalGridTechnicalPointSelectorPropertyChanged;
            this.PointsNode.Children.CountChanged += this.OnPointCollectionChanged;

            this.selectedPointViewModels.CollectionChanged += this.OnSelectedPointCollectionChanged;

            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
        }

        protected override void OnDeactivate(bool close)
        {
            // Removing the selector handler is harmless even after it has detached itself, because
            // removing a handler that is not attached has no effect.
            this.LocalGridTechnicalPointSelectorViewModel.PropertyChanged -= this.OnLocalGridTechnicalPointSelectorPropertyChanged;
            this.LocalGridTechnicalPointSelectorViewModel.SelectedPointViewModels.CollectionChanged -= this.OnSelectedAvailablePointCollectionChanged;
            this.selectedPointViewModels.CollectionChanged -= this.OnSelectedPointCollectionChanged;
            this.PointsNode.Children.CountChanged -= this.OnPointCollectionChanged;
            // The selector is deactivated before the base class, mirroring the order used in
            // OnActivate.
            this.LocalGridTechnicalPointSelectorViewModel.Deactivate();
            base.OnDeactivate(close);
        }

        /// <summary>
        /// Builds a new node tree with the same Id and Value at every level; children are cloned
        /// recursively and sorted by the shared comparer. A null input gives null.
        /// </summary>
        private static NodeViewModel<ExtendedTechnicalPointGridViewModel> Clone(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return null;
            }
            var clonedItem = new NodeViewModel<ExtendedTechnicalPointGridViewModel>(nodeViewModel.Id, nodeViewModel.Value, SortKind.ValueSorted, PointRoleVmComparerField.Value);

            foreach (var child in nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>())
            {
                clonedItem.Children.Add(Clone(child));
            }

            return clonedItem;
        }

        private static void Disable(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            // For a grouped node, the target is the child whose value matches the parent's own
            // value. It becomes null if no child matches.
            if (nodeViewModel.Children.Count > 0)
            {
                nodeViewModel = nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().FirstOrDefault(n => n.IsIdentical(nodeViewModel.Value));
            }

            if (nodeViewModel != null)
            {
                nodeViewModel.Value.IsEnabled = false;

                if (nodeViewModel.Parent != null)
                {
                    // The parent is disabled only when every sibling is disabled. For example,
                    // with children A and B where A is already disabled, disabling B disables the
                    // parent too.
                    var nvm = nodeViewModel.Parent.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().All(n => !n.Value.IsEnabled);

                    if (nvm)
                    {
                        var parentViewModel = nodeViewModel.Parent as NodeViewModel<ExtendedTechnicalPointGridViewModel>;

                        if (parentViewModel != null)
                        {
                            parentViewModel.Value.IsEnabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-enables the node and always its parent. Once one child is enabled, the group counts
        /// as available again.
        /// </summary>
        private static void Enable(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            nodeViewModel.Value.IsEnabled = true;

            if (nodeViewModel.Parent != null)
            {
                var parentViewModel = nodeViewModel.Parent as NodeViewModel<ExtendedTechnicalPointGridViewModel>;

                if (parentViewModel != null)
                {
                    parentViewModel.Value.IsEnabled = true;
                }
            }
        }
        private void AddGroundControlPoint(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            // Null or disabled nodes are skipped, so a point that is already in use cannot be
            // added twice.
            if (nodeViewModel == null || !nodeViewModel.IsEnabled)
            {
                return;
            }

            Disable(nodeViewModel);

            // For a grouped node, the child matching the parent's value is cloned, not the whole
            // group.
            if (nodeViewModel.Children.Count > 0)
            {
                nodeViewModel = nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().FirstOrDefault(n => n.IsIdentical(nodeViewModel.Value));
            }

            if (nodeViewModel != null)
            {
                // An entry already chosen with the same PointId (ordinal string comparison) is
                // replaced, along with its stereo pairs, before the new clone is appended.
                var removeItem = this.PointsNode.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().FirstOrDefault(n => string.Equals(n.Value.PointId, nodeViewModel.Value.PointId));

                if (removeItem != null)
                {
                    this.RemoveControlPointPair(removeItem);

                    this.PointsNode.Children.Remove(removeItem);
                }

                this.PointsNode.Children.Add(Clone(nodeViewModel));
            }
        }

        /// <summary>
        /// Used as a Where filter with a side effect. It returns false and adds nothing when there
        /// is no MVS application or the node is already chosen; otherwise it appends a stereo pair.
        /// </summary>
        private bool AddStereoPair(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            if (this.ImageGroupViewModel?.MvsApplication == null)
            {
                return false;
            }

            if (!this.CanAdd(nodeViewModel))
            {
                return false;
            }

            var gcps = this.ImageGroupViewModel.MvsApplication.GroundControlPoints;

            // The list is created on demand because RemoveControlPointPair sets it to null once it
            // becomes empty.
            if (gcps == null)
            {
                this.ImageGroupViewModel.MvsApplication.GroundControlPoints = gcps = new List<IStereoPair>();
            }

            gcps.Add(this.CreateStereoPairViewModel(nodeViewModel));

            // Reports a change for the points rule and switches validation off until CanGoNext
            // runs.
            this.NotifyOfErrorChange(nameof(this.ValidatePointsNode));
            this.ValidationContext.DisableValidation();

            return true;
        }

        /// <summary>
        /// For a point with no selector node, builds one from the perspective's label, image key
        /// and tooltip, the point's DateTime, and the current coordinate order (null if the
        /// settings are missing).
        /// </summary>
        private void AddVirtualGroundControlPoint(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                return;
            }

            EntityRepresentation entityRepresentation = this.groundControlPointsWizardContext.Perspective.RepresentationProvider.GetRepresentation(technicalPoint);

            this.AddGroundControlPoint(new NodeViewModel<ExtendedTechnicalPointGridViewModel>(
                                           new ExtendedTechnicalPointGridViewModel(
                                               this.groundControlPointsWizardContext.DomainItemViewModelContext,
                                               technicalPoint,
                                               entityRepresentation.Label,
                                               entityRepresentation.ImageKey,
                                               entityRepresentation.ToolTip,
                                               technicalPoint.DateTime,
                                               this.groundControlPointsWizardContext.CoordinateSystemSettings?.Current?.CoordinateOrder,
                                               this.groundControlPointsWizardContext.Perspective)));
        }

        private bool CanAdd(NodeViewModel nodeViewModel)
        {
            if (nodeViewModel == null)
            {
                return false;
            }

            // A node counts as already chosen when its Id is found at top level or among any
            // top-level entry's children. Deeper levels are not searched.
            if (this.pointsNode.Children.ContainsId(nodeViewModel.Id))
            {
                return false;
            }

            return !this.pointsNode.Children.Any(c => c.Children.ContainsId(nodeViewModel.Id));
        }
        private bool CanAdd(IEnumerable nodeViewModels)
        {
            // True if at least one item can be added. Empty input, or input with no NodeViewModel
            // items, gives false.
            return nodeViewModels.OfType<NodeViewModel>().Any(this.CanAdd);
        }

        private StereoPairViewModel CreateStereoPairViewModel(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            // New pairs start active. TryBoxAdditional wraps the pair in the view model type that
            // gets stored in the list.
            var sp = new StereoPair { TechnicalPoint = nodeViewModel.Value.TechnicalPoint, IsActive = true };

            return this.ImageGroupViewModel.TryBoxAdditional<StereoPairViewModel>(sp);
        }

        private void OnLocalGridTechnicalPointSelectorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only FilteredItems changes matter, and only once the selector has a points tree.
            if (!string.Equals(e.PropertyName, nameof(this.LocalGridTechnicalPointSelectorViewModel.FilteredItems)))
            {
                return;
            }

            if (this.LocalGridTechnicalPointSelectorViewModel.PointsNode == null)
            {
                return;
            }

            // The handler detaches itself, so the used points are replayed only once per
            // activation.
            this.LocalGridTechnicalPointSelectorViewModel.PropertyChanged -= this.OnLocalGridTechnicalPointSelectorPropertyChanged;

            // Each used point is matched to a leaf node with the same id anywhere in the selector
            // tree. If none is found, AddGroundControlPoint gets null and skips it. No stereo pair
            // is added, because the pair already exists.
            this.usedTechnicalPoints.ForEach(tp => this.AddGroundControlPoint(this.LocalGridTechnicalPointSelectorViewModel.PointsNode.Descendants().OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().FirstOrDefault(c => c.Children.Count == 0 && c.Value.IsIdentical(tp.Id()))));

            this.LocalGridTechnicalPointSelectorViewModel.SelectedPointViewModel = this.LocalGridTechnicalPointSelectorViewModel.PointsNode.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().FirstOrDefault(n => n.Value.IsEnabled);
        }

        private void OnPointCollectionChanged(object sender, EventArgs e)
        {
            // The chosen count affects only CanRemoveGroundPoints here.
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
        }

        private void OnSelectedAvailablePointCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A change in the selector's multi-selection can change CanAddGroundPoint.
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
        }

        private void OnSelectedPointCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised together so bindings on the selection and on CanRemoveGroundPoint refresh.
            this.NotifyOfPropertyChange(() => this.SelectedPointViewModels);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoint);
        }

        private static bool Test(NodeViewModel<ExtendedTechnicalPointGridViewModel> vm, IStereoPair stereoPair)
        {
            // Identifyable points are matched by id against the node's value; any other point is
            // matched by comparing technical points with ==.
            return stereoPair.TechnicalPoint is Identifyable ? vm.Value.IsIdentical(stereoPair.TechnicalPoint.Id()) : vm.Value.TechnicalPoint == stereoPair.TechnicalPoint;
        }

        private void RemoveControlPointPair(NodeViewModel<ExtendedTechnicalPointGridViewModel> nodeViewModel)
        {
            // Local predicate that matches stereo pairs against the node itself.
            bool Predicate(IStereoPair gcp) => Test(nodeViewModel, gcp);

            // The node is re-enabled even when there is no MVS application whose pairs could be
            // removed.
            Enable(nodeViewModel);

            if (this.ImageGroupViewModel?.MvsApplication == null)
            {
                return;
            }

            // A leaf is matched directly. For a group, each child is matched in turn, and pairs
            // are removed from both lists.
            if (nodeViewModel.Children.Count == 0)
            {
                this.ImageGroupViewModel.MvsApplication.GroundControlPoints?.RemoveWhere(Predicate);
                this.ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints?.RemoveWhere(Predicate);
            }
            else
            {
                foreach (var child in nodeViewModel.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().ToList())
                {
                    this.ImageGroupViewModel.MvsApplication.GroundControlPoints?.RemoveWhere(gcp => Test(child, gcp));
                    this.ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints?.RemoveWhere(gcp => Test(child, gcp));
                }
            }

            // An empty list is set to null, so having no pairs always reads as null. AddStereoPair
            // creates a new list when needed.
            if (this.ImageGroupViewModel.MvsApplication.GroundControlPoints != null && this.ImageGroupViewModel.MvsApplication.GroundControlPoints.Count == 0)
            {
                this.ImageGroupViewModel.MvsApplication.GroundControlPoints = null;
            }

            if (this.ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints != null && this.ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints.Count == 0)
            {
                this.ImageGroupViewModel.MvsApplication.VerificationGroundControlPoints = null;
            }

            this.NotifyOfErrorChange(nameof(this.CanGoNext));
        }

        /// <summary>
        /// Adapter that lets the delegate command call the parameterless RemoveGroundPoint.
        /// </summary>
        private void RemoveGroundPoint(object obj)
        {
            this.RemoveGroundPoint();
        }

        /// <summary>
        /// Refreshes all four Can flags after the view reports new picked items.
        /// </summary>
        private void OnFilterItemsChanged(object obj)
        {
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanRemoveGroundPoints);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoint);
            this.NotifyOfPropertyChange(() => this.CanAddGroundPoints);
        }

        private string ValidatePointsNode()
        {
            // Fewer than three top-level entries fails first. For example, with two chosen points
            // the minimum-count message is returned whatever their heights are.
            if (this.PointsNode.Children == null || this.PointsNode.Children.Count < 3)
            {
                return Resources.Wizard_GroundControlPoints_ToolTip_MinimumControlPointsMustBeAdded;
            }

            // If one of the selected control points has a 2D coordinate (therefore no height), print a message that the user has to check the heights of the control points
            if (this.PointsNode.Children.OfType<NodeViewModel<ExtendedTechnicalPointGridViewModel>>().Any(vm => double.IsNaN(vm.Value.OrthometricHeight)))
            {
                // With three or more entries, a single NaN orthometric height returns the height
                // message; otherwise the empty string means the page is valid.
                return Resources.Wizard_GroundControlPoints_ToolTip_ControlPointsCheckOrthometricHeight;
            }

            return string.Empty;
        }
    }
}
