/*
 * Loads lazy details for the rows of a RadGridView on a background task, in three stages of
 * widening scope: the activated row, then the realised visible rows, then every item that still
 * requests its detail. Grid events (row loaded, unloaded or activated, and changes to ItemsSource
 * or the source collection) stamp lastLoaded and signal an AutoResetEvent that wakes the worker
 * loop. The worker compares that stamp before and after each stage and drops the wider stages when
 * new activity has arrived, so scrolling restarts the sequence. Each ItemsSource change cancels
 * the previous worker and starts a new one; row and item lists are read on the dispatcher thread,
 * while LoadDetail runs on the worker.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Alrinor.Sprout.Windows.Controls.Contracts;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class LoadLazyDetailsBehavior : Behavior<RadGridView>
    {
        /// <summary>
        /// Used to observe ItemsSource changes, which are exposed as a dependency property rather
        /// than as an event.
        /// </summary>
        private static readonly DependencyPropertyDescriptor ItemsSourcePropertyPropertyDescriptor = DependencyPropertyDescriptor.FromProperty(RadGridView.ItemsSourceProperty, typeof(RadGridView));

        /// <summary>
        /// Wakes the worker loop early; without a signal the loop still wakes every 2.5 seconds.
        /// </summary>
        private readonly AutoResetEvent autoRest;
        /// <summary>
        /// Snapshot of the last activated row when its data is an ILazyDetail, cleared on source
        /// changes. The worker reads it from another thread, so it is copied to a local before use.
        /// </summary>
        private GridViewRowInfo activeRow;

        /// <summary>
        /// Copy of AssociatedObject for the worker; setting it to null on detach makes the loop
        /// skip its work.
        /// </summary>
        private RadGridView grid;
        private bool isDisposed;

        /// <summary>
        /// Time of the most recent grid activity. The worker captures it at the start of a pass and
        /// treats any later change as a reason to stop the wider stages.
        /// </summary>
        private DateTime lastLoaded;

        /// <summary>
        /// The grid's DataContext if it implements ILazyDetailSourceView, otherwise null. It is
        /// notified after each detail load.
        /// </summary>
        private ILazyDetailSourceView source;

        /// <summary>
        /// Replaced on each ItemsSource change; cancelling the old one stops the previous worker at
        /// its next cancellation check.
        /// </summary>
        private CancellationTokenSource tokenSource;

        public LoadLazyDetailsBehavior()
        {
            autoRest = new AutoResetEvent(false);
            tokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Safe to call repeatedly. Afterwards the event handlers return early and the worker loop
        /// exits when it next checks isDisposed.
        /// </summary>
        public void Dispose()
        {
            if (!isDisposed)
            {
                autoRest.Dispose();
                tokenSource.Dispose();
            }

            isDisposed = true;
        }

        protected override void OnAttached()
        {
            grid = AssociatedObject;
            ItemsSourcePropertyPropertyDescriptor.AddValueChanged(AssociatedObject, ItemSourceChanged);
            AssociatedObject.RowLoaded += AssociatedObjectRowLoaded;
            AssociatedObject.RowUnloaded += AssociatedObjectRowUnloaded;
            AssociatedObject.RowActivated += AssociatedObjectRowActivated;
            AssociatedObject.DataContextChanged += AssociatedObjectDataContextChanged;
            // Initial source; AssociatedObjectDataContextChanged keeps it current after that.
            source = AssociatedObject.DataContext as ILazyDetailSourceView;
            AssociatedObject.Unloaded += AssociatedObjectUnloaded;
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            ItemsSourcePropertyPropertyDescriptor.RemoveValueChanged(AssociatedObject, ItemSourceChanged);
            AssociatedObject.RowLoaded -= AssociatedObjectRowLoaded;
            AssociatedObject.RowUnloaded -= AssociatedObjectRowUnloaded;
            AssociatedObject.RowActivated -= AssociatedObjectRowActivated;
            AssociatedObject.DataContextChanged -= AssociatedObjectDataContextChanged;
            AssociatedObject.Unloaded -= AssociatedObjectUnloaded;
            Dispose();
            grid = null;
            base.OnDetaching();
        }

        private void AssociatedObjectDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            source = AssociatedObject.DataContext as ILazyDetailSourceView;
        }

        private void AssociatedObjectRowActivated(object sender, RowEventArgs e)
        {
            if (isDisposed)
            {
                return;
            }

            // Only ILazyDetail rows become the active row, and activating any other row clears it
            // so the worker does not favour a stale row.
            if (e.Row.DataContext is ILazyDetail)
            {
                activeRow = new GridViewRowInfo(e.Row);
            }
            else
            {
                activeRow = null;
            }

            // Wakes the worker and stamps the activity time, so a worker in the middle of the
            // visible-rows or all-rows stage sees the new time and breaks out.
            autoRest.Set();
            lastLoaded = DateTime.Now;
        }

        private void AssociatedObjectRowLoaded(object sender, global::Telerik.Windows.Controls.GridView.RowLoadedEventArgs e)
        {
            if (isDisposed)
            {
                return;
            }

            autoRest.Set();
            lastLoaded = DateTime.Now;
        }

        private void AssociatedObjectRowUnloaded(object sender, RowUnloadedEventArgs e)
        {
            if (isDisposed)
            {
                return;
            }

            autoRest.Set();
            lastLoaded = DateTime.Now;
        }

        private void AssociatedObjectUnloaded(object sender, RoutedEventArgs e)
        {
            Dispose();
        }

        private ILazyDetail[] GetLazyDetailItems()
        {
            return AssociatedObject
                .Items.OfType<ILazyDetail>()
                .Where(i => i.LoadDetailRequested)
                .ToArray();
        }

        private GridViewRowInfo[] GetRequestedRows()
        {
            return AssociatedObject.ChildrenOfType<GridViewRow>()
                .Where(r => r.DataContext is ILazyDetail)
                .Select(r => new GridViewRowInfo(r))
                .ToArray();
        }

        private void ItemSourceChanged(object sender, EventArgs e)
        {
            if (isDisposed)
            {
                return;
            }

            // Cancels the worker bound to the old source before starting one for the new source.
            // The token is captured in a local, so the new task never sees a later replacement.
            tokenSource?.Cancel();
            tokenSource = new CancellationTokenSource();
            var token = tokenSource.Token;
            Task.Factory.StartNew(() => LoadDetails(token));
            // Collection-level changes of an observable source also restart the loading sequence
            // through SourceCollectionChanged.
            var observable = AssociatedObject.ItemsSource as INotifyCollectionChanged;
            if (observable != null)
            {
                observable.CollectionChanged += SourceCollectionChanged;
            }

            activeRow = null;
            lastLoaded = DateTime.Now;
            autoRest.Set();
        }

        /// <summary>
        /// Worker loop. Each pass waits for a signal or 2.5 s, loads the active row, and pauses 250
        /// ms so bursts of events can settle. It then loads the visible rows and finally all rows,
        /// each only while lastLoaded still equals the value captured at the start of the pass.
        /// Example: a RowLoaded during the pause changes lastLoaded, so both wider stages are
        /// skipped, and because the event is already signalled the next wait returns at once.
        /// </summary>
        private void LoadDetails(CancellationToken token)
        {
            while (!isDisposed && !token.IsCancellationRequested)
            {
                autoRest.WaitOne(2500);
                // Fields are copied to locals because the UI thread can replace or clear them
                // while this pass runs.
                var localSource = source;
                var localGrid = grid;
                if (localGrid != null)
                {
                    var requestTime = lastLoaded;
                    var loadedActiveRow = LoadDetailsForActiveRow(token);
                    if (localSource != null && loadedActiveRow)
                    {
                        localSource.OnLazyDetailLoaded();
                    }

                    Thread.Sleep(250);
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    if (lastLoaded == requestTime)
                    {
                        LoadDetailsForVisibleRows(token, localGrid, localSource, requestTime);
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }

                        if (lastLoaded == requestTime)
                        {
                            LoadDetailsForAllRows(token, localGrid, localSource, requestTime);
                            if (token.IsCancellationRequested)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the active row still requested its detail and LoadDetail was
        /// called; the caller uses this to decide whether to notify the source.
        /// </summary>
        private bool LoadDetailsForActiveRow(CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return false;
            }

            var localActiveRow = activeRow;
            if (localActiveRow != null && localActiveRow.LazyDetail.LoadDetailRequested)
            {
                localActiveRow.LazyDetail.LoadDetail(true);
                return true;
            }

            return false;
        }

        /// <summary>
        /// breakLastLoadOtherThen is the activity time captured at the start of the pass; the loop
        /// stops as soon as lastLoaded differs from it or cancellation is requested.
        /// </summary>
        private void LoadDetailsForAllRows(CancellationToken token, RadGridView localGrid, ILazyDetailSourceView localSource, DateTime breakLastLoadOtherThen)
        {
            var dispatcher = localGrid.Dispatcher;
            // Skips the blocking Invoke when there is no dispatcher or it is shutting down.
            if (dispatcher == null || dispatcher.HasShutdownStarted)
            {
                return;
            }

            // Items are gathered on the UI thread, which owns the grid's Items, and the loading
            // loop then runs on the worker.
            var lazyDetailItems = (ILazyDetail[])dispatcher.Invoke(DispatcherPriority.Normal, new Func<ILazyDetail[]>(GetLazyDetailItems));
            if (lazyDetailItems == null)
            {
                return;
            }

            foreach (var lazyDetail in lazyDetailItems)
            {
                if (token.IsCancellationRequested || lastLoaded != breakLastLoadOtherThen)
                {
                    break;
                }

                // Checked again because the active-row step or an earlier stage may already have
                // loaded this detail since the list was taken.
                if (lazyDetail.LoadDetailRequested)
                {
                    lazyDetail.LoadDetail(true);
                    localSource?.OnLazyDetailLoaded();
                }
            }
        }

        private void LoadDetailsForVisibleRows(CancellationToken token, RadGridView localGrid, ILazyDetailSourceView localSource, DateTime breakLastLoadOtherThen)
        {
            // Rows come from the grid's visual tree, so only row containers that currently exist
            // are considered, and their visibility is captured on the UI thread into
            // GridViewRowInfo.
            var requestedRows = (GridViewRowInfo[])localGrid.Dispatcher.Invoke(DispatcherPriority.Normal, new Func<GridViewRowInfo[]>(GetRequestedRows));
            if (requestedRows == null)
            {
                return;
            }

            foreach (var rowData in requestedRows.Where(r => r.IsVisible))
            {
                if (token.IsCancellationRequested || lastLoaded != breakLastLoadOtherThen)
                {
                    break;
                }

                if (rowData.LazyDetail.LoadDetailRequested)
                {
                    rowData.LazyDetail.LoadDetail(true);
                    localSource?.OnLazyDetailLoaded();
                }
            }
        }

        private void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (isDisposed)
            {
                return;
            }

            activeRow = null;
            lastLoaded = DateTime.Now;
            autoRest.Set();
        }

        /// <summary>
        /// Snapshot of a row's ILazyDetail and visibility, taken on the UI thread so the worker
        /// uses only the data object and never the row control.
        /// </summary>
        private sealed class GridViewRowInfo
        {
            public GridViewRowInfo(GridViewRow row)
            {
                LazyDetail = row.DataContext as ILazyDetail;
                IsVisible = row.IsVisible;
            }

            public GridViewRowInfo(GridViewRowItem row)
            {
                LazyDetail = row.DataContext as ILazyDetail;
                IsVisible = row.IsVisible;
            }

            public bool IsVisible { get; }

            public ILazyDetail LazyDetail { get; }
        }
    }
}
