/*
 * Rebuilds a node's children as one TimeSeriesPointResultNodeViewModel for each time series point
 * result in the query cache, ordered by Created ascending. OnCreateTrees checks the token before
 * starting, and the rebuild checks it again after each added node. OnClear and the rebuild share a
 * private lock, so neither runs while the other is changing the children. Each node gets the
 * context, the result's Id as its key, and a grid view model over the same result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;


namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    internal sealed class TimeSeriesPointTreeBuilder : TreeBuilderBase
    {
        public TimeSeriesPointTreeBuilder(NodeViewModel<ComponentModel.ViewModels.BaseViewModel> timeSeriesPointNode)
        {
            this.timeSeriesPointNode = timeSeriesPointNode;
        }
        protected override void OnClear()
        {
            lock (this.timeSeriesPointRootSyncLock)
            {
                this.timeSeriesPointNode.Children.Clear(true, true);
            }
        }

        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            this.CreateTimeSeriesPointResultsTree(vmContext, cancellationToken);
        }

        /// <summary>
        /// Both parameters are typed as object and cast inside, so a wrong runtime type throws
        /// InvalidCastException instead of being caught at compile time.
        /// </summary>
        private static TimeSeriesPointResultNodeViewModel CreateTimeSeriesPointResultNode(object context, object timeSeriesPointResult)
        {
            return new TimeSeriesPointResultNodeViewModel(
                (DomainItemViewModelContext)context,
                (string)((ITimeSeriesPointResult)timeSeriesPointResult).Id(),
                new TimeSeriesPointResultGridViewModel((DomainItemViewModelContext)context, (ITimeSeriesPointResult)timeSeriesPointResult),
                NodeViewModelContainerTypes.TimeSeriesPointResultNode);
        }

        private void CreateTimeSeriesPointResultsTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            ICollectionCacheRule<TimeSeriesPointResult> timeSeriesPointResults = context.QueryCache.TimeSeriesPointResults;

            lock (this.timeSeriesPointRootSyncLock)
            {
                // Clearing first makes each build a full replacement, so a result that has left
                // the cache also disappears from the tree.
                this.timeSeriesPointNode.Children.Clear(true, false);
                // The key is ascending, so the oldest result by Created is added first.
                IEnumerator<TimeSeriesPointResult> orderedTimeSeriesPointResults = timeSeriesPointResults.OrderBy(result => result.Created).GetEnumerator();
                try
                {
                    while (orderedTimeSeriesPointResults.MoveNext())
                    {
                        TimeSeriesPointResult timeSeriesPointResult = (TimeSeriesPointResult)orderedTimeSeriesPointResults.Current;

                        this.timeSeriesPointNode.Children.Add(CreateTimeSeriesPointResultNode(context, timeSeriesPointResult));

                        // Checked after each add, so cancellation stops the loop with the nodes
                        // added so far still in place.
                        cancellationToken.ThrowIfCancellationRequested();
                    }
                }
                finally
                {
                    // The finally block disposes the enumerator even when cancellation throws
                    // inside the loop, and it does so before the lock is released.
                    if (orderedTimeSeriesPointResults != null)
                    {
                        orderedTimeSeriesPointResults.Dispose();
                    }
                }
            }
        }

        private readonly NodeViewModel<ComponentModel.ViewModels.BaseViewModel> timeSeriesPointNode;
        private readonly object timeSeriesPointRootSyncLock = new object();
    }
}
