using Caliburn.Micro;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Telerik gives ability to add a Column to GridView automatically using 'Automatic' config, with the
    /// help of reflection.
    /// This class is a custom Column which can be added to a Telerik GridView in XAML using the 'Column' 
    /// property of the GridView, allowing ultimate flexibility in adding custom visibility columns for 
    /// any DataGrid which supports visibility of items.
    /// The DataGrid uses item selection to support Show/Hide of it's corresponding entity in the view.
    /// </summary>
    public sealed class VisibilityMarkerColumn : Telerik.Windows.Controls.GridViewBoundColumnBase
    {
        private static readonly IList Visualizations;

        private readonly IEventAggregator eventAggregator;
        private readonly object updateTaskLock;
        private CancellationTokenSource updateCancellationTokenSource;
        private Task updateTask;

        /// <summary>
        /// Identifies the <see cref="VisibilityManager"/> XAML attached property.
        /// </summary>
        public static readonly DependencyProperty VisibilityManagerProperty =
            DependencyProperty.RegisterAttached("VisibilityManager", typeof(VisibilityManager),
                typeof(VisibilityMarkerColumn), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="VisibilityMarkerColumn.MissingIcon"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MissingIconProperty =
            DependencyProperty.Register("MissingIcon", typeof(ImageSource),
                typeof(VisibilityMarkerColumn), new PropertyMetadata(null));

        /// <summary>
        /// Static initializer.
        /// </summary>
        static VisibilityMarkerColumn()
        {
            // Loaded once for all instances. The "EntityVisualizations" entry must exist and be an
            // IList, otherwise the type initializer fails.
            Visualizations =
                (IList) new SharedResourceDictionary
                    {
                        Source =
                            new System.Uri(
                            "pack://application:,,,/Alrinor.Sprout.Windows.Components;component/Components/Visibility/EntityVisualizations.xaml")
                    }["EntityVisualizations"];
        }

        /// <summary>
        /// Clicks change visibility through the manager and never edit the bound data, so the cell
        /// is never put into edit mode.
        /// </summary>
        public override bool IsReadOnly => true;

        /// <summary>
        /// Gets or sets the icon that get's drawn when there's no icon available for the partiucalar entity.
        /// </summary>
        public ImageSource MissingIcon
        {
            get { return (ImageSource) GetValue(MissingIconProperty); }
            set { SetValue(MissingIconProperty, value); }
        }

        /// <summary>
        /// Gets or sets the VisibilityManager the control will use to manage the visibility of entities in the DataGrid.
        /// </summary>
        public VisibilityManager VisibilityManager
        {
            get { return (VisibilityManager) GetValue(VisibilityManagerProperty); }
            set
            {
                SetValue(VisibilityManagerProperty, value);
            }
        }

        /// <summary>
        /// Creates an <see cref="EnumVisualizationControl"/> which will be in
        /// the Grid.
        /// </summary>
        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {
            NodeViewModel nodeViewModel = dataItem as NodeViewModel;

            // Telerik can hand back the element it created before when the cell is reused. In that
            // case only the value is refreshed, and the binding and Clicked handler are not
            // attached a second time.
            var enumVisualizationControl = cell.Content as EnumVisualizationControl;

            if (enumVisualizationControl == null)
            {
                enumVisualizationControl = new EnumVisualizationControl
                                               {
                                                   IsEnabled = true,
                                                   EnumType =
                                                       typeof(EntityVisibilityState),
                                                   Visualizations = Visualizations,
                                                   SwitchMode =
                                                       SwitchMode.
                                                       NoSwitch,
                                                   HorizontalAlignment =
                                                       HorizontalAlignment
                                                       .Center,
                                                   Value =
                                                       EntityVisibilityState.
                                                       Undefined,
                                                   MissingIcon =
                                                       this.MissingIcon
                                               };
                enumVisualizationControl.SetBinding(EnumVisualizationControl.ValueProperty,
                                                    this.DataMemberBinding);
                enumVisualizationControl.Clicked +=
                    OnEnumVisualizationControlClicked;
            }
            else
            {
                // A null VisibilityMarkerValue keeps whatever value the reused control already
                // shows.
                var visibilityMarkerValue = nodeViewModel?.VisibilityMarkerValue;
                if (visibilityMarkerValue != null)
                    enumVisualizationControl.Value = visibilityMarkerValue;

                enumVisualizationControl.InvalidateMeasure();
            }

            // Queries the state in the background when a manager exists and the row either has no
            // value yet or is not registered with it. A row without a manager is left as it is.
            if ((nodeViewModel != null) &&
                (this.VisibilityManager != null) &&
                ((nodeViewModel.VisibilityMarkerValue == null) ||
                  (this.VisibilityManager.IsRegistered(nodeViewModel) == false)))
            {
                // Copies the manager into a local because the dependency property may only be read
                // on the UI thread, and the lambda runs on a thread-pool thread.
                var visibilityManager = this.VisibilityManager;

                var task =
                    Task
                        .Run
                        (() =>
                         visibilityManager.GetEntityVisibilityState
                             (nodeViewModel));

                // A faulted query is observed and skipped, so o.Result is only read on success. The
                // result is always written back through the UI thread because the control belongs
                // to that thread.
                task.ContinueWith
                    ((o) =>
                     {
                         if (o.IsFaulted)
                         {
                             o.Exception.Handle(ex => true);
                             return;
                         }

                         Caliburn.Micro.Execute.DeferOnUIThread
                             (() =>
                              enumVisualizationControl.Value = o.Result);
                     });
            }

            // The click handler reads the row back from Tag, so Tag has to be set on both the new
            // and the reused paths.
            enumVisualizationControl.Tag = nodeViewModel;

            return enumVisualizationControl;
        }

        /// <summary>
        /// Gets called when the Show/Hide/Toggle Visibility control
        /// is clicked.
        /// </summary>
        private void OnEnumVisualizationControlClicked(object sender, System.EventArgs e)
        {
            lock (this.updateTaskLock)
            {
                // Cancels and waits for any running update before a new one starts, so two
                // background queries never publish conflicting show/hide lists. The wait happens
                // while the lock is held, so a second click blocks until the earlier task has
                // stopped.
                this.CancelUpdateTask();

                // The token has to come from the source that CancelUpdateTask has just replaced. A
                // token read before that call would belong to a disposed source.
                var cancellationToken = this.updateCancellationTokenSource.Token;

                var nodeViewModel
                    = (sender as EnumVisualizationControl)?.Tag as NodeViewModel;

                if (nodeViewModel == null ||
                    this.VisibilityManager == null)
                {
                    return;
                }

                var visibilityManager = this.VisibilityManager;

                // Parent and SelectedItems belong to the UI thread, so they are read here before
                // the background task starts.
                var dataControl =
                    this.Parent as Telerik.Windows.Controls.DataControl;

                var selectedItems =
                    dataControl?.SelectedItems.OfType<NodeViewModel>().ToList();

                this.updateTask =
                    Task.Run
                        (() =>
                        {
                            if (cancellationToken.IsCancellationRequested)
                                return;

                            HashSet<IObjectReference>
                                showList = new HashSet<IObjectReference>();
                            HashSet<IObjectReference>
                                hideList = new HashSet<IObjectReference>();

                            // The clicked row decides the direction for every selected row. A
                            // Hidden row means the whole set is shown. Any other state, including
                            // Unknown or null, means the whole set is hidden.
                            var shouldShow = 
                                object.Equals(
                                    nodeViewModel.VisibilityMarkerValue,
                                        EntityVisibilityState.Hidden);

                            // This is an identity set, so the clicked row counts only once when it
                            // is also among the selected items. Seeding it with the clicked row
                            // means a click on an unselected row still affects that row.
                            var selectedNodes =
                                new IdentitySet<NodeViewModel>
                                {
                                    nodeViewModel
                                };

                            if (selectedItems != null)
                            {
                                // add all selected items to the set of nodes whose visibility changes
                                selectedNodes.AddRange(selectedItems);
                            }

                            // Publishes only when the manager returns true. A cancelled or
                            // unsuccessful query leaves the map unchanged.
                            if (visibilityManager
                                .QueryShowHideLists
                                    (cancellationToken,
                                     selectedNodes,
                                     shouldShow,
                                     showList,
                                     hideList))
                            {
                                // Publish an event to notify the UI to update the visualizations on the map, 
                                // without us having done a blocking database query.
                                this.eventAggregator
                                    .Publish
                                        (new VisibleEntitiesChangedEventArgs(showList,
                                                                             hideList));
                            }
                        }, cancellationToken);
            }
        }

        /// <summary>
        /// Cancels the update task.
        /// </summary>
        private void CancelUpdateTask()
        {
            // Only a task that is still running is cancelled and awaited. A completed or missing
            // task skips straight to replacing the token source.
            if ((this.updateTask != null) &&
                (this.updateTask.IsCompleted == false))
            {
                if (this.updateCancellationTokenSource != null)
                {
                    this.updateCancellationTokenSource.Cancel();

                    try
                    {
                        this.updateTask.Wait();
                    }
                    catch (AggregateException aggregateException)
                    {
                        // Swallows cancellation only. Any other exception from the task is
                        // rethrown by Handle.
                        aggregateException.Handle(ce =>
                        {
                            if (ce is OperationCanceledException)
                            {
                                return true;
                            }
                            return false;
                        });
                    }
                }
            }

            // The source is replaced on every call, so every click gets a fresh token that has not
            // been cancelled.
            this.updateCancellationTokenSource?.Dispose();
            this.updateCancellationTokenSource = new CancellationTokenSource();
        }
    }
}
