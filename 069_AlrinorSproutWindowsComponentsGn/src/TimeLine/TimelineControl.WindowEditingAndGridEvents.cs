/*
 * Carries out the timeline's editing commands (editing a time window in a modal dialog, excluding
 * or including a satellite, expanding tracks) and builds the right-click context menu from
 * whatever item lies under the mouse. It also hooks the bound RadTreeListView's sort, row-expand,
 * selection and scroll events so the canvas redraws. Exclusion changes are written through the
 * shared SettingsStorage when it exists. Loading registers this control as TimelineGovernor's
 * active timeline, and unloading clears it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	public sealed partial class TimelineControl : Control
	{
	    #region Methods

	    private void EditTimeWindow(object obj)
	    {
	        // obj must be the Lazy produced by GetCurrentTimeWindow, or the cast throws; reading
	        // Value creates the view model on first access.
	        var viewModel = ((Lazy<EditTimeWindowViewModel>)obj).Value;
	        var dialogCompleted = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager>().Value.ShowRadWindow(
	                                                                  viewModel,
	                                                                  Alrinor.Sprout.ComponentModel.DialogStyle.Modal,
	                                                                  null,
	                                                                  true);

            // ShowRadWindow yields a nullable bool, so only an explicit true saves; a false or
            // null result leaves storage untouched.
            if (dialogCompleted == true)
            {
                this.SettingsStorage?.SaveExclusion();
            }
        }

        private void ExcludeSatellite(object obj)
	    {
	        var item = (ISatelliteInfoViewModel)obj;

            // The exclusion is applied to the track first, so with no SettingsStorage the change
            // stays in memory only.
            item.Track.AddSatelliteExclusionWindow(item.Id, item.StartTime, item.Duration);

            var settings = this.SettingsStorage;

            if (settings == null)
            {
                return;
            }

	        settings.SaveExclusion();
	    }

	    private void ExpandAllMixedTracks(object obj)
	    {
            // Only items directly in ItemsSource are visited: nodes with children that are still
            // collapsed.
            var NodeViewModels = Grid.ItemsSource.OfType<NodeViewModel>().Where(item => item.HasItems).Where(item => !item.IsExpanded);

            foreach (var nodeViewModel in NodeViewModels)
            {
                nodeViewModel.IsExpanded = true;
            }
	    }

	    private Lazy<EditTimeWindowViewModel> GetCurrentTimeWindow(ITimelineItem item)
	    {
	        var settings = item?.Context.GNSSIntervalDataProvider()?.Settings;

	        // Returns null when there are no GNSS settings or the control has no width yet, and
	        // the menu then receives a null time window.
	        if (settings == null || this.ActualWidth <= 0)
	            return null;

	        // A window item is used as is, an interval is replaced by its track, and any other
	        // item gives a null interval.
	        var interval = item as ITimelineWindowItem ?? (item as IIntervalViewModel)?.Track;

            var positionInControl = Mouse.GetPosition(canvas);

            var totalSeconds = (this.VisiblePeriodEnd - this.VisiblePeriodStart).TotalMilliseconds;
            // The value holds milliseconds despite its name. Example: a period of 10:00–10:10 is
            // 600000 ms; with a 600-wide canvas and mouse X of 150, 600000 × 150 / 600 = 150000
            // ms, giving 10:02:30.
            var position = this.VisiblePeriodStart.AddMilliseconds(totalSeconds * positionInControl.X / canvas.ActualWidth);

	        return GetEditTimeWindow(interval, position, settings);
	    }

	    private TimeLineItemControl GetTimeLineControl(IIntervalOrTrackViewModel vm)
	    {
	        if (vm == null)
	            return null;

	        // Canvas item controls are matched by reference against the track, so an interval view
	        // model is first mapped to its track.
	        return canvas.ChildrenOfType<TimeLineItemControl>().FirstOrDefault(tlc => Object.ReferenceEquals((vm is IIntervalViewModel ? ((IIntervalViewModel)vm).Track : (object)vm), tlc.DataContext));
        }

	    private void IncludeSatellite(object obj)
	    {
	        var item = (ISatelliteInfoViewModel)obj;
	        // This mirrors ExcludeSatellite, removing the same Id, start and duration window
	        // before saving.
	        item.Track.RemoveSatelliteExclusionWindow(item.Id, item.StartTime, item.Duration);

            var settings = this.SettingsStorage;
            if (settings == null)
            {
                return;
            }

            settings.SaveExclusion();
	    }

	    private void OnContextMenuOpening(object sender, RadRoutedEventArgs e)
	    {
	        var contextMenu = sender as RadContextMenu;
	        // A sender that is not a RadContextMenu marks the event handled and builds nothing.
	        if (contextMenu == null)
	        {
	            e.Handled = true;
	            return;
	        }

            // we should get selection from mouse click
            var contentControls = canvas.ChildrenOfType<ContentControl>().Where(c => c.IsMouseOver);
            // Takes the first timeline item among the hovered canvas controls; it is null when the
            // mouse is over empty background.
            ITimelineItem item = contentControls.Select(c => c.DataContext).OfType<ITimelineItem>().FirstOrDefault();

            var projectContext = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext();

            var entityContextMenuFactory = EntityContextMenuFactory.Create(projectContext);

            var timelineItem = item as IIntervalOrTrackViewModel;

            var tracks = new List<ITrackViewModel>();
            var intervals = new List<IIntervalViewModel>();

            var timeWindow = GetCurrentTimeWindow(item);

            // Right-clicking an unselected item replaces the grid selection with that item's row,
            // when the row is realized, and builds the menu for that item alone.
            if (timelineItem != null && !timelineItem.IsSelected)
            {
                // If the item is not selected we should select it and unselect others
                var mouseOverRow = Grid.ChildrenOfType<GridViewRow>().FirstOrDefault(r => r.DataContext == timelineItem);
                Grid.SelectedItems.Clear();
                if (mouseOverRow != null)
                    Grid.SelectedItems.Add(mouseOverRow.DataContext);

                var track = timelineItem as ITrackViewModel;
                var interval = timelineItem as IIntervalViewModel;

                // Tracks are checked before intervals. An item missing from the query cache leaves
                // both lists empty, but the menu is still created.
                if (track != null && projectContext.QueryCache.GNSSTracks.Find(track.Id) != null)
                {
                    tracks.Add(track);
                }
                else if (interval != null && projectContext.QueryCache.GNSSIntervals.Find(interval.Id) != null)
                {
                    intervals.Add(interval);
                }

                CreateContextMenuForTrackAndIntervals(entityContextMenuFactory, projectContext, tracks, intervals, timeWindow);
            }
            else if (timelineItem != null)
            {
                // The clicked item is already selected, so the menu covers every selected track
                // and interval from ItemsSource that the query cache still knows.
                tracks.AddRange(
                    Grid.ItemsSource.OfType<object>().Select(GetTimelineItem).OfType<ITrackViewModel>()
                        .Where(tvm => projectContext.QueryCache.GNSSTracks.Find(tvm.Id) != null)
                        .Where(tvm => tvm.IsSelected));

                intervals.AddRange(
                    Grid.ItemsSource.OfType<object>().Select(GetTimelineItem).OfType<IIntervalViewModel>()
                        .Where(ivm => projectContext.QueryCache.GNSSIntervals.Find(ivm.Id) != null)
                        .Where(ivm => ivm.IsSelected));

                CreateContextMenuForTrackAndIntervals(entityContextMenuFactory, projectContext, tracks, intervals, timeWindow);
            }
            else if (item != null)
            {
                // Any other hovered timeline item is treated as a satellite; a different type
                // throws here.
                CreateContextMenuForSatellite(entityContextMenuFactory, projectContext, (ISatelliteInfoViewModel)item, timeWindow);
            }
            else
            {
                // Nothing is under the mouse, so only background entries are offered.
                CreateContextMenuForBackground(entityContextMenuFactory, projectContext);
            }

            // The factory collected entries in the branch above, and they are added to the menu
            // here.
            entityContextMenuFactory.Build(contextMenu);
	    }

	    private void OnDateTimeFormatChanged(DependencyPropertyChangedEventArgs e)
	    {
	        var oldKind = this.dateTimeFormat?.TimeSystemKind;
	        var newKind = (e.NewValue as DateTimeFormat)?.TimeSystemKind;

            // Only a change of time system kind counts; a new format with the same kind is ignored
            // and is not stored.
            if (oldKind == newKind)
                return;

	        this.dateTimeFormat = e.NewValue as DateTimeFormat;

            // Also update start and end of period
            ApplyCurrentDateTimeFormatOnBoundaryVariables();

	        ForceUpdate();
	    }

	    private void OnGridChanged(DependencyPropertyChangedEventArgs e)
	    {
	        if (e.NewValue != null)
	        {
	            var treeListView = (RadTreeListView)e.NewValue;

	            // The handlers attach to the newly bound grid; the old grid is detached below.
	            treeListView.Sorted += OnGridSorted;
	            treeListView.RowIsExpandedChanged += OnGridRowExpanded;

	            treeListView.SelectionChanged += OnGridSelectionChanged;

	            // The scroll handler needs the grid's loaded visual tree, so it is deferred to
	            // Loaded when the grid is not ready.
	            if (treeListView.IsLoaded)
	            {
	                this.AddScrollEventHandler(treeListView);
	            }
	            else
	            {
	                treeListView.Loaded += OnGridLoaded;
	            }
	        }

	        if (e.OldValue != null)
	        {
	            var treeListView = (RadTreeListView)e.OldValue;

	            treeListView.Sorted -= OnGridSorted;
	            treeListView.RowIsExpandedChanged -= OnGridRowExpanded;
	        }

	        // Header height and reference windows are recomputed for the new grid, even when it is
	        // null.
	        SetHeaderHeight();

	        this.CalculateReferenceWindows();
	    }

	    private void OnGridLoaded(object sender, RoutedEventArgs e)
	    {
	        var gridView = (RadTreeListView)sender;

	        this.AddScrollEventHandler(gridView);
	    }

	    private void OnGridRowExpanded(object sender, RowEventArgs e)
	    {
	        // Queued on the dispatcher instead of running inside the expand event, so the height
	        // is measured after the row change is processed.
	        Dispatcher.InvokeAsync(() =>
	        {
	            SetHeaderHeight();
	        });
	    }

	    private void OnGridSelectionChanged(object sender, SelectionChangeEventArgs e)
	    {
	        this.UpdateSelection();
	    }

	    private void OnGridSorted(object sender, GridViewSortedEventArgs e)
	    {
	        // A busy ticket covers the redraw and is released after ForceUpdate, which waits for
	        // ApplicationIdle so the sorted rows are processed first.
	        var ticket = BusyManagerInstance.GetTicket(typeof(TimelineControl), "Sprout: Loading Satellites");
            Grid.Dispatcher.BeginInvoke(new Action(() =>
            {
                ForceUpdate();
                ticket.Dispose();
            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

	    private void OnLoaded(object sender, RoutedEventArgs e)
	    {
            var window = Window.GetWindow(this);
            if (window != null)
            {
                // Handling PreviewKeyDown at window level sees key presses before the focused
                // child handles them.
                window.PreviewKeyDown += OnWindowKeyDown;
            }

            SetContextMenu();

            // The most recently loaded timeline becomes the governor's active one.
            TimelineGovernor.Instance.ActiveTimeLine = this;

            // Subscribed on each load and removed inside OnUnloaded, so it runs once per load.
            this.Unloaded += OnUnloaded;
	    }

	    private void OnPeriodEndChanged(DependencyPropertyChangedEventArgs e)
	    {
            // Start and end changes both reapply the current format to the boundary values.
            this.ApplyCurrentDateTimeFormatOnBoundaryVariables();
        }

	    private void OnPeriodStartChanged(DependencyPropertyChangedEventArgs e)
	    {
            this.ApplyCurrentDateTimeFormatOnBoundaryVariables();
        }

	    private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
	    {
	        // The redraw is queued so it runs after the scroll event completes.
	        this.Dispatcher.InvokeAsync(RedrawItems);
	    }

	    private void OnUnloaded(object sender, RoutedEventArgs e)
	    {
	        // Sets the governor's active timeline to null, whichever timeline it currently holds.
	        TimelineGovernor.Instance.ActiveTimeLine = null;

	        this.Unloaded -= OnUnloaded;
	    }

        #endregion
    }
}
