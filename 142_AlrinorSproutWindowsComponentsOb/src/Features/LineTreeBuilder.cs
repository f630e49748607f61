/*
 * Fills a category node with one child per library line from the query cache, ordered by DateTime
 * ascending. OnCreateTrees checks cancellation and then rebuilds the children, while OnClear
 * empties them. Both take the same private lock, so a clear and a rebuild on different threads
 * never interleave on the children collection. Each line node is also registered with the point
 * cache for lazy point loading.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    internal sealed class LineTreeBuilder : TreeBuilderBase
    {
        public LineTreeBuilder(CategoryNodeViewModel linesNode)
        {
            this.linesNode = linesNode;
        }

        protected override void OnClear()
        {
            lock (this.lineRootSyncLock)
            {
                this.linesNode.Children.Clear(true, true);
            }
        }

        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            this.CreateLinesTree(vmContext, cancellationToken);
        }

        /// <summary>
        /// Builds the node for one line, keyed by the line's Id. Both parameters are typed as
        /// object and cast inside, so a context that is not a DomainItemViewModelContext, or a line
        /// that is not a Line, throws InvalidCastException.
        /// </summary>
        private static NodeViewModel<LineGridViewModel> CreateLineNode(object context, object line)
        {
            NodeViewModel<LineGridViewModel> lineNode = new NodeViewModel<LineGridViewModel>(
                        ((Line)line).Id,
                        new LineGridViewModel((DomainItemViewModelContext)context, (ILine)line),
                        NodeViewModelContainerTypes.LineNode);

            ((DomainItemViewModelContext)context).PointCache().AddLazyPointLoadHandler(lineNode);
            return lineNode;
        }

        private void CreateLinesTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            ICollectionCacheRule<Line> lines = context.QueryCache.LibraryLines;

            lock (this.lineRootSyncLock)
            {
                // Existing children are removed before adding, so each build replaces the children
                // instead of appending to them.
                this.linesNode.Children.Clear(true, false);

                // The key is ascending, so the earliest line by DateTime is added first.
                IEnumerator<Line> orderedLines = lines.OrderBy(line => line.DateTime).GetEnumerator();

                try
                {
                    while (orderedLines.MoveNext())
                    {
                        Line line = (Line)orderedLines.Current;

                        this.linesNode.Children.Add(CreateLineNode(context, line));

                        // The token is checked after each add, so a cancelled build keeps the
                        // nodes already added, and the lock is still released on the way out.
                        cancellationToken.ThrowIfCancellationRequested();
                    }
                }
                finally
                {
                    if (orderedLines != null)
                    {
                        orderedLines.Dispose();
                    }
                }
            }
        }

        private readonly CategoryNodeViewModel linesNode;
        private readonly object lineRootSyncLock = new object();
    }
}
