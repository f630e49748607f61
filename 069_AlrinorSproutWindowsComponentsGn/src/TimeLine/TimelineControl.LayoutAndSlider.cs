using JetBrains.Annotations;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Operations.Contracts;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public sealed partial class TimelineControl : Control
    {
        private void RemoveExclusion(ITimelineWindowItem item, DateTime startTime, DateTime endTime)
        {
            // Before the exclusion is removed, the requested range is clipped to the item's own
            // start and end, so only the overlapping part is passed on as start plus duration.
            if (startTime > endTime)
            {
                throw new ArgumentException();
            }
            if (item.StartTime > startTime)
            {
                startTime = item.StartTime;
            }
            if (item.EndTime < endTime)
            {
                endTime = item.EndTime;
            }
            item.RemoveExclusionWindow(startTime, endTime - startTime);
        }

        private void ResetView([NotNull] object obj)
        {
            // Before the view goes back to the full period, every item on the canvas is
            // deselected.
            if (canvas != null)
            {
                using (var blocks = canvas.ChildrenOfType<TimeLineItemControl>().GetEnumerator())
                {
                    while (blocks.MoveNext())
                    {
#if OTHER_DOMAIN_VERSION
                        blocks.Current.IsSelected = false;
#endif
                    }
                }
            }
            VisiblePeriodStart = PeriodStart;
            VisiblePeriodEnd = PeriodEnd;
        }

        private void SetContextMenu()
        {
            var contenxtMenu = RadContextMenu.GetContextMenu(this);
            if (contenxtMenu == null)
            {
                contenxtMenu = new RadContextMenu();
                RadContextMenu.SetContextMenu(this, contenxtMenu);
            }
            // The opening handler is attached on every call, so calling this twice on one control
            // subscribes twice.
            contenxtMenu.Opening += OnContextMenuOpening;
        }

        private void SetExpanderState()
        {
        }

        private void SetHeaderHeight()
        {
            if (Grid != null &&
              canvas != null)
            {
                // The header row style is rebuilt from the application default for
                // GridViewHeaderRow with only a minimum height, one pixel taller than the header
                // canvas, so the grid rows line up with the canvas rows.
                var style = new Style(typeof(GridViewHeaderRow));
                style.BasedOn = (Style)Application.Current.Resources[typeof(GridViewHeaderRow)];
                style.Setters.Clear();
                style.Setters.Add(new Setter(Control.MinHeightProperty, headerCanvas.Height + 1));
                Grid.HeaderRowStyle = style;
            }
        }

        private void SetHorizontalPositionForItem([NotNull] ContentControl cc, [NotNull] ITimelineItem item)
        {
            TimeSpan timeSpan = VisiblePeriodEnd - VisiblePeriodStart;
            double totalMilliseconds = timeSpan.TotalMilliseconds;
            // An empty or inverted visible period would divide by zero or give negative widths, so
            // the item collapses to zero width instead.
            if (totalMilliseconds <= 0)
            {
                cc.Width = 0;
                return;
            }
            double actualWidth = canvas.ActualWidth;
            timeSpan = item.Duration;
            // Width is the item's share of the visible period scaled to canvas width. A 15 minute
            // item in a 1 hour view on a 800 px canvas is 200 px wide; starting 30 minutes in, it
            // sits at 400 px.
            double num = actualWidth * (timeSpan.TotalMilliseconds / totalMilliseconds);
            timeSpan = item.StartTime - VisiblePeriodStart;
            double left = timeSpan.TotalMilliseconds / totalMilliseconds * canvas.ActualWidth;
            try
            {
                // Values are truncated to whole pixels. Setting Width can throw ArgumentException,
                // which is logged as a warning and leaves the item at its previous position.
                cc.Width = (int)num;
                Canvas.SetLeft(cc, (int)left);
            }
            catch (ArgumentException argumentException)
            {
                Logger.Warn(argumentException, "item is beyond end should happen sometimes.");
            }
        }

        private void SetHorizontalPositionForItem([NotNull] ContentControl cc, [NotNull] ISatelliteInfoViewModel item)
        {
            TimeSpan timeSpan = VisiblePeriodEnd - VisiblePeriodStart;
            double totalMilliseconds = timeSpan.TotalMilliseconds;
            if (totalMilliseconds <= 0)
            {
                cc.Width = 0;
                return;
            }
            TimeSpan endTime = item.EndTime - item.StartTime;
            double num = canvas.ActualWidth * (endTime.TotalMilliseconds / totalMilliseconds);
            TimeSpan startTime = item.StartTime - VisiblePeriodStart;
            double left = startTime.TotalMilliseconds / totalMilliseconds * canvas.ActualWidth;
            // Tracks narrower than 5 pixels are drawn 5 pixels wide so they stay visible and
            // clickable, and OutOfBounds marks that the drawn width no longer matches the time
            // span.
            if (num < 5)
            {
                cc.Width = 5;
                item.OutOfBounds = true;
            }
            else
            {
                cc.Width = (int)num;
                item.OutOfBounds = false;
            }
            Canvas.SetLeft(cc, (int)left);
        }

        private void SetHorizontalPositionForReferenceMarker([NotNull] Rectangle rectangle, TimeWindow window)
        {
            TimeSpan timeSpan = VisiblePeriodEnd - VisiblePeriodStart;
            double totalMilliseconds = timeSpan.TotalMilliseconds;
            // Periods under one millisecond are treated as empty. Unlike item placement, reference
            // and time markers keep fractional pixel positions.
            if (totalMilliseconds < 1)
            {
                rectangle.Width = 0;
                return;
            }
            double actualWidth = canvas.ActualWidth;
            TimeSpan startTime = window.EndTime - window.StartTime;
            double num = actualWidth * (startTime.TotalMilliseconds / totalMilliseconds);
            TimeSpan startTime1 = window.StartTime - VisiblePeriodStart;
            double num1 = startTime1.TotalMilliseconds / totalMilliseconds * canvas.ActualWidth;
            rectangle.Width = num;
            Canvas.SetLeft(rectangle, num1);
        }

        private void SetHorizontalPositionForTimeMarker([NotNull] Rectangle rectangle, TimeMarker marker)
        {
            // Time markers are measured against the visible period with the time system applied,
            // because marker times are compared in that system rather than the raw period.
            TimeSpan startTimeWithAppliedTimeSystem = VisiblePeriodEndWithAppliedTimeSystem - VisiblePeriodStartWithAppliedTimeSystem;
            double totalMilliseconds = startTimeWithAppliedTimeSystem.TotalMilliseconds;
            if (totalMilliseconds < 1)
            {
                rectangle.Width = 0;
                return;
            }
            double actualWidth = canvas.ActualWidth;
            TimeSpan endTime = marker.Duration;
            double num = actualWidth * (endTime.TotalMilliseconds / totalMilliseconds);
            TimeSpan date = marker.StartTime - VisiblePeriodStartWithAppliedTimeSystem;
            double num1 = date.TotalMilliseconds / totalMilliseconds * canvas.ActualWidth;
            rectangle.Width = num;
            Canvas.SetLeft(rectangle, num1);
        }

        private void SetSlider()
        {
            if (slider == null ||
                updateVisibleRangeByUser)
            {
                return;
            }
            // Handlers are detached while the slider values are assigned so these writes do not
            // feed back into VisiblePeriodStart/End; they are reattached once all values are set.
            slider.SelectionStartChanged -= SliderSelectionStartChanged;
            slider.SelectionEndChanged -= SliderSelectionEndChanged;
            slider.DragCompleted -= SliderSelectionChanged;
            // Slider units are milliseconds from PeriodStart. A 2 hour period gives Maximum
            // 7,200,000, SmallChange 72,000 (1%) and LargeChange 144,000 (2%).
            slider.Maximum = (PeriodEnd - PeriodStart).TotalMilliseconds;
            slider.SelectionStart = (VisiblePeriodStart - PeriodStart).TotalMilliseconds;
            slider.SelectionEnd = (VisiblePeriodEnd - PeriodStart).TotalMilliseconds;
            slider.SmallChange = slider.Maximum / 100;
            slider.LargeChange = slider.Maximum / 50;
            slider.SelectionStartChanged += SliderSelectionStartChanged;
            slider.SelectionEndChanged += SliderSelectionEndChanged;
            slider.DragCompleted += SliderSelectionChanged;
        }

        private void SetVerticalPositionForItem([NotNull] ContentControl cc, GridViewRow row)
        {
            if (row == null)
            {
                // Items without a realized grid row are parked above the canvas top so they are
                // not drawn over another row.
                Canvas.SetTop(cc, -100);
                return;
            }
            Point num = row.TranslatePoint(new Point(0, 0), Grid);
            // Items line up with their grid row by translating the row origin into grid
            // coordinates and removing VerticalPositionOffset.
            Canvas.SetTop(cc, num.Y - VerticalPositionOffset);
        }

        private void SetVerticalPositionForItem([NotNull] ContentControl cc, GridViewRow row, IIntervalOrTrackViewModel item, int index)
        {
            if (row == null)
            {
                Canvas.SetTop(cc, -100);
                return;
            }
            Point num = row.TranslatePoint(new Point(0, 0), Grid);
            // The row height is split into ExtraItemCount + 1 bands and the extra item at index
            // goes below the row top by index + 1 bands. With 2 extras in a 30 px row, index 0
            // sits 10 px down and index 1 20 px down. ExtraItemCount must have a value here.
            double num1 = row.ActualHeight / (item.ExtraItemCount.Value + 1);
            Canvas.SetTop(cc, num.Y - VerticalPositionOffset + num1 * (index + 1));
        }

        private void SliderSelectionChanged(object sender, RadRoutedEventArgs e)
        {
            // The flag makes SetSlider return early while this handler changes the visible period,
            // so the slider is not rewritten mid-drag. Clearing it afterwards lets programmatic
            // changes sync the slider again.
            updateVisibleRangeByUser = true;
            // End is applied before start here, unlike the single-edge handlers.
            VisiblePeriodEnd = PeriodStart.AddMilliseconds(slider.SelectionEnd);
            VisiblePeriodStart = PeriodStart.AddMilliseconds(slider.SelectionStart);
            updateVisibleRangeByUser = false;
        }

        private void SliderSelectionEndChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            updateVisibleRangeByUser = true;
            VisiblePeriodEnd = PeriodStart.AddMilliseconds(slider.SelectionEnd);
            updateVisibleRangeByUser = false;
        }

        private void SliderSelectionStartChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            updateVisibleRangeByUser = true;
            VisiblePeriodStart = PeriodStart.AddMilliseconds(slider.SelectionStart);
            updateVisibleRangeByUser = false;
        }

        private void StartWindowingMode()
        {
            // Windowing mode needs a GNSS license; without one this does nothing.
            if (!HasGnssLicense)
            {
                return;
            }
            isInWindowMode = true;
            windowingModeStartPosition = Mouse.GetPosition(canvas);
            // The selection start is pinned where the moving time indicator currently stands, with
            // its label copied, and the selection rectangle starts at zero width from the canvas
            // top.
            startTimeIndicatorLine.X2 = startTimeIndicatorLine.X1 = timeIndicatorLine.X2;
            startTimeIndicatorLine.Visibility = Visibility.Visible;
            Canvas.SetLeft(startTimeIndicatorBox, Canvas.GetLeft(timeIndicatorBox));
            startTimeIndicatorTextBlock.Text = timeIndicatorTextBlock.Text;
            startTimeIndicatorBox.Visibility = Visibility.Visible;
            windowingRectangle.Visibility = Visibility.Visible;
            Canvas.SetTop(windowingRectangle, 0);
            windowingRectangle.Width = 0;
        }
    }
}
