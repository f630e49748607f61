using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Effects;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Math.Units;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public sealed partial class TimelineControl : Control
    {
        #region Private Methods

        private void AddExclusion(ITimelineWindowItem item, DateTime startTime, DateTime endTime)
        {
            // Reversed bounds are rejected before clipping, so a start after the end never
            // produces a negative duration.
            if (startTime > endTime)
                throw new ArgumentException();

            // Clips the exclusion to the item's own span. For an item spanning 10:00 to 12:00, a
            // request of 09:30 to 10:30 becomes 10:00 with a duration of 30 minutes.
            if (startTime < item.StartTime)
                startTime = item.StartTime;

            if (endTime > item.EndTime)
                endTime = item.EndTime;
            
            // A request lying wholly outside the item clips to reversed bounds and is ignored.
            if (endTime < startTime)
                return;

            item.AddExclusionWindow(startTime, endTime - startTime);
        }

        private void AddScrollEventHandler(RadTreeListView grid)
        {
            // The scroll viewer may not exist until the grid template is applied; without it no
            // scroll events are followed.
            gridScrollViewer = grid.FindChildByType<GridViewScrollViewer>();

            if (gridScrollViewer != null)
            {
                gridScrollViewer.ScrollChanged += OnScrollChanged;
            }
        }

        private void AddTimeIndicator()
        {
            // Counts the steps reached, so the logged value shows which element failed to be
            // created or added.
            int pointer = 0;
            try
            {
                pointer++;
                // The hover line is shown only when AreExclusionShown is exactly true; a null
                // value hides it.
                canvas.Children.Add(timeIndicatorLine = new Line
                {
                    StrokeThickness = 1,
                    Stroke = HeaderBorderBrush,
                    StrokeDashArray = new DoubleCollection(new double[] { 2, 2 }),
                    X1 = 0,
                    X2 = 0,
                    Y1 = 0,
                    Y2 = canvas.Height,
                    Visibility = AreExclusionShown == true ? Visibility.Visible : Visibility.Collapsed,
                    IsHitTestVisible = false
                });

                pointer++;
                canvas.Children.Add(startTimeIndicatorLine = new Line
                {
                    StrokeThickness = 1,
                    Stroke = HeaderBorderBrush,
                    StrokeDashArray = new DoubleCollection(new double[] { 2, 2 }),
                    X1 = 0,
                    X2 = 0,
                    Y1 = 0,
                    Y2 = canvas.Height,
                    Visibility = Visibility.Collapsed,
                    IsHitTestVisible = false
                });

                pointer++;
                timeIndicatorTextBlock = new TextBlock
                {
                    Foreground = Grid.Background,
                    Text = string.Format(verticalTimeIndicatorFormat, VisiblePeriodStart, VisiblePeriodEnd),
                    TextAlignment = TextAlignment.Center
                };

                pointer++;
                // Hidden rather than collapsed keeps the box in layout, unlike the start-time box,
                // which is collapsed.
                headerCanvas.Children.Add(timeIndicatorBox = new Border()
                {
                    Background = TimeIndicatorBackground,
                    Child = timeIndicatorTextBlock,
                    BorderThickness = new Thickness(1, 0, 1, 0),
                    BorderBrush = HeaderBorderBrush,
                    Visibility = AreExclusionShown == true ? Visibility.Visible : Visibility.Hidden,
                    Padding = new Thickness(2, 0, 2, 0),
                    Height = headerCanvas.Height,
                    SnapsToDevicePixels = true
                });
                // Boxes start at the left edge; their position is expected to be set later as the
                // pointer moves.
                Canvas.SetLeft(timeIndicatorBox, 0);
                Canvas.SetTop(timeIndicatorBox, 0);

                pointer++;
                startTimeIndicatorTextBlock = new TextBlock
                {
                    Foreground = Grid.Background,
                    Text = string.Format(verticalTimeIndicatorFormat, VisiblePeriodStart, VisiblePeriodEnd),
                    TextAlignment = TextAlignment.Center
                };

                pointer++;
                headerCanvas.Children.Add(startTimeIndicatorBox = new Border()
                {
                    Background = TimeIndicatorBackground,
                    Child = startTimeIndicatorTextBlock,
                    BorderThickness = new Thickness(1, 0, 1, 0),
                    BorderBrush = HeaderBorderBrush,
                    Visibility = Visibility.Collapsed,
                    Padding = new Thickness(2, 0, 2, 0),
                    Height = headerCanvas.Height,
                    SnapsToDevicePixels = true
                });
                Canvas.SetLeft(startTimeIndicatorBox, 0);
                Canvas.SetTop(startTimeIndicatorBox, 0);

                pointer++;
                canvas.Children.Add(windowingRectangle = new Rectangle()
                {
                    Stroke = HeaderBorderBrush,
                    StrokeThickness = 1,
                    StrokeDashArray = new DoubleCollection(new double[] { 2, 2 }),
                    Fill = CreateBackgroundVisualBrush(),
                    Visibility = Visibility.Collapsed,
                });

                // All indicator elements share a z-index of 3, so they draw above timeline content
                // added with a lower z-index.
                Panel.SetZIndex((windowingRectangle), 3);

                Panel.SetZIndex((timeIndicatorBox), 3);
                Panel.SetZIndex((timeIndicatorLine), 3);

                Panel.SetZIndex((startTimeIndicatorBox), 3);
                Panel.SetZIndex((startTimeIndicatorLine), 3);
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed, so the fields assigned after the failing step
                // remain null and callers must check them, as CanvasSizeChanged does.
                Logger.Error(exception, "Can't add time indicator. Pointer =" + pointer);
            }
        }

        private void ApplyCurrentDateTimeFormatOnBoundaryVariables()
        {
            VisiblePeriodStartWithAppliedTimeSystem = dateTimeFormat != null ? VisiblePeriodStart.ApplyTimeSystem(dateTimeFormat.TimeSystemKind) : VisiblePeriodStart;
            VisiblePeriodEndWithAppliedTimeSystem = dateTimeFormat != null ? VisiblePeriodEnd.ApplyTimeSystem(dateTimeFormat.TimeSystemKind) : VisiblePeriodEnd;
        }

        private void CalculateReferenceWindows()
        {
            // Deferred so the sorted inclusion windows are only built when first read; calling
            // this again discards the cached array, so it must run after the windows change.
            referenceWindows = new Lazy<TimeWindow[]>(() =>
            {
                return ItemsOfTypeWindow().SelectMany(item => item.InclusionWindows).SortWindows();
            });
        }

        private bool CanCollapseAllTracks(object obj)
        {
            // Only session nodes with satellite readings count; collapse is enabled while any of
            // them is expanded, and an empty grid disables it.
#if OTHER_DOMAIN_VERSION
            return Grid.Items
                .OfType<NodeViewModel>()
                .Where(item => (item.Value as Session).IsNotNull() && (item.Value as Session).SatelliteReadings.IsNotEmpty())
                .Any(item => item.IsExpanded == true);
#else
            // The built rows are nodes with children, as ExpandAllMixedTracks (TimelineControl.WindowEditingAndGridEvents) takes them.
            return Grid.Items.OfType<NodeViewModel>().Where(item => item.HasItems).Any(item => item.IsExpanded == true);
#endif
        }

        private bool CanEditExclusionWindow(object obj)
        {
            // The parameter is a lazy view model, so checking the kind builds it on first use.
            var viewModel = obj as Lazy<EditTimeWindowViewModel>;

            return viewModel != null
                   && viewModel.Value.TimeWindowType == TimeWindowKind.Exclusion;
        }

        private bool CanEditInclusionWindow(object obj)
        {
            var viewModel = obj as Lazy<EditTimeWindowViewModel>;

            return viewModel != null
                   && viewModel.Value.TimeWindowType == TimeWindowKind.Inclusion;
        }

        private bool CanExcludeSatellite(object arg)
        {
            var viewModel = arg as ISatelliteInfoViewModel;

            // Finds the first reference window (sorted) that has not ended before the satellite
            // starts; exclusion is refused only when that window matches the satellite's start and
            // end exactly.
            var score = viewModel == null
                ? null
                : referenceWindows.Value.FirstOrDefault(w => w.EndTime >= viewModel.StartTime);
            if (score == null)
            {
                return true;
            }

            if (score.StartTime != viewModel.StartTime)
            {
                return true;
            }

            return score.EndTime != viewModel.EndTime;
        }

        private bool CanExpandAllTracks(object obj)
        {
            // Mirrors CanCollapseAllTracks: enabled while any session with readings is collapsed.
#if OTHER_DOMAIN_VERSION
            return Grid.Items
                .OfType<NodeViewModel>()
                .Where(item => (item.Value as Session).IsNotNull() && (item.Value as Session).SatelliteReadings.IsNotEmpty())
                .Any(item => item.IsExpanded == false);
#else
            return Grid.Items.OfType<NodeViewModel>().Where(item => item.HasItems).Any(item => item.IsExpanded == false);
#endif
        }

        private bool CanIncludeSatellite(object arg)
        {
            var viewModel = arg as ISatelliteInfoViewModel;
            if (viewModel == null)
            {
                return false;
            }

            // Enabled only when at least one exclusion window exists for this satellite id across
            // all window items; duplicates of the id all contribute.
            bool include = true;
#if OTHER_DOMAIN_VERSION
            return ItemsOfTypeWindow().SelectMany(item => item.SatelliteItems)
                                      .Where(item => item.Id == viewModel.Id)
                                      .SelectMany(item => item.ExclusionWindows)
                                      .Any() == include;
#else
            // The built tracks list the satellites that hold exclusion windows.
            return ItemsOfTypeWindow().OfType<ITrackViewModel>().SelectMany(item => item.SatellitesWithExclusions)
                                      .Any(id => id.Equals(viewModel.Id)) == include;
#endif
        }

        private bool CanOpenOrCloseSatelliteView(object obj)
        {
            var viewModel = obj as IIntervalOrTrackViewModel;
            // Disabled when no timeline control is found for the item or it is too narrow to show
            // the satellite view.
            var timeLineControl = GetTimeLineControl(viewModel);
            if (timeLineControl == null)
            {
                return false;
            }

            var tooSmallWidth = TimeLineItemControl.MinSizeForSatelliteView;
            return timeLineControl.ActualWidth > tooSmallWidth;
        }

        private void CanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (timeIndicatorLine != null)
            {
                // Indicator lines must stretch to the new canvas height before the items are laid
                // out again.
                timeIndicatorLine.Y2 = canvas.Height;
            }

            if (startTimeIndicatorLine != null)
            {
                startTimeIndicatorLine.Y2 = canvas.Height;
            }

            UpdateRangeAndItems();
        }

        private void CollapseAllMixedTracks(object obj)
        {
            // Only mixed-track nodes are collapsed, so CanCollapseAllTracks may stay true if other
            // expanded sessions remain.
#if OTHER_DOMAIN_VERSION
            foreach (var node in Grid
                .Items
                .OfType<NodeViewModel>()
                .Where(item => (item.Value as Session).IsNotNull() && (item.Value as Session).SatelliteReadings.IsNotEmpty())
                .Where(item => item.Value is MixedTrackItemViewModel))
#else
            foreach (var node in Grid.Items.OfType<NodeViewModel>().Where(item => item.HasItems))
#endif
            {
                node.IsExpanded = false;
            }
        }

        #endregion
    }
}
