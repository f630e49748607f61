/*
 * Ends a drag-to-select gesture on the timeline canvas by turning the dragged span into exclusion
 * windows that are added to or removed from the satellite and track items it covers, then saves
 * and redraws. Other helpers refresh background, slider and items together, and keep highlight
 * borders in step with the grid's selected interval or track rows. Selection markers are Borders
 * recognised by their data context type and by the SelectedBackground brush, so creation and
 * recognition must use the same brush.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Math;
using Border = System.Windows.Controls.Border;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public sealed partial class TimelineControl
        : Control
    {
        private void StopWindowingMode(bool applyWindow)
        {
            if (!isInWindowMode)
            {
                return;
            }
            // The negated comparison also rejects NaN width; in that case the control stays in
            // window mode.
            if (!(ActualWidth > 0d))
            {
                return;
            }
            isInWindowMode = false;
            startTimeIndicatorLine.Visibility = Visibility.Collapsed;
            startTimeIndicatorBox.Visibility = Visibility.Collapsed;
            this.windowingRectangle.Visibility = Visibility.Collapsed;
            if (applyWindow)
            {
                // Pixel positions map linearly to time: with 10000 ms visible on a 500 px canvas,
                // an X1 of 100 gives VisiblePeriodStart plus 2000 ms.
                double visibleMilliseconds = (this.VisiblePeriodEnd - this.VisiblePeriodStart).TotalMilliseconds;
                var startTime = this.VisiblePeriodStart.AddMilliseconds(visibleMilliseconds * startTimeIndicatorLine.X1 / canvas.ActualWidth);
                var endTime = this.VisiblePeriodStart.AddMilliseconds(visibleMilliseconds * timeIndicatorLine.X1 / canvas.ActualWidth);
                // A zero-length drag returns before saving and redrawing.
                if (startTime == endTime)
                {
                    return;
                }
                // Dragging right to left means remove; the swap makes startTime earlier than
                // endTime for both branches.
                bool removeWindow = startTime > endTime;
                if (removeWindow)
                {
                    var t = startTime;
                    startTime = endTime;
                    endTime = t;
                }
                var elements = canvas.Children.OfType<ContentControl>().Where(x => x.Content is ISatelliteInfoViewModel || x.Content is IIntervalOrTrackViewModel).ToList();
                // Hit testing uses the rectangle's set Width but its rendered ActualHeight.
                Rect selectedArea = new Rect(new Point(Canvas.GetLeft(windowingRectangle), Canvas.GetTop(windowingRectangle)), new Size(windowingRectangle.Width, windowingRectangle.ActualHeight));
                var exceptionItems = new HashSet<ITimelineWindowItem>();
                DateTime minStartTime = DateTime.MaxValue;
                DateTime maxEndTime = DateTime.MinValue;
                foreach (var element in elements)
                {
                    Rect elemRect = new Rect(new Point(Canvas.GetLeft(element), Canvas.GetTop(element)), new Size(element.ActualWidth, element.ActualHeight));
                    var timeItem = GetTimelineItem(element.DataContext);
                    if (!elemRect.IntersectsWith(selectedArea))
                    {
                        continue;
                    }
                    // Satellites are windowed themselves, while an interval contributes its parent
                    // track; the HashSet keeps a track hit by several intervals from being
                    // processed twice.
                    if (timeItem is ISatelliteInfoViewModel satelliteItem)
                    {
                        exceptionItems.Add((ITimelineWindowItem)satelliteItem);
                    }
                    else
                    {
                        exceptionItems.Add((ITimelineWindowItem)timeItem.Track);
                    }
                    if (timeItem.StartTime < minStartTime)
                    {
                        minStartTime = timeItem.StartTime;
                    }
                    if (timeItem.EndTime > maxEndTime)
                    {
                        maxEndTime = timeItem.EndTime;
                    }
                }
                // The span is clamped to the combined extent of the hit items, so for example a
                // drag past the last item's end stops at that end.
                if (endTime > maxEndTime)
                {
                    endTime = maxEndTime;
                }
                if (startTime < minStartTime)
                {
                    startTime = minStartTime;
                }
                foreach (var item in exceptionItems)
                {
                    if (removeWindow)
                    {
                        List<TimeWindow> timeWindowToDelete;
                        var windows = item.ExclusionWindows;
                        // Windows overlapping the span are picked, or the item's whole extent when
                        // it has none.
                        if (windows != null && windows.Any())
                        {
                            timeWindowToDelete = windows.Where(w => w.EndTime >= startTime && w.StartTime <= endTime).ToList();
                        }
                        else
                        {
                            timeWindowToDelete = new List<TimeWindow> { new TimeWindow(item.StartTime, item.EndTime) };
                        }
                        if (timeWindowToDelete.Any())
                        {
                            timeWindowToDelete.ForEach(w => RemoveExclusion(item, startTime, endTime));
                        }
                        RemoveExclusion(item, startTime, endTime);
                    }
                    else
                    {
                        AddExclusion(item, startTime, endTime);
                    }
                }
            }
            // Saving and redrawing also run when the window is discarded without applying.
            var settingsStorage = SettingsStorage;
            if (settingsStorage != null)
            {
                settingsStorage.SaveExclusion();
            }
            RedrawItems();
        }

        /// <summary>
        /// The background is redrawn and the slider set before items are redrawn.
        /// </summary>
        private void UpdateRangeAndItems()
        {
            RedrawBackground();
            SetSlider();
            RedrawItems();
        }

        private void UpdateSelection()
        {
            // ToDictionary throws if two drawn controls share the same data context.
            var itemstoUpdate = canvas.Children.OfType<ContentControl>().Where(c => c.Content is ISatelliteInfoViewModel || c.Content is IIntervalOrTrackViewModel).ToDictionary(c => (ITimelineItem)((FrameworkElement)c).DataContext, c => c);
            var borders = canvas.Children.OfType<Border>().Where(IsSelectionMarker).ToDictionary(b => (ITimelineItem)((FrameworkElement)b).DataContext, b => b);
            // Only selected interval or track rows that have a drawn control get a marker.
            foreach (var i in Grid.SelectedItems)
            {
                if (i is IIntervalOrTrackViewModel vm)
                {
                    if (!itemstoUpdate.TryGetValue((ITimelineItem)vm, out var control))
                    {
                        continue;
                    }

                    Border selectionMarker;
                    if (!borders.TryGetValue((ITimelineItem)vm, out selectionMarker))
                    {
                        selectionMarker = new Border();
                        selectionMarker.Background = SelectedBackground;
                        selectionMarker.DataContext = vm;
                        // Negative z-order keeps the marker behind the item controls.
                        Panel.SetZIndex(selectionMarker, -3);
                        canvas.Children.Add(selectionMarker);
                    }
                    // Taking the entry out marks this border as still needed; whatever remains
                    // afterwards is stale.
                    borders.Remove((ITimelineItem)vm);
                    // The marker spans the full canvas width and extends 3 px above and below the
                    // item.
                    selectionMarker.Width = canvas.ActualWidth;
                    selectionMarker.Height = GetItemHeight(control) + 6;
                    Canvas.SetTop(selectionMarker, Canvas.GetTop(control) - 3);
                }
            }

            // The values are copied to a list before borders are removed from the canvas.
            var borderscopy = borders.Values.ToList();
            foreach (var border in borderscopy)
            {
                canvas.Children.Remove(border);
            }
        }

        /// <summary>
        /// A window ending exactly at VisiblePeriodStart counts as visible; one starting exactly at
        /// VisiblePeriodEnd does not.
        /// </summary>
        private bool IsWindowInVisiblePeriod(TimeWindow w) => w.EndTime >= this.VisiblePeriodStart && w.StartTime < this.VisiblePeriodEnd;

        private double GetRowYPos(Telerik.Windows.Controls.TreeListView.TreeListViewRow r)
        {
            // The Y offset is relative to the grid's origin, not the canvas.
            var pnt = r.TranslatePoint(new Point(0, 0), this.Grid);
            return pnt.Y;
        }

        private void OnRedrawRequested()
        {
            this.RedrawItems();
        }

        /// <summary>
        /// The brush is compared with Equals, so a marker counts only while its Background equals
        /// SelectedBackground.
        /// </summary>
        private bool IsSelectionMarker(Border f) => f.DataContext is IIntervalOrTrackViewModel && f.Background.Equals(SelectedBackground);
    }
}
