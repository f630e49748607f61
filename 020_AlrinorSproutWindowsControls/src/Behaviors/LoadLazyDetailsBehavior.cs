/*
 * Loads the details of grid items that implement ILazyDetail on a background task, starting with
 * what the user sees. Row expansion, visibility changes, a new items source and changes within
 * that source each call RestartLoading, which cancels the running task, stamps a new start time
 * and starts a fresh one. The task waits until rows have stopped loading and unloading for 250 ms,
 * then loads the expanded row, visible rows and other loaded rows, and finally every item of the
 * source. A newer restart, cancellation or unload stops an older pass between items.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    public class LoadLazyDetailsBehavior : Behavior<RadGridView>
    {
        /// <summary>
        /// Used to be notified when the grid's ItemsSource value changes; added in OnAttached and
        /// removed in Dispose.
        /// </summary>
        private static readonly DependencyPropertyDescriptor _DataGridItemsSource = DependencyPropertyDescriptor.FromProperty(DataControl.ItemsSourceProperty, typeof(RadGridView));
        /// <summary>
        /// Set by every row load or unload; WaitForLoadedRows uses it to tell when row generation
        /// has gone quiet.
        /// </summary>
        private readonly AutoResetEvent _ResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// The last row whose expansion changed, put first in GetLazyDetails; cleared when the
        /// items source changes.
        /// </summary>
        private RowInfo _ExpandedRow = null;
        private RadGridView _DataGrid = null;
        /// <summary>
        /// True while the grid is hidden or after Unloaded; no new pass starts and running ones
        /// quit.
        /// </summary>
        private bool _IsUnloaded = false;
        /// <summary>
        /// Start time of the current pass; each pass keeps the value it began with and stops once
        /// the field differs, meaning a newer pass has started.
        /// </summary>
        private DateTime _LastTimedLoadLazyDetails = DateTime.MinValue;
        /// <summary>
        /// The items source only when it is an ILazyDetailSourceView, otherwise null; it is also
        /// the collection whose change events are watched.
        /// </summary>
        private ILazyDetailSourceView _ItemsSourceView_NotifyCollectionChanged = null;
        private CancellationTokenSource _CancellationTokenSource = null;

        /// <summary>
        /// Cancels any running pass, removes every handler added in OnAttached plus the source
        /// subscription, and closes the wait handle; failures are logged instead of thrown.
        /// </summary>
        public void Dispose()
        {
            try
            {
                CancellationTokenSource cancellationTokenSource = _CancellationTokenSource;
                _CancellationTokenSource = null;
                if (cancellationTokenSource != null)
                {
                    cancellationTokenSource.Cancel();
                    cancellationTokenSource.Dispose();
                }

                var notifyingView = _ItemsSourceView_NotifyCollectionChanged as INotifyCollectionChanged;
                if (notifyingView != null)
                    notifyingView.CollectionChanged -= OnSourceCollectionChanged;
                _ItemsSourceView_NotifyCollectionChanged = null;

                if (_DataGrid != null)
                {
                    _DataGrid.RowLoaded -= OnRowLoaded;
                    _DataGrid.RowUnloaded -= OnRowUnloaded;
                    _DataGrid.RowIsExpandedChanged -= OnRowIsExpandedChanged;
                    _DataGrid.IsVisibleChanged -= OnIsVisibleChanged;
                    _DataGrid.Unloaded -= OnUnloaded;
                    _DataGridItemsSource.RemoveValueChanged(_DataGrid, OnItemsSourceChanged);
                    _DataGrid = null;
                }

                _ResetEvent.Close();
            }
            catch (Exception exception)
            {
                LogManager.GetCurrentClassLogger().Warn(exception, "Disposing '{0}' failed", GetType());
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            _DataGrid = AssociatedObject;
            if (_DataGrid == null)
                return;

            _DataGrid.RowLoaded += OnRowLoaded;
            _DataGrid.RowUnloaded += OnRowUnloaded;
            _DataGrid.RowIsExpandedChanged += OnRowIsExpandedChanged;
            _DataGrid.IsVisibleChanged += OnIsVisibleChanged;
            _DataGrid.Unloaded += OnUnloaded;
            _DataGridItemsSource.AddValueChanged(_DataGrid, OnItemsSourceChanged);
            // Called once directly so a source set before attachment is picked up and the first
            // pass starts.
            OnItemsSourceChanged(_DataGrid, EventArgs.Empty);
        }

        protected override void OnDetaching()
        {
            Dispose();
            base.OnDetaching();
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any value other than a boxed true counts as hidden; RestartLoading then cancels the
            // running pass and starts none.
            _IsUnloaded = !(e.NewValue is bool && (bool)e.NewValue);
            RestartLoading();
        }

        private void OnRowIsExpandedChanged(object sender, RowEventArgs e)
        {
            if (e.Row == null)
                return;

            // Expanding or collapsing both make this row first in the next pass.
            _ExpandedRow = new RowInfo(e.Row);
            RestartLoading();
        }

        private void OnRowLoaded(object sender, RowLoadedEventArgs e)
        {
            // Signalling on each row load keeps WaitForLoadedRows waiting while the grid is still
            // generating rows.
            _ResetEvent.Set();
        }

        private void OnRowUnloaded(object sender, RowUnloadedEventArgs e)
        {
            _ResetEvent.Set();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _IsUnloaded = true;
            // Cancels without disposing; the next RestartLoading or Dispose disposes the source.
            _CancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Called through Dispatcher.Invoke because it walks the visual tree. Order is the expanded
        /// row, then loaded rows with visible ones first (OrderByDescending puts true before
        /// false); nulls and non-ILazyDetail items drop out and Distinct removes repeats, so
        /// expanded B with loaded rows A (hidden) and B (visible) yields B, A.
        /// </summary>
        private ILazyDetail[] GetLazyDetails()
        {
            RowInfo expandedRow = _ExpandedRow;
            return new[] { expandedRow }
                .Concat(GetRowInfos().OrderByDescending(rowInfo => rowInfo.IsVisible))
                .Where(rowInfo => rowInfo != null)
                .Select(rowInfo => rowInfo.LazyDetail)
                .Where(lazyDetail => lazyDetail != null)
                .Distinct()
                .ToArray();
        }

        private RowInfo[] GetRowInfos()
        {
            if (_DataGrid == null)
                return new RowInfo[0];

            // Only rows whose IsLoaded is true are counted.
            return _DataGrid.ChildrenOfType<GridViewRow>().Where(row => row.IsLoaded).Select(row => new RowInfo(row)).ToArray();
        }

        private void OnItemsSourceChanged(object sender, EventArgs e)
        {
            var notifyingView = _ItemsSourceView_NotifyCollectionChanged as INotifyCollectionChanged;
            if (notifyingView != null)
                notifyingView.CollectionChanged -= OnSourceCollectionChanged;

            // A source that is not an ILazyDetailSourceView leaves the field null, so only loaded
            // rows get their details loaded.
            _ItemsSourceView_NotifyCollectionChanged = _DataGrid?.ItemsSource as ILazyDetailSourceView;

            notifyingView = _ItemsSourceView_NotifyCollectionChanged as INotifyCollectionChanged;
            if (notifyingView != null)
                notifyingView.CollectionChanged += OnSourceCollectionChanged;

            // The old expanded row belonged to the previous source, so it loses its priority.
            _ExpandedRow = null;
            RestartLoading();
        }

        /// <summary>
        /// Runs on a pool thread; cancellation ends quietly and other errors are logged.
        /// </summary>
        private void LoadLazyDetails(CancellationToken cancellationToken)
        {
            try
            {
                if (!WaitForLoadedRows(cancellationToken))
                    return;

                // Fields are read once after the wait so both phases share the same grid, source
                // and start stamp.
                RadGridView dataGrid = _DataGrid;
                ILazyDetailSourceView items = _ItemsSourceView_NotifyCollectionChanged;
                DateTime staleLimit = _LastTimedLoadLazyDetails;
                if (dataGrid == null)
                    return;

                LoadVisibleLazyDetails(cancellationToken, dataGrid, items, staleLimit);
                LoadRemainingLazyDetails(cancellationToken, dataGrid, items, staleLimit);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                LogManager.GetCurrentClassLogger().Warn(exception, "Failed to load lazy details");
            }
        }

        /// <summary>
        /// Each turn waits up to 250 ms for a row event; a signal starts another wait, so it
        /// returns true only after a quiet 250 ms, e.g. rows loading every 100 ms keep it looping.
        /// Cancellation or unload returns false.
        /// </summary>
        private bool WaitForLoadedRows(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested && !_IsUnloaded)
            {
                if (!_ResetEvent.WaitOne(250))
                    return !cancellationToken.IsCancellationRequested && !_IsUnloaded;
            }
            return false;
        }

        private void LoadVisibleLazyDetails(CancellationToken cancellationToken, RadGridView dataGrid, ILazyDetailSourceView items, DateTime staleLimit)
        {
            // The source was replaced after the pass began, so a newer pass owns the work.
            if (!ReferenceEquals(items, _ItemsSourceView_NotifyCollectionChanged))
                return;

            // Background priority lets pending input and rendering run first; a null result
            // becomes an empty array.
            ILazyDetail[] lazyDetails = dataGrid.Dispatcher.Invoke(DispatcherPriority.Background, new Func<ILazyDetail[]>(GetLazyDetails)) as ILazyDetail[] ?? new ILazyDetail[0];
            foreach (ILazyDetail lazyDetail in lazyDetails)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // A newer RestartLoading set a new stamp, or the grid was hidden; quit without
                // throwing.
                if (staleLimit != _LastTimedLoadLazyDetails || _IsUnloaded)
                    return;

                try
                {
                    // A failing item is logged and skipped so the rest still load.
                    lazyDetail.LoadDetail(true);
                }
                catch (Exception exception)
                {
                    LogManager.GetCurrentClassLogger().Warn(exception, "Failed to load lazy details of {0}", lazyDetail);
                }
            }
        }

        private void LoadRemainingLazyDetails(CancellationToken cancellationToken, RadGridView dataGrid, ILazyDetailSourceView items, DateTime staleLimit)
        {
            // Unlike the visible phase, a null source ends this phase, since there is nothing to
            // enumerate.
            if (items == null || !ReferenceEquals(items, _ItemsSourceView_NotifyCollectionChanged))
                return;

            // The source is enumerated on the UI thread; items without ILazyDetail are skipped,
            // and a source that is not enumerable yields null, turned into an empty array.
            ILazyDetail[] lazyDetails = dataGrid.Dispatcher.Invoke(DispatcherPriority.Background, new Func<ILazyDetail[]>(() => (items as IEnumerable)?.OfType<ILazyDetail>().ToArray())) as ILazyDetail[] ?? new ILazyDetail[0];
            foreach (ILazyDetail lazyDetail in lazyDetails)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (staleLimit != _LastTimedLoadLazyDetails || _IsUnloaded)
                    return;

                try
                {
                    lazyDetail.LoadDetail(true);
                }
                catch (Exception exception)
                {
                    LogManager.GetCurrentClassLogger().Warn(exception, "Failed to load lazy details for item {0}", lazyDetail);
                }
            }
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RadGridView dataGrid = _DataGrid;
            if (dataGrid == null)
                return;

            // Source changes may arrive on another thread; RestartLoading touches fields the UI
            // thread uses, so the call is repeated on the grid's dispatcher.
            if (!dataGrid.Dispatcher.CheckAccess())
            {
                dataGrid.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => OnSourceCollectionChanged(sender, e)));
                return;
            }
            RestartLoading();
        }

        private void RestartLoading()
        {
            // The field is cleared before cancelling so the same source is not cancelled and
            // disposed twice.
            CancellationTokenSource previous = _CancellationTokenSource;
            _CancellationTokenSource = null;
            if (previous != null)
            {
                previous.Cancel();
                previous.Dispose();
            }

            if (_IsUnloaded || _DataGrid == null)
                return;

            _CancellationTokenSource = new CancellationTokenSource();
            // The new stamp makes any pass still between items see a mismatch and stop.
            _LastTimedLoadLazyDetails = DateTime.Now;
            // Copied to a local so the lambda keeps this pass's token after the field is replaced.
            CancellationToken cancellationToken = _CancellationTokenSource.Token;
            // Passing the token also keeps the task from starting if it is cancelled before being
            // scheduled.
            Task.Factory.StartNew(() => LoadLazyDetails(cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Holds a row's visibility and item read when built, so GetLazyDetails can sort and filter
        /// without reading the row again.
        /// </summary>
        private sealed class RowInfo
        {
            private readonly bool _IsVisible;
            private readonly object _Item;

            public RowInfo(GridViewRow row)
                : this((GridViewRowItem)row)
            {
            }

            public RowInfo(GridViewRowItem row)
            {
                _IsVisible = row.IsVisible;
                // Falls back to DataContext when Item is null.
                _Item = row.Item ?? row.DataContext;
            }

            public bool IsVisible => _IsVisible;

            public ILazyDetail LazyDetail => _Item as ILazyDetail;
        }
    }
}
