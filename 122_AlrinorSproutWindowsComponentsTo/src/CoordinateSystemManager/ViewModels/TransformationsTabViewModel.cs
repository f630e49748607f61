namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Cache;
    using System.Linq;

    /// <summary>
    /// Defines the transformations tab.
    /// </summary>
    public class TransformationsTabViewModel : CoordinateSystemManagerBaseTabViewModel
    {
        #region Fields
        private const string NodeImageKey = "TransformationGroup";

        private readonly NodeViewModel<IBaseViewModel> affine2DNode;
        private readonly NodeViewModel<IBaseViewModel> affineCollocation3DNode;
        private readonly NodeViewModel<IBaseViewModel> approx1DNode;
        private readonly NodeViewModel<IBaseViewModel> helmert2DNode;
        private readonly NodeViewModel<IBaseViewModel> helmert3DNode;
        private readonly NodeViewModel<IBaseViewModel> oneStepNode;
        private readonly NodeViewModel<IBaseViewModel> twoStepNode;
        #endregion

        #region C'tors and Dtor
        /// <summary>
        /// Initializes a new instance of the <see cref="TransformationsTabViewModel"/> class.
        /// </summary>
        /// <param name="coordinateSystemManagerContext">The coordinate system manager context.</param>
        internal TransformationsTabViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            : base(coordinateSystemManagerContext)
        {
            // Each group node pairs a localized caption with a fixed key string, and all groups
            // share the same group image.
            helmert3DNode = new NodeViewModel<IBaseViewModel>(new BaseViewModel(
                Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CsysManager_Inspector_Transformation_Classical3D, string.Empty, NodeImageKey),
                "Datum_Laender_allgemeiner_Fall");
            helmert2DNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(
                Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CsysManager_Inspector_Transformation_Classical2D, string.Empty, NodeImageKey),
                "Datum_Laender_Standardfall_Lage");
            oneStepNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(
                Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CsysManager_Inspector_Transformation_OneStep, string.Empty, NodeImageKey),
                "OneStepTwoDim-SC");
            twoStepNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(
                Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CsysManager_Inspector_Transformation_TwoStep, string.Empty, NodeImageKey),
                "TwoStep-SC&HelmertTopLeftReverse-SC");
            approx1DNode = new NodeViewModel<IBaseViewModel>(new BaseViewModel(
                Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CsysManager_Inspector_Transformation_Approx1D, string.Empty, NodeImageKey), "EllipsoidToCoordinateApprox-SC");
            affine2DNode = new NodeViewModel<IBaseViewModel>(new BaseViewModel(
                Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CsysManager_Inspector_Transformation_Affine2D, string.Empty, NodeImageKey), "Affine2D-SC");
            affineCollocation3DNode = new NodeViewModel<IBaseViewModel>(new BaseViewModel(
                Alrinor.Sprout.Windows.Components.Tools.Properties.Resources.CsysManager_Inspector_Transformation_Affine3D, string.Empty, NodeImageKey), "CollocationAffine3D-SC");
            // Only the Helmert 3D, one-step and two-step groups appear in the tree; the other four
            // group nodes still collect children but are not shown here.
            NavigationTreeItems.AddRange(new BindableCollection<NodeViewModel<IBaseViewModel>>()
            {
                Helmert3DNodeViewModel,
                OneStepNodeViewModel,
                TwoStepNodeViewModel
            });
            // The first group starts selected, so the tree never opens with no selection.
            SelectedIndex = 0;
            SelectedTreeItem = this.NavigationTreeItems[this.SelectedIndex];
        }
        #endregion

        #region Properties
        /// <inheritdoc />
        public override bool CanDelete
        {
            get
            {
                var transformations = CoordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<ITransformation>().ToList();

                // With nothing of type ITransformation selected, deletion stays disabled.
                if (transformations.Count == 0)
                {
                    return false;
                }

                var queryCache = CoordinateSystemManagerContext.Perspective.QueryCache;
                // A selection counts as deletable when at least one selected transformation has no
                // transformation sets; the rest may still be in use.
                return transformations.Any(transformation => queryCache.TransformationToTransformationSets[transformation].Count == 0);
            }
        }

        /// <summary>
        /// Gets the helmert3 d node.
        /// </summary>
        /// <value>The helmert3 d node.</value>
        public NodeViewModel<IBaseViewModel> Helmert3DNodeViewModel
        {
            get { return helmert3DNode; }
        }

        /// <summary>
        /// Gets the one step node.
        /// </summary>
        /// <value>The one step node.</value>
        public NodeViewModel<IBaseViewModel> OneStepNodeViewModel
        {
            get { return oneStepNode; }
        }

        /// <summary>
        /// Gets the two step node.
        /// </summary>
        /// <value>The two step node.</value>
        public NodeViewModel<IBaseViewModel> TwoStepNodeViewModel
        {
            get { return twoStepNode; }
        }
        #endregion

        #region Methods
        /// <inheritdoc />
        public override void Clear(bool destroy, bool syncUpdate)
        {
            // Every group is cleared, including those not shown in the tree, so hidden groups do
            // not keep stale children.
            affine2DNode.Children.Clear(destroy, syncUpdate);
            affineCollocation3DNode.Children.Clear(destroy, syncUpdate);
            approx1DNode.Children.Clear(destroy, syncUpdate);
            helmert2DNode.Children.Clear(destroy, syncUpdate);
            Helmert3DNodeViewModel.Children.Clear(destroy, syncUpdate);
            OneStepNodeViewModel.Children.Clear(destroy, syncUpdate);
            TwoStepNodeViewModel.Children.Clear(destroy, syncUpdate);
        }

        /// <inheritdoc />
        public override void Reload(PersistenceCatalogEventArgs message)
        {
            // Removals run before additions, so an entity reported as both removed and new ends up
            // present in its group.
            if (message.AnyChangesOfType<Transformation>())
            {
                foreach (var transformation in message.RemovedEntitiesOfType<Transformation>())
                {
                    RemoveTransformation(transformation);
                }

                foreach (var transformation in message.NewEntitiesOfType<Transformation>())
                {
                    this.CreateAndAddNodeViewModel(transformation);
                }

                // Modifications run last, after additions; a modified transformation without a
                // node is added at that point.
                foreach (var transformation in message.ModifiedEntitiesOfType<Transformation>())
                {
                    ModifyTransformation(transformation);
                }
            }
        }

        /// <summary>
        /// Creates the nodes.
        /// </summary>
        protected override void CreateNodes()
        {
            foreach (var transformation in this.CoordinateSystemManagerContext.Perspective.QueryCache.Transformations)
            {
                CreateAndAddNodeViewModel(transformation);
            }
        }

        /// <summary>
        /// Creates and adds node view model.
        /// </summary>
        /// <param name="transformation">The transformation to add.</param>
        private void CreateAndAddNodeViewModel(ITransformation transformation)
        {
            // A transformation without parameters cannot be sorted into a group and is skipped.
            if (transformation?.TransformationParam != null)
            {
                var queryCache = this.CoordinateSystemManagerContext.Perspective.QueryCache;
                var imageKey = GetUsageImageKey(transformation, queryCache);
                var representation = transformation.Representation(this.CoordinateSystemManagerContext.Perspective);

                // The first matching parameter interface decides the group, so a parameter object
                // that implements several interfaces lands only in the earliest group tested here.
                // This order has to stay the same in ModifyTransformation and
                // RemoveTransformation, or a node could be looked up in the wrong group.
                if (transformation.TransformationParam is IApprox1D)
                {
                    approx1DNode.Children.Add(new NodeViewModel<TransformationApprox1DGridViewModel>(
                        new TransformationApprox1DGridViewModel(DomainItemViewModelContext.Empty, transformation, representation) { ImageKey = imageKey }));
                }
                else if (transformation.TransformationParam is IAffine2D)
                {
#if OTHER_DOMAIN_VERSION
                    affine2DNode.Children.Add(new NodeViewModel<TransformationAffine2DGridViewModel>(
                        new TransformationAffine2DGridViewModel(DomainItemViewModelContext.Empty, transformation, representation) { ImageKey = imageKey }));
#endif
                }
                else if (transformation.TransformationParam is IAffineCollocation3D)
                {
                    affineCollocation3DNode.Children.Add(new NodeViewModel<TransformationAffineCollocation3DGridViewModel>(
                        new TransformationAffineCollocation3DGridViewModel(DomainItemViewModelContext.Empty, transformation, representation) { ImageKey = imageKey }));
                }
                else if (transformation.TransformationParam is IHelmert2D)
                {
                    helmert2DNode.Children.Add(new NodeViewModel<TransformationHelmert2DGridViewModel>(
                        new TransformationHelmert2DGridViewModel(DomainItemViewModelContext.Empty, transformation, representation) { ImageKey = imageKey }));
                }
                else if (transformation.TransformationParam is IHelmert3D)
                {
                    Helmert3DNodeViewModel.Children.Add(new NodeViewModel<TransformationHelmert3DGridViewModel>(
                        new TransformationHelmert3DGridViewModel(DomainItemViewModelContext.Empty, transformation, representation) { ImageKey = imageKey }));
                }
                else if (transformation.TransformationParam is IOnestep)
                {
                    OneStepNodeViewModel.Children.Add(new NodeViewModel<TransformationOneStepGridViewModel>(
                        new TransformationOneStepGridViewModel(DomainItemViewModelContext.Empty, transformation, representation) { ImageKey = imageKey }));
                }
                else if (transformation.TransformationParam is ITwostep)
                {
                    TwoStepNodeViewModel.Children.Add(new NodeViewModel<TransformationTwoStepGridViewModel>(
                        new TransformationTwoStepGridViewModel(DomainItemViewModelContext.Empty, transformation, representation) { ImageKey = imageKey }));
                }
            }
        }

        /// <summary>
        /// The image key combines two flags: Predefined when the transformation manager lists it as
        /// predefined, and Linked when at least one transformation set uses it. Either flag, both
        /// or neither may be set.
        /// </summary>
        private static string GetUsageImageKey(object transformation, object queryCache)
        {
            var usage = CoordinateSystemComponentUsage.None;

            if (Dom.Persistence.TransformationManager.Instance.IsPredefined((ITransformation)transformation))
            {
                usage |= CoordinateSystemComponentUsage.Predefined;
            }

            // This reads the same usage count that CanDelete checks, so a transformation shown as
            // linked is one that cannot be deleted.
            if (((QueryCache)queryCache).TransformationToTransformationSets[(ITransformation)transformation].Count > 0)
            {
                usage |= CoordinateSystemComponentUsage.Linked;
            }

            return GetUsageImageKey(usage);
        }

        /// <summary>
        /// Dispatches on the parameter type exactly as CreateAndAddNodeViewModel does; parameters
        /// matching none of the interfaces are ignored.
        /// </summary>
        private void ModifyTransformation(Transformation transformation)
        {
            if (transformation?.TransformationParam == null)
            {
                return;
            }

            if (transformation.TransformationParam is IApprox1D)
            {
                ModifyTransformation(this.approx1DNode, transformation);
            }
            else if (transformation.TransformationParam is IAffine2D)
            {
                ModifyTransformation(this.affine2DNode, transformation);
            }
            else if (transformation.TransformationParam is IAffineCollocation3D)
            {
                ModifyTransformation(this.affineCollocation3DNode, transformation);
            }
            else if (transformation.TransformationParam is IHelmert2D)
            {
                ModifyTransformation(this.helmert2DNode, transformation);
            }
            else if (transformation.TransformationParam is IHelmert3D)
            {
                ModifyTransformation(this.Helmert3DNodeViewModel, transformation);
            }
            else if (transformation.TransformationParam is IOnestep)
            {
                ModifyTransformation(this.OneStepNodeViewModel, transformation);
            }
            else if (transformation.TransformationParam is ITwostep)
            {
                ModifyTransformation(this.TwoStepNodeViewModel, transformation);
            }
        }

        private void ModifyTransformation(NodeViewModel nodeViewModel, Transformation transformation)
        {
            // A modified transformation with no node in its group is added instead. That covers a
            // parameter type that moved it to another group, though the node in the old group is
            // not removed.
            if (!nodeViewModel.Children.TryGetValue(transformation.Id, out NodeViewModel child))
            {
                CreateAndAddNodeViewModel(transformation);
                return;
            }

            // Children that are not transformation grids are left unchanged.
            var gridViewModel = child.ValueViewModel as TransformationBaseGridViewModel;
            if (gridViewModel == null)
            {
                return;
            }

            var perspective = this.CoordinateSystemManagerContext.Perspective;
            // Representation and image key are both refreshed, so a change in linkage or
            // predefined status also updates the icon.
            gridViewModel.UpdateTransformation(transformation, transformation.Representation(perspective));
            gridViewModel.ImageKey = GetUsageImageKey(transformation, perspective.QueryCache);
        }

        /// <summary>
        /// Removal finds the group through the parameter type the entity has now; the id is then
        /// removed only from that group.
        /// </summary>
        private void RemoveTransformation(Transformation transformation)
        {
            if (transformation?.TransformationParam == null)
            {
                return;
            }

            if (transformation.TransformationParam is IApprox1D)
            {
                this.approx1DNode.Children.RemoveById(transformation.Id);
            }
            else if (transformation.TransformationParam is IAffine2D)
            {
                this.affine2DNode.Children.RemoveById(transformation.Id);
            }
            else if (transformation.TransformationParam is IAffineCollocation3D)
            {
                this.affineCollocation3DNode.Children.RemoveById(transformation.Id);
            }
            else if (transformation.TransformationParam is IHelmert2D)
            {
                this.helmert2DNode.Children.RemoveById(transformation.Id);
            }
            else if (transformation.TransformationParam is IHelmert3D)
            {
                this.Helmert3DNodeViewModel.Children.RemoveById(transformation.Id);
            }
            else if (transformation.TransformationParam is IOnestep)
            {
                this.OneStepNodeViewModel.Children.RemoveById(transformation.Id);
            }
            else if (transformation.TransformationParam is ITwostep)
            {
                this.TwoStepNodeViewModel.Children.RemoveById(transformation.Id);
            }
        }
        #endregion
    }
}
