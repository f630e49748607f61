namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    using System.Linq;

    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Model.Extensions;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Lists the transformation sets under one navigation tree node and keeps that list in step
    /// with catalog change messages.
    /// </summary>
    public class CoordinateSystemsTabViewModel : CoordinateSystemManagerBaseTabViewModel
    {
        private readonly NodeViewModel<ComponentModel.ViewModels.IBaseViewModel> coordinateSystemTreeItem;

        internal CoordinateSystemsTabViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            : base(coordinateSystemManagerContext)
        {
#if OTHER_DOMAIN_VERSION
            this.coordinateSystemTreeItem =
                new NodeViewModel<ComponentModel.ViewModels.IBaseViewModel>(
                    new ComponentModel.ViewModels.BaseViewModel(
                        Properties.Resources.CsysManager_Inspector_CoordinateSystemsTab_Title),
                    CoordinateSystemManagerTreeItemKeys.Instance.CoordinateSystemsTreeItemKeyName);
#endif

            this.NavigationTreeItems.Add(this.coordinateSystemTreeItem);
        }

        /// <summary>
        /// Deleting is allowed while at least one selected entity is a transformation set; other
        /// selected entities do not block it.
        /// </summary>
        public override bool CanDelete
        {
            get { return
                this.CoordinateSystemManagerContext.SelectionManger.SelectedEntities.OfType<Dom.CoordinateSystems.ITransformationSet>().Any();
            }
        }

        public override void Clear(bool destroy, bool syncUpdate)
        {
            this.coordinateSystemTreeItem.Children.Clear(destroy, syncUpdate);
        }

        public override void Reload(PersistenceCatalogEventArgs message)
        {
            // Only transformation set changes touch this list; a catalog message with no such
            // changes leaves the nodes as they are.
            if (message.AnyChangesOfType<Dom.CoordinateSystems.TransformationSet>())
            {
                // Removals are applied before additions, so an entity removed and re-added in one
                // message ends up with a single node.
                foreach (var removed in message.RemovedEntitiesOfType<Dom.CoordinateSystems.TransformationSet>())
                {
                    this.coordinateSystemTreeItem.Children.RemoveById(removed.Id);
                }

                foreach (var added in message.NewEntitiesOfType<Dom.CoordinateSystems.TransformationSet>())
                {
                    this.coordinateSystemTreeItem.Children.Add(this.CreateNodeViewModel(added));
                }

                foreach (var modified in message.ModifiedEntitiesOfType<Dom.CoordinateSystems.TransformationSet>())
                {
                    NodeViewModel transformationNode;
                    // A modified set with no existing node is added here, so a change that arrives
                    // before the set's node exists still shows up in the list.
                    if (this.coordinateSystemTreeItem.Children.TryGetValue(modified.Id, out transformationNode))
                    {
                        var transformationSetViewModel =
                            transformationNode.ValueViewModel as TransformationSetGridViewModel;

                        // A node whose value is not a TransformationSetGridViewModel is skipped,
                        // with no update.
                        transformationSetViewModel?.UpdateTransformationSet(modified, modified.Representation(this.CoordinateSystemManagerContext.Perspective));
                    }
                    else
                    {
                        this.coordinateSystemTreeItem.Children.Add(this.CreateNodeViewModel(modified));
                    }
                }
            }
        }

        protected override void CreateNodes()
        {
            foreach (var transformationSet in this.CoordinateSystemManagerContext.Perspective.QueryCache
                .TransformationSets)
            {
                this.coordinateSystemTreeItem.Children.Add(this.CreateNodeViewModel(transformationSet));
            }
        }

        /// <summary>
        /// Each node gets its view model built from the set's representation in the current
        /// perspective, the same way Reload does when it updates.
        /// </summary>
        private NodeViewModel<TransformationSetGridViewModel> CreateNodeViewModel(Dom.CoordinateSystems.ITransformationSet transformationSet)
        {
#if OTHER_DOMAIN_VERSION
            return new NodeViewModel<TransformationSetGridViewModel>(
                new TransformationSetGridViewModel(
                    DomainItemViewModelContext.Empty,
                    transformationSet,
                    transformationSet.Representation(this.CoordinateSystemManagerContext.Perspective)));
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
    }
}
