using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using NLog;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    public class EllipsoidsTabViewModel : CoordinateSystemManagerBaseTabViewModel
    {
        private readonly NodeViewModel<IBaseViewModel> ellipsoidsNode;

        internal EllipsoidsTabViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext) : base(coordinateSystemManagerContext)
        {
#if OTHER_DOMAIN_VERSION
            ellipsoidsNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Properties.Resources.CsysManager_Inspector_EllipsoidsTab_Title),
                EllipsoidManager.Instance.NamedTemplate);
#endif
            NavigationTreeItems.Add(ellipsoidsNode);
        }

        public override bool CanDelete
        {
            get
            {
                var selection = CoordinateSystemManagerContext.SelectionManger.SelectedEntities
                    .OfType<IEllipsoid>().ToList();
                // With no ellipsoid in the selection (empty, or only other entity types), nothing
                // can be deleted.
                if (selection.Count == 0)
                {
                    return false;
                }

                var queryCache = CoordinateSystemManagerContext.Perspective.QueryCache;
                // Deletion is offered when at least one selected ellipsoid is used by no
                // transformation set, so a mixed selection still returns true.
                return selection.Any(ellipsoid =>
                    queryCache.EllipsoidToTransformationSets[ellipsoid].Count == 0);
            }
        }

        public override void Clear(bool destroy, bool syncUpdate)
        {
            ellipsoidsNode.Children.Clear(destroy, syncUpdate);
        }

        public override void Reload(PersistenceCatalogEventArgs message)
        {
            // Messages with no ellipsoid changes leave the tree untouched.
            if (message.AnyChangesOfType<Ellipsoid>())
            {
                // Removals run before additions, so an entity removed and added in the same
                // message ends up with a fresh node rather than losing the new one.
                foreach (var ellipsoid in message.RemovedEntitiesOfType<Ellipsoid>())
                {
                    ellipsoidsNode.Children.RemoveById(ellipsoid.Id);
                }

                foreach (var ellipsoid in message.NewEntitiesOfType<Ellipsoid>())
                {
                    ellipsoidsNode.Children.Add(CreateNodeViewModel(ellipsoid));
                }

                // Edits are handled last so they see the nodes created above. A modified ellipsoid
                // without a node gets one, which keeps the tree complete.
                foreach (var ellipsoid in message.ModifiedEntitiesOfType<Ellipsoid>())
                {
                    if (ellipsoidsNode.Children.TryGetValue(ellipsoid.Id, out var child))
                    {
                        if (child.ValueViewModel is EllipsoidGridViewModel viewModel)
                        {
                            viewModel.UpdateEllipsoid(ellipsoid,
                                ellipsoid.Representation((IPerspective) CoordinateSystemManagerContext.Perspective));

                            // The icon is recomputed on every edit because the predefined and
                            // linked state can change along with the ellipsoid.
                            viewModel.ImageKey = GetUsageImageKey(ellipsoid,
                                CoordinateSystemManagerContext.Perspective.QueryCache);
                        }
                    }
                    else
                    {
                        ellipsoidsNode.Children.Add(CreateNodeViewModel(ellipsoid));
                    }
                }
            }
        }

        /// <summary>
        /// This fills the tree from the query cache. Reload then keeps it current from change
        /// messages.
        /// </summary>
        protected override void CreateNodes()
        {
            foreach (var ellipsoid in CoordinateSystemManagerContext.Perspective.QueryCache.Ellipsoids)
            {
                ellipsoidsNode.Children.Add(CreateNodeViewModel(ellipsoid));
            }
        }

        /// <summary>
        /// Both flags can be set together. For a predefined ellipsoid used by two transformation
        /// sets, usage is Predefined | Linked.
        /// </summary>
        private static string GetUsageImageKey(object ellipsoid,
            object queryCache)
        {
            var usage = CoordinateSystemComponentUsage.None;

            if (EllipsoidManager.Instance.IsPredefined((IEllipsoid) ellipsoid))
            {
                usage |= CoordinateSystemComponentUsage.Predefined;
            }

            if (((QueryCache) queryCache).EllipsoidToTransformationSets[(IEllipsoid) ellipsoid].Count > 0)
            {
                usage |= CoordinateSystemComponentUsage.Linked;
            }

            return GetUsageImageKey(usage);
        }

        /// <summary>
        /// Each node is built with its current representation and usage icon, so new, reloaded and
        /// re-added entries look the same.
        /// </summary>
        private NodeViewModel<EllipsoidGridViewModel> CreateNodeViewModel(IEllipsoid ellipsoid)
        {
#if OTHER_DOMAIN_VERSION
            return new NodeViewModel<EllipsoidGridViewModel>(
                new EllipsoidGridViewModel(DomainItemViewModelContext.Empty, ellipsoid,
                    ellipsoid.Representation((IPerspective) CoordinateSystemManagerContext.Perspective))
                {
                    ImageKey = GetUsageImageKey(ellipsoid, CoordinateSystemManagerContext.Perspective.QueryCache)
                });
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
    }
}
