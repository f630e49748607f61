/*
 * Selects the grid row that shows a result of a successful GNSS baseline processing operation.
 * Success notifications from the operation scheduler are moved onto the UI dispatcher. If a
 * matching row already exists, it is selected at once. Otherwise the result entities are kept and
 * a manual-reset event is set as a "pending" flag. Each later change to the grid's items posts a
 * search that runs while the flag is set, selects the first matching row and then clears the flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Threading;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    /// <summary>
    /// Behavior that observes GRID items. If one of the items changes and its change is caused
    /// by processing of an GNSS Adjustment, the changed item will be selected.
    /// </summary>
    public sealed class GridSelectGNSSResultWhenProcessingFinishedBehavior : Behavior<GridViewDataControl>
    {
        public static readonly DependencyProperty SelectLastOnProcessingSucceededProperty;

        /// <summary>
        /// Entities still waiting for their row. It is filled only when no row matched at
        /// processing time, and it is cleared for every new processing result.
        /// </summary>
        private readonly List<Entity> entitiesToSelect = new List<Entity>();

        /// <summary>
        /// Used as a pending flag, not for blocking. It is set while entities wait, tested without
        /// waiting, and reset only after a row has been selected, so each items change retries
        /// until a match appears.
        /// </summary>
        private readonly EventWaitHandle selectLastEvent = new EventWaitHandle(false, EventResetMode.ManualReset);

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to select last item on data grid when GNSS processing succeeded.
        /// </summary>
        public bool SelectLastOnProcessingSucceeded
        {
            get { return (bool)GetValue(SelectLastOnProcessingSucceededProperty); }
            set { SetValue(SelectLastOnProcessingSucceededProperty, value); }
        } 
        #endregion


        /// <inheritdoc />
        protected override void OnAttached()
        {
            // The Items collection cannot be watched yet, so that subscription is made once the
            // control is initialized.
            AssociatedObject.Initialized += OnAssociatedObjectInitialized;

            base.OnAttached();

            Operation.Scheduler.OperationSucceeded += OnOperationSucceded;
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            AssociatedObject.Initialized -= OnAssociatedObjectInitialized;
            // Removing a handler that was never added has no effect, so this also runs cleanly if
            // Initialized never fired.
            AssociatedObject.Items.CollectionChanged -= this.OnAssociatedObjectCollectionChanged;
            Operation.Scheduler.OperationSucceeded -= OnOperationSucceded;

            base.OnDetaching();
        }

        /// <summary>
        /// The outer loop goes over entities and the inner loop over rows, so the first entity in
        /// result order that has any row wins. For example, with entities [A, B] and only B's row
        /// present, A finds nothing and B's row is selected.
        /// </summary>
        private void HandleNewEntites(List<Entity> newEntities)
        {
            // Clearing first drops the entities of any earlier result, so only the latest
            // processing run is considered.
            this.entitiesToSelect.Clear();

            if (!this.SelectLastOnProcessingSucceeded)
            {
                return;
            }

            foreach (var entity in newEntities)
            {
                foreach (var currentDataGridEntity in this.AssociatedObject.Items)
                {
                    var viewModel = (currentDataGridEntity as NodeViewModel)?.ValueViewModel as DomainItemViewModel;
                    var domainObject = viewModel?.DomainObject;
                    if (entity.IsIdentical(domainObject))
                    {
                        this.AssociatedObject.SelectedItem = currentDataGridEntity;
                        // Returning here skips storing the entities and setting the flag, so
                        // nothing stays queued for later items changes.
                        return;
                    }
                }
            }

            // No row matched yet, so the entities are remembered for the next items change to
            // select.
            this.entitiesToSelect.AddRange(newEntities);

            this.selectLastEvent.Set();
        }

        private void OnAssociatedObjectCollectionChanged(object sender, System.EventArgs e)
        {
            this.SelectLatestItem();
        }

        private void OnAssociatedObjectInitialized(object sender, System.EventArgs e)
        {
            ((GridViewDataControl)sender).Items.CollectionChanged += this.OnAssociatedObjectCollectionChanged;
        }

        private void OnOperationSucceded(object sender, OperationSucceededEventArgs e)
        {
            // Results of every other operation type are ignored.
            if (!(e.Operation is ProcessGNSSBaselineOperation))
            {
                return;
            }

            // The grid and the selection are touched only on the dispatcher thread. ToList runs
            // inside the queued action, when it is executed.
            Application.Current.Dispatcher.BeginInvoke(new System.Action(() => this.HandleNewEntites(e.NewEntities.ToList())));
        }

        private void SelectLatestItem()
        {
            // Posted rather than called directly, so the search runs after the current change
            // notification has returned.
            Application.Current.Dispatcher.BeginInvoke(new System.Action(this.DoSelectLatestItem), DispatcherPriority.Normal);
        }
        private void DoSelectLatestItem()
        {
            if (this.AssociatedObject == null || this.AssociatedObject.Items.Count <= 0)
            {
                return;
            }

            // A zero timeout makes this a non-blocking test of the flag. With nothing pending,
            // items changes do nothing.
            if (!this.selectLastEvent.WaitOne(0))
            {
                return;
            }

            foreach (var currentClosingDimension in this.entitiesToSelect)
            {
                foreach (var currentDataGridEntity in this.AssociatedObject.Items)
                {
                    var nodeViewModel = currentDataGridEntity as NodeViewModel;

                    var viewModel = nodeViewModel?.ValueViewModel as DomainItemViewModel;

                    var domainObject = viewModel?.DomainObject;

                    if (currentClosingDimension.IsIdentical(domainObject))
                    {
                        // found a match -> select it and cancel both loops
                        this.AssociatedObject.SelectedItem = currentDataGridEntity;
                        // If no row matches, the flag stays set and the next items change tries
                        // again.
                        this.selectLastEvent.Reset();
                        return;
                    }
                }
            }
        }

        static GridSelectGNSSResultWhenProcessingFinishedBehavior()
        {
            // Registered without a property-changed callback. The value is only read when a
            // processing result arrives.
            SelectLastOnProcessingSucceededProperty = DependencyProperty.Register(
                "SelectLastOnProcessingSucceeded", typeof (bool), typeof (GridSelectGNSSResultWhenProcessingFinishedBehavior), new PropertyMetadata((PropertyChangedCallback)null));
        }
    }
}
