/*
 * Fills a category node with one child node per library area from the query cache, ordered by
 * timestamp, and empties it again on demand. The base class drives the two hooks, OnCreateTrees to
 * build and OnClear to reset. Both hooks change the category's children only while holding the
 * same private lock, so a rebuild and a clear never interleave. Cancellation is checked during the
 * build, and any nodes already added stay in place when it is cancelled.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    using System;
    using System.Linq;
    using System.Threading;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Representing the area tree builder.
    /// </summary>
    internal sealed class AreaTreeBuilder : TreeBuilderBase
    {
        /// <summary>
        /// Private lock object used only by this builder, so outside code cannot lock on it.
        /// </summary>
        private readonly object areaRootSync;
        /// <summary>
        /// Category node whose children this builder replaces on every rebuild.
        /// </summary>
        private readonly CategoryNodeViewModel areasNode;

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaTreeBuilder"/> class.
        /// </summary>
        /// <param name="areasNode">The area node.</param>
        public AreaTreeBuilder(CategoryNodeViewModel areasNode)
        {
            this.areaRootSync = new object();
            this.areasNode = areasNode;
        }

        /// <summary>
        /// The clearing.
        /// </summary>
        protected override void OnClear()
        {
            lock (this.areaRootSync)
            {
                // Passes true as the second argument, where a rebuild passes false.
                this.areasNode.Children.Clear(true, true);
            }
        }

        /// <summary>
        /// The creating trees.
        /// </summary>
        /// <param name="vmContext">The dom context.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            // Stops before touching the cache or the lock if cancellation was already requested.
            cancellationToken.ThrowIfCancellationRequested();
            this.CreateAreaTrees(vmContext, cancellationToken);
        }

        /// <summary>
        /// The context and area are passed as objects and cast inside. The area must be an Entity,
        /// IArea, IMetadataProvider and FeatureEntity all at once, or a cast throws
        /// InvalidCastException. The grid gets an empty string between its representation and its
        /// timestamp.
        /// </summary>
        private static NodeViewModel<AreaGridViewModel> CreateAreaNode(object context, object feature)
        {
            var node = new NodeViewModel<AreaGridViewModel>(
                ((Entity)feature).Id,
                new AreaGridViewModel(
                    (DomainItemViewModelContext)context,
                    (Alrinor.Sprout.Dom.Features.IArea)feature,
                    ((IMetadataProvider)feature).Representation(),
                    string.Empty,
                    ((Alrinor.Sprout.Dom.Features.FeatureEntity)feature).DateTime),
                "{5476f90b-8c85-4dab-bc10-41a00b734402}");

            ((DomainItemViewModelContext)context).PointCache().AddLazyPointLoadHandler(node);

            return node;
        }

        private void CreateAreaTrees(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            // The rule is read before the lock is taken. Only the child list is guarded.
            var areaCacheRule = context.QueryCache.LibraryAreas;
            lock (this.areaRootSync)
            {
                this.areasNode.Children.Clear(true, false);

                foreach (var area in areaCacheRule.OrderBy(e => e.DateTime))
                {
                    this.areasNode.Children.Add(CreateAreaNode(context, area));
                    // Checked after each add, so a cancelled build leaves the nodes added so far.
                    cancellationToken.ThrowIfCancellationRequested();
                }

                // Still raises cancellation when the cache yields no areas and the loop body never
                // runs.
                cancellationToken.ThrowIfCancellationRequested();
            }
        }
    }
}
