/*
 * Puts a grid row into edit mode on its first column when its item sets
 * IAutoEditElement.StartEditOnFirstColumnOnLoad. When a single flagged item is added, it is
 * scrolled into view. The grid's RowLoaded event then calls StartEditMode, which retries through
 * the dispatcher until the row's cells exist. Replacing ItemsSource hooks the new collection's
 * CollectionChanged event, and selecting several rows cancels any running edit.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Behaviors
{
    public class AutoEditBehavior : Behavior<RadGridView>
    {
        /// <summary>
        /// Shared by all instances. It reports when ItemsSource is replaced, so the new collection
        /// gets its CollectionChanged handler.
        /// </summary>
        private static readonly DependencyPropertyDescriptor ItemSourceDescriptor = DependencyPropertyDescriptor.FromProperty(RadGridView.ItemsSourceProperty, typeof(RadGridView));
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// StartEditMode begins at try 1 and schedules another try while tryNumber is at most 10. A
        /// row therefore gets at most 11 attempts, because the call with tryNumber 11 returns.
        /// </summary>
        private const int MaxTries = 10;
        /// <summary>
        /// Holds the one pending retry. A row that needs a retry while another is pending replaces
        /// it, so only the latest one runs.
        /// </summary>
        private Action selectRowAction;
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.RowLoaded += AssociatedObjectRowLoaded;
            AssociatedObject.SelectionChanged += AssociatedObjectSelectionChanged;

            ItemSourceDescriptor.AddValueChanged(AssociatedObject, OnItemSourceChanged);
            RegisterListChanged();
        }

        protected override void OnDetaching()
        {
            AssociatedObject.RowLoaded -= AssociatedObjectRowLoaded;
            AssociatedObject.SelectionChanged -= AssociatedObjectSelectionChanged;

            ItemSourceDescriptor.RemoveValueChanged(AssociatedObject, OnItemSourceChanged);
            CleanUpListChanged();
            base.OnDetaching();
        }

        private void AssociatedObjectRowLoaded(object sender, RowLoadedEventArgs e)
        {
            StartEditMode(e, 1);
        }

        private void AssociatedObjectSelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // An edit is kept only while a single row is selected; selecting more rows cancels it.
            if (AssociatedObject.SelectedItems.Count > 1)
            {
                AssociatedObject.CancelEdit();
            }
        }

        private void BringNewToFront(object newItem)
        {
            try
            {
                var rowForItem = AssociatedObject.GetRowForItem(newItem);
                // No row exists for the item yet, so the grid scrolls to it; once the grid creates
                // the row, its RowLoaded handler starts the edit.
                if (rowForItem == null)
                {
                    AssociatedObject.ScrollIntoView(newItem);
                }
            }
            catch (Exception exception)
            {
                // A failure here is only logged, at Info level.
                Logger.Log(LogLevel.Info, exception);
            }
        }

        private void OnItemSourceChanged(object sender, EventArgs e)
        {
            RegisterListChanged();
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only an add of exactly one flagged item is acted on; adds of several items, removals
            // and resets are ignored.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count == 1 && e.NewItems[0] is IAutoEditElement && ((IAutoEditElement)e.NewItems[0]).StartEditOnFirstColumnOnLoad)
            {
                // Deferred to Loaded priority so the grid has handled the add before the item's
                // row is looked up.
                Application.Current.Dispatcher.BeginInvoke((Action)(() => BringNewToFront(e.NewItems[0])), DispatcherPriority.Loaded);
            }
        }

        private void RegisterListChanged()
        {
            var notifyCollectionChanged = AssociatedObject.ItemsSource as INotifyCollectionChanged;
            if (notifyCollectionChanged != null)
            {
                notifyCollectionChanged.CollectionChanged += OnSourceChanged;
            }
        }

        private void CleanUpListChanged()
        {
            var notifyCollectionChanged = AssociatedObject.ItemsSource as INotifyCollectionChanged;
            if (notifyCollectionChanged != null)
            {
                notifyCollectionChanged.CollectionChanged -= OnSourceChanged;
            }
        }

        private void StartAction()
        {
            // The field is cleared before the call so the retry it runs can queue a fresh
            // dispatcher post.
            var action = selectRowAction;
            selectRowAction = null;
            action?.Invoke();
        }

        private void StartEditMode(GridViewRowItemEventArgs e, int tryNumber)
        {
            // A grid that is not visible skips editing, but the flag stays set, so a later
            // RowLoaded can still start the edit.
            if (AssociatedObject.Visibility != Visibility.Visible)
            {
                return;
            }

            // The element is either the row item itself or, for a NodeViewModel, its
            // ValueViewModel.
            IAutoEditElement columnDataElement = e.DataElement as IAutoEditElement ?? (e.DataElement as NodeViewModel)?.ValueViewModel as IAutoEditElement;
            if (columnDataElement == null || !columnDataElement.StartEditOnFirstColumnOnLoad)
            {
                return;
            }

            if (e.Row.Cells == null || e.Row.Cells.Count == 0)
            {
                // Retry, cell not loaded yet
                if (tryNumber > MaxTries)
                {
                    return;
                }

                var actionWasNull = selectRowAction == null;
                // tryNumber is incremented on each retry, so the MaxTries limit stops the retries.
                selectRowAction = () => { StartEditMode(e, tryNumber + 1); };

                // Only the first pending retry posts StartAction; later retries just replace the
                // action that post will run.
                if (actionWasNull)
                {
                    Application.Current.Dispatcher.BeginInvoke((Action)StartAction);
                }

                return;
            }

            e.Row.BringIntoView();
            // The first cell is made current and focused before BeginEdit, which edits the current
            // cell.
            AssociatedObject.CurrentCellInfo = new GridViewCellInfo((GridViewCell)e.Row.Cells[0]);
            e.Row.IsCurrent = true;
            e.Row.Cells[0].Focus();

            var gridViewDataColumn = AssociatedObject.Columns[0] as GridViewDataColumn;
            Binding temporaryIsReadOnlyBindingBackup = null;
            // The column's read-only binding is detached for the BeginEdit call so it cannot keep
            // the cell out of edit mode, then restored right after.
            if (gridViewDataColumn?.IsReadOnlyBinding != null)
            {
                temporaryIsReadOnlyBindingBackup = gridViewDataColumn.IsReadOnlyBinding;
                gridViewDataColumn.IsReadOnlyBinding = null;
            }

            AssociatedObject.BeginEdit();

            if (temporaryIsReadOnlyBindingBackup != null)
            {
                gridViewDataColumn.IsReadOnlyBinding = temporaryIsReadOnlyBindingBackup;
            }

            // Clearing the flag stops later RowLoaded events for the same item, such as after
            // scrolling, from starting edit again.
            columnDataElement.StartEditOnFirstColumnOnLoad = false;
        }
    }
}
