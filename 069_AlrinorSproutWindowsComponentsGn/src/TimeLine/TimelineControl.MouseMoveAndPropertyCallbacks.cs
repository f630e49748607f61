/*
 * Handles mouse input and property-change forwarding for the timeline. Dragging with the left
 * button pans the visible period inside PeriodStart and PeriodEnd and scrolls the grid vertically.
 * Every mouse move also places the time indicator line and its text boxes, and in window mode it
 * resizes the selection rectangle. The wheel zooms around the cursor, and mouse up ends panning
 * and window mode. Static helpers keep the indicator boxes inside their canvas, build an edit
 * model for the time window under a chosen time, measure item heights, unwrap timeline items from
 * data contexts and pass property callbacks to instance methods.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public sealed partial class TimelineControl : Control
    {
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Panning happens only while a drag start point is stored, the left button is held and
            // window mode is off.
            if (moveByMouseStartPosition.HasValue &&
                Mouse.LeftButton == MouseButtonState.Pressed &&
                !isInWindowMode)
            {
                var mouseRelativeToList = Mouse.GetPosition(this);
                var visiblePeriodInMs = (VisiblePeriodEnd - VisiblePeriodStart).TotalMilliseconds;
                // The horizontal pixel distance becomes time in proportion to the control width.
                // For example, with a width of 1000, a visible span of 60000 ms and a move of 100
                // px to the right, the offset is 6000 ms.
                var offset = TimeSpan.FromMilliseconds(
                    (mouseRelativeToList.X - moveByMouseStartPosition.Value.X) / ActualWidth * visiblePeriodInMs);
                // The offset is applied to the start date saved when the drag began, not to the
                // current start, so each move sets an absolute position from the drag origin.
                var newStartVisiblePeriod = moveByMouseStartStartVisibleDate.Subtract(offset);

                if (newStartVisiblePeriod < PeriodStart)
                {
                    newStartVisiblePeriod = PeriodStart;
                }

                // The end check runs after the start check, so if the visible span is longer than
                // the whole period, this one wins and the start can fall before PeriodStart.
                if (newStartVisiblePeriod.AddMilliseconds(visiblePeriodInMs) > PeriodEnd)
                {
                    newStartVisiblePeriod = PeriodEnd.AddMilliseconds(0 - visiblePeriodInMs);
                }

                VisiblePeriodStart = newStartVisiblePeriod;
                // The end is rebuilt from the same span, so panning never changes the zoom level.
                VisiblePeriodEnd = newStartVisiblePeriod.AddMilliseconds(visiblePeriodInMs);

                if (gridScrollViewer != null && gridScrollViewer.IsVisible && moveByMouseVerticalPostion.HasValue)
                {
                    // Unlike the horizontal pan, vertical scrolling is incremental. The last
                    // position is stored each move, and the change is subtracted so the content
                    // follows the pointer.
                    var verticalOffset = mouseRelativeToList.Y - moveByMouseVerticalPostion.Value.Y;
                    moveByMouseVerticalPostion = mouseRelativeToList;
                    gridScrollViewer.ScrollToVerticalOffset(gridScrollViewer.VerticalOffset - verticalOffset);
                }
            }

            // This block runs on every mouse move, whether or not a drag is in progress.
            if (timeIndicatorLine != null && timeIndicatorBox != null && ActualWidth > 0)
            {
                var point = Mouse.GetPosition(canvas);
                timeIndicatorLine.X1 = point.X;
                timeIndicatorLine.X2 = point.X;

                var periodInMs = (VisiblePeriodEnd - VisiblePeriodStart).TotalMilliseconds;
                var visibleStartWithAppliedTimeSystem = VisiblePeriodStartWithAppliedTimeSystem;
                // For example, a canvas width of 800, a span of 3600000 ms and X = 200 give 900000
                // ms, which is 15 minutes after the visible start in the applied time system.
                var timeAtCursor = visibleStartWithAppliedTimeSystem.AddMilliseconds(periodInMs * point.X / canvas.ActualWidth);
                // The format gets the cursor time as argument 0 and a newline as argument 1.
                timeIndicatorTextBlock.Text = string.Format(CultureInfo.CurrentCulture, verticalTimeIndicatorFormat,
                    timeAtCursor, Environment.NewLine);

                startTimeIndicatorBox.Measure(new Size(headerCanvas.ActualWidth, headerCanvas.ActualHeight));

                if (isInWindowMode)
                {
                    startTimeIndicatorBox.Measure(new Size(headerCanvas.ActualWidth, headerCanvas.ActualHeight));
                    var startX = startTimeIndicatorLine.X1;
                    var currentX = timeIndicatorLine.X1;

                    // Lines within 1 px of each other count as the same spot, so both boxes are
                    // centred on the cursor at the same left edge.
                    if (System.Math.Abs(startX - currentX) < 1)
                    {
                        var desiredX = point.X - startTimeIndicatorBox.DesiredSize.Width / 2;
                        CheckPosition(ref desiredX, headerCanvas, startTimeIndicatorBox);
                        System.Windows.Controls.Canvas.SetLeft(timeIndicatorBox, desiredX);
                        System.Windows.Controls.Canvas.SetLeft(startTimeIndicatorBox, desiredX);
                    }
                    else if (startX < currentX)
                    {
                        // When the cursor is right of the start line, the start box ends 1 px past
                        // its line and the cursor box begins at the cursor. The two boxes open
                        // outward, away from each other.
                        var desiredStartX = startX - startTimeIndicatorBox.DesiredSize.Width + 1;
                        var desiredX = currentX;
                        CheckPosition(ref desiredStartX, ref desiredX, canvas, startTimeIndicatorBox, timeIndicatorBox);
                        System.Windows.Controls.Canvas.SetLeft(startTimeIndicatorBox, desiredStartX);
                        System.Windows.Controls.Canvas.SetLeft(timeIndicatorBox, desiredX);
                    }
                    else
                    {
                        // This mirrors the case above: the cursor box ends 1 px past the cursor
                        // and the start box begins at the start line.
                        var desiredStartX = startX;
                        var desiredX = currentX - timeIndicatorBox.DesiredSize.Width + 1;
                        CheckPosition(ref desiredX, ref desiredStartX, canvas, timeIndicatorBox, startTimeIndicatorBox);
                        System.Windows.Controls.Canvas.SetLeft(startTimeIndicatorBox, desiredStartX);
                        System.Windows.Controls.Canvas.SetLeft(timeIndicatorBox, desiredX);
                    }
                }
                else
                {
                    var desiredX = point.X - timeIndicatorBox.DesiredSize.Width / 2;
                    CheckPosition(ref desiredX, headerCanvas, startTimeIndicatorBox);
                    System.Windows.Controls.Canvas.SetLeft(timeIndicatorBox, desiredX);
                }
            }

            // The rectangle spans from the start point to the cursor. Min and Abs keep its width
            // and height positive when dragging left or up.
            if (windowingRectangle != null && isInWindowMode)
            {
                var endPoint = Mouse.GetPosition(canvas);
                var startPoint = windowingModeStartPosition;

                System.Windows.Controls.Canvas.SetTop(windowingRectangle, System.Math.Min(startPoint.Y, endPoint.Y));
                System.Windows.Controls.Canvas.SetLeft(windowingRectangle, System.Math.Min(startPoint.X, endPoint.X));
                windowingRectangle.Width = System.Math.Abs(startPoint.X - endPoint.X);
                windowingRectangle.Height = System.Math.Abs(startPoint.Y - endPoint.Y);
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            // Clearing the stored start point is what stops panning. Window mode is stopped on
            // every mouse up, whatever its state.
            moveByMouseStartPosition = default(Point?);
            StopWindowingMode(true);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // Zooming is skipped when the visible bounds sit at DateTime extremes or window mode
            // is on. The event then goes to the base unhandled.
            if (VisiblePeriodStart == DateTime.MinValue ||
                VisiblePeriodEnd == DateTime.MaxValue ||
                isInWindowMode)
            {
                base.OnMouseWheel(e);
                return;
            }

            // The zoom is anchored at the cursor: its fraction across the width decides how much
            // of the change goes to each side.
            var mouseProportion = Mouse.GetPosition(this).X / ActualWidth;
            var reminderProportion = 1 - mouseProportion;
            var period = VisiblePeriodEnd - VisiblePeriodStart;
            var periodInMs = period.TotalMilliseconds;

            if (e.Delta > 0)
            {
                // Zooming in removes a tenth of the span, split by cursor position. With 10000 ms
                // and the cursor at 0.25, the start moves +250, the end moves −750 and 9000 ms
                // remain. Zooming in stops once the span is 250 ms or less.
                if (periodInMs > 250.0)
                {
                    VisiblePeriodStart = VisiblePeriodStart.AddMilliseconds((periodInMs / 10) * mouseProportion);
                    VisiblePeriodEnd = VisiblePeriodEnd.AddMilliseconds((0 - (periodInMs / 10)) * reminderProportion);
                }
            }
            else
            {
                // Zooming out adds a tenth on the same split, clamped to PeriodStart and
                // PeriodEnd. The start step goes through SafeAddMiliseconds so an underflow falls
                // back to MinValue.
                VisiblePeriodStart =
                    Max(PeriodStart,
                        SafeAddMiliseconds(VisiblePeriodStart, (0 - (periodInMs / 10)) * mouseProportion));
                VisiblePeriodEnd = Min(PeriodEnd,
                    VisiblePeriodEnd.AddMilliseconds((periodInMs / 10) * reminderProportion));
            }

            // Marking the event handled keeps ancestor scroll viewers from also acting on the
            // wheel.
            e.Handled = true;
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Pulls the element back from the right edge first, then from the left. An element wider
        /// than the canvas therefore ends up at 0.
        /// </summary>
        private static void CheckPosition(ref double left, object canvas, object elementToFit)
        {
            if (left + ((UIElement)elementToFit).DesiredSize.Width >
                ((FrameworkElement)canvas).ActualWidth)
            {
                left = ((FrameworkElement)canvas).ActualWidth - ((UIElement)elementToFit).DesiredSize.Width;
            }

            if (left < 0)
            {
                left = 0;
            }
        }

        /// <summary>
        /// Keeps element 1 left of element 2 within the canvas. For example, canvas 500, widths
        /// 100, left1 = 380 and left2 = 450 become left2 = 400 and left1 = 300. The last step keeps
        /// left2 at least one element-1 width from 0.
        /// </summary>
        private static void CheckPosition(ref double left1, ref double left2, object canvas, object elementToFit1,
            object elementToFit2)
        {
            var canvasWidth = ((FrameworkElement)canvas).ActualWidth;
            var elementToFit1Width = ((UIElement)elementToFit1).DesiredSize.Width;
            var elementToFit2Width = ((UIElement)elementToFit2).DesiredSize.Width;

            if (left2 + elementToFit2Width > canvasWidth)
            {
                left2 = canvasWidth - elementToFit2Width;
            }

            if (left1 + elementToFit1Width > left2)
            {
                left1 = left2 - elementToFit1Width;
            }

            if (left1 < 0)
            {
                left1 = 0;
            }

            if (left2 < elementToFit1Width)
            {
                left2 = elementToFit1Width;
            }
        }

        /// <summary>
        /// Looks for the window under selectedTime. It first checks exclusion windows ordered by
        /// start, skipping the item's full span and heights-only windows. If none fits, it looks in
        /// the inverted collection as an inclusion window. It returns null when there are no
        /// dependent windows or nothing is found. The view model is built only when Value is first
        /// read.
        /// </summary>
        private static Lazy<EditTimeWindowViewModel> GetEditTimeWindow(object timelineWindow,
            DateTime selectedTime, object gnssSettings)
        {
            var timelineWindow1 = (ITimelineWindowItem)timelineWindow;
            var selectedTime1 = selectedTime;
            var gnssSettings1 = (GNSSSettings)gnssSettings;
            var windowCollection = timelineWindow1.GetAllDependentExclusionWindows();
            if (windowCollection == null)
            {
                return null;
            }

            // find out the selected window
            var window = windowCollection.OrderBy(w => w.Start)
                .FirstOrDefault(w => w.IsWithin(selectedTime1) &&
                                     !w.Equals(new TimeWindow(timelineWindow1.StartTime,
                                         timelineWindow1.EndTime)) &&
                                     !w.IsHeightsOnly);

            var timeWindowKind = TimeWindowKind.Exclusion;

            // if not exclusion then it is inclusion or inclusion heights only
            if (window == null)
            {
                timeWindowKind = TimeWindowKind.Inclusion;
                var invertCollection = windowCollection.Invert(timelineWindow1.StartTime,
                    timelineWindow1.EndTime);
                // An empty inverted collection falls back to the item's whole span. A non-empty
                // one with no match leaves window null, so the method returns null.
                window = invertCollection.Any()
                    ? invertCollection.FirstOrDefault(w =>
                        w.IsWithin(selectedTime1) && !w.Equals(new TimeWindow(timelineWindow1.StartTime,
                            timelineWindow1.EndTime)) && !w.IsHeightsOnly)
                    : new TimeWindow(timelineWindow1.StartTime, timelineWindow1.EndTime);
            }

            if (window != null)
            {
                return new Lazy<EditTimeWindowViewModel>(() =>
                {
                    var model = new EditTimeWindowViewModel(timelineWindow1, window, gnssSettings1, timeWindowKind);
                    return model;
                });
            }

            return null;
        }

        /// <summary>
        /// An element not yet laid out (NaN or under 1 px high) is measured with unbounded space,
        /// and its desired height is used instead.
        /// </summary>
        private static double GetItemHeight(object control)
        {
            var element = (FrameworkElement)control;
            if (double.IsNaN(element.ActualHeight) || element.ActualHeight < 1)
            {
                element.Measure(new Size(double.MaxValue, double.MaxValue));
                return element.DesiredSize.Height;
            }

            return element.ActualHeight;
        }

        /// <summary>
        /// Tries a direct timeline item first, then a track container, then an interval container,
        /// returning the wrapped Value. Any other object gives null.
        /// </summary>
        private static ITimelineItem GetTimelineItem(object datacontext)
        {
            var timelineItem = datacontext as ITimelineItem;
            if (timelineItem != null)
            {
                return timelineItem;
            }

            var track = datacontext as ITimelineItemContainer<ITrackViewModel>;
            if (track != null)
            {
                return track.Value;
            }

            var interval = datacontext as ITimelineItemContainer<IIntervalViewModel>;
            if (interval != null)
            {
                return interval.Value;
            }

            return null;
        }

        /// <summary>
        /// These static dependency property callbacks cast the sender to TimelineControl and pass
        /// the change to the matching instance method.
        /// </summary>
        private static void OnDateTimeFormatChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((TimelineControl)d).OnDateTimeFormatChanged(e);
        }

        private static void OnGridChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((TimelineControl)d).OnGridChanged(e);
        }

        private static void OnPeriodEndChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((TimelineControl)d).OnPeriodEndChanged(e);
        }

        private static void OnPeriodStartChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((TimelineControl)d).OnPeriodStartChanged(e);
        }

        private static void OnVisiblePeriodEndChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((TimelineControl)d).OnVisiblePeriodEndChanged(e);
        }

        private static void OnVisiblePeriodStartChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            ((TimelineControl)d).OnVisiblePeriodStartChanged(e);
        }

        /// <summary>
        /// When the result would leave the DateTime range, it returns MaxValue for a positive step
        /// and MinValue for a negative one, instead of throwing.
        /// </summary>
        private static DateTime SafeAddMiliseconds(DateTime orgin, double milliseconds)
        {
            try
            {
                return orgin.AddMilliseconds(milliseconds);
            }
            catch (ArgumentOutOfRangeException)
            {
                if (milliseconds > 0)
                {
                    return DateTime.MaxValue;
                }

                return DateTime.MinValue;
            }
        }
    }
}
