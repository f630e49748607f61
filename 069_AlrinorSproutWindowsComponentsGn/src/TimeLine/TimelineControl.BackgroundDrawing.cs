namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Shapes;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Gnss;

    /// <summary>
    /// <para>
    /// Represents a control that shows a timeline with time markers and reference windows.
    /// </para>
    /// </summary>
    public sealed partial class TimelineControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Redraws the background of the time line.
        /// </summary>
        internal void RedrawBackground()
        {
            if (this.canvas == null)
            {
                return;
            }

            // Rebuild the header, keeping the time indicators.
            this.headerCanvas.Children.Clear();

            // Clearing removes the time indicators as well, so they are added back before the new
            // header content.
            if (this.timeIndicatorBox != null)
            {
                this.headerCanvas.Children.Add(this.timeIndicatorBox);
            }

            if (this.startTimeIndicatorBox != null)
            {
                this.headerCanvas.Children.Add(this.startTimeIndicatorBox);
            }

            // Markers are computed for the visible period after the time system is applied, so
            // positions and labels follow the displayed time base rather than raw times.
            var markers = GetMarkersForTimeSpan(this.VisiblePeriodStartWithAppliedTimeSystem, this.VisiblePeriodEndWithAppliedTimeSystem).ToList();

            TimeWindow[] time;
            if (this.referenceWindows == null)
            {
                time = new TimeWindow[0];
            }
            else
            {
                // A null reference window list is treated as empty so the filter below always has
                // an array.
                time = this.referenceWindows.Value ?? new TimeWindow[0];
            }

            TimeWindow[] referenceWindows = time.Where(this.IsWindowInVisiblePeriod).ToArray();

            // Get all markers and reference windows currently drawn in the canvas.
            var currentMarkers = this.canvas.Children.OfType<Rectangle>().Where(child => child.DataContext is TimeMarker).ToDictionary(child => (TimeMarker)child.DataContext);
            var currentReferenceWindows = this.canvas.Children.OfType<Rectangle>().Where(child => child.DataContext is TimeWindow).ToDictionary(child => (TimeWindow)child.DataContext);

            // With nothing to draw, the stale rectangles are removed and the label loop, which
            // needs at least one marker, is skipped.
            if (markers.Count == 0 && referenceWindows.Length == 0)
            {
                foreach (var rec in currentMarkers.Values)
                {
                    this.canvas.Children.Remove(rec);
                }

                foreach (var rec in currentReferenceWindows.Values)
                {
                    this.canvas.Children.Remove(rec);
                }

                return;
            }

            string previousLabel = string.Empty;
            // Counted over all visible markers, these totals decide whether a label starting left
            // of the canvas is pulled to zero; with fewer than three distinct texts a clipped
            // label would leave little readable text.
            int uniqueLabels = markers.Select(marker => marker.Line1).Distinct().Count();
            int uniqueLabels2 = markers.Select(marker => marker.Line2).Distinct().Count();
            double overflow = 0;
            TextBlock firstHeaderLabel = null;
            TextBlock secondHeaderLabel = null;
            for (int index = 0; index < markers.Count; ++index)
            {
                TimeMarker marker = markers[index];
                Rectangle rectangle;

                if (!currentMarkers.TryGetValue(marker, out rectangle))
                {
                    rectangle = new Rectangle();
                    rectangle.Fill = marker.IsAlternating ? AlternatingMarkerBackGround : MarkerBackGround;
                    rectangle.DataContext = marker;
                    this.canvas.Children.Add(rectangle);
                    // Negative z-index keeps the shaded blocks behind other canvas content;
                    // reference windows at -1 sit above the blocks at -4.
                    Panel.SetZIndex(rectangle, -4);
                }

                this.SetHorizontalPositionForTimeMarker(rectangle, marker);
                rectangle.Height = this.canvas.ActualHeight;

                // Whatever is left in the dictionaries after the loops is no longer visible and
                // gets removed at the end, so each reused entry must be taken out here.
                currentMarkers.Remove(marker);

                if (previousLabel != marker.Line1)
                {
                    // A new upper label starts here, separated by a line
                    var separator = new Rectangle();
                    separator.Width = 2;
                    separator.Height = this.headerCanvas.ActualHeight / 2;
                    separator.Fill = this.HeaderBorderBrush;
                    separator.SnapsToDevicePixels = true;
                    // The separator and tick sit 2 pixels left of the block so they line up with
                    // its left edge.
                    var headerLeft = Canvas.GetLeft(rectangle) - 2;
                    Canvas.SetTop(separator, 0);
                    Canvas.SetLeft(separator, headerLeft);
                    this.headerCanvas.Children.Add(separator);

                    var headerLabel = new TextBlock();
                    headerLabel.Text = marker.Line1;
                    headerLabel.TextWrapping = TextWrapping.Wrap;
                    headerLabel.TextAlignment = TextAlignment.Left;
                    headerLabel.Padding = new Thickness(2);
                    headerLabel.VerticalAlignment = VerticalAlignment.Bottom;

                    if (uniqueLabels < 3 && headerLeft < 0)
                    {
                        headerLeft = 0;
                    }

                    Canvas.SetLeft(headerLabel, headerLeft);
                    Canvas.SetTop(headerLabel, 0);
                    this.headerCanvas.Children.Add(headerLabel);

                    previousLabel = marker.Line1;

                    // Only the first two upper labels are kept, because only the first can be
                    // hidden when the second starts too close to it.
                    if (firstHeaderLabel == null)
                    {
                        firstHeaderLabel = headerLabel;
                    }
                    else if (secondHeaderLabel == null)
                    {
                        secondHeaderLabel = headerLabel;
                    }
                }

                var tick = new Rectangle();
                // Blocks hidden under an overflowing label get a thinner tick, so ticks of labeled
                // blocks stand out.
                tick.Width = overflow <= 0 ? 2 : 1;
                tick.Height = this.headerCanvas.ActualHeight / 2;
                tick.Fill = this.HeaderBorderBrush;
                tick.SnapsToDevicePixels = true;
                Canvas.SetBottom(tick, 0);
                Canvas.SetLeft(tick, Canvas.GetLeft(rectangle) - 2);
                Panel.SetZIndex(tick, -1);
                this.headerCanvas.Children.Add(tick);

                if (overflow <= 0)
                {
                    var label = new TextBlock();
                    label.Text = marker.Line2;
                    label.TextWrapping = TextWrapping.NoWrap;
                    label.TextAlignment = TextAlignment.Left;
                    label.Padding = new Thickness(2);
                    label.VerticalAlignment = VerticalAlignment.Bottom;

#if OTHER_DOMAIN_VERSION
                    label.ToolTip = string.Format(SproutResources.ToolTipTimeIntervalFormat, Formatter.First.ToString(marker.StartTime), " - ", Formatter.First.ToString(marker.EndTime));
#endif

                    var labelLeft = Canvas.GetLeft(rectangle);
                    if (uniqueLabels2 < 3 && labelLeft < 0)
                    {
                        labelLeft = 0;
                    }

                    Canvas.SetLeft(label, labelLeft);
                    Canvas.SetBottom(label, 0);

                    // The label is measured with unlimited space because it has not been laid out
                    // yet and its natural width is needed now.
                    label.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    var labelSize = label.DesiredSize;

                    // If the label is wider than the marker, the following markers get no label until the overlap is consumed
                    if (labelSize.Width > rectangle.Width)
                    {
                        labelSize = label.DesiredSize;
                        // Overflow is the part of the label that spills past its own block, e.g. a
                        // 70 wide label over a 40 wide block gives 30, which the next blocks must
                        // use up before another lower label is drawn.
                        overflow = labelSize.Width - rectangle.Width;
                    }

                    this.headerCanvas.Children.Add(label);
                }
                else
                {
                    // Each unlabeled block uses up its own width, so with 30 left a 20 wide block
                    // leaves 10 and the next block still gets no label.
                    overflow -= rectangle.Width;
                }
            }

            // Hide the first upper label if it overlaps the second one
            if (firstHeaderLabel != null && secondHeaderLabel != null)
            {
                var distance = Canvas.GetLeft(secondHeaderLabel) - Canvas.GetLeft(firstHeaderLabel);
                firstHeaderLabel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                var firstLabelSize = firstHeaderLabel.DesiredSize;
                // The first upper label often starts left of the visible area, so it is dropped
                // when the next label begins before its measured width ends.
                if (distance < firstLabelSize.Width)
                {
                    this.headerCanvas.Children.Remove(firstHeaderLabel);
                }
            }

            foreach (var tw in referenceWindows)
            {
                Rectangle rw;
                // Existing rectangles are keyed by their window, so a window that is still visible
                // reuses its rectangle and only its position and height are updated.
                if (currentReferenceWindows.TryGetValue(tw, out rw))
                {
                    currentReferenceWindows.Remove(tw);
                }
                else
                {
                    rw = new Rectangle
                    {
                        Fill = TimelineBrushes.ReferenceBrush,
                        Opacity = 0.05,
                        DataContext = tw
                    };

                    Panel.SetZIndex(rw, -1);
                    this.canvas.Children.Add(rw);
                }

                this.SetHorizontalPositionForReferenceMarker(rw, tw);
                rw.Height = this.canvas.ActualHeight;
            }

            // Remove the markers and reference windows that are no longer visible
            foreach (var rec in currentMarkers.Values)
            {
                this.canvas.Children.Remove(rec);
            }

            foreach (var rec in currentReferenceWindows.Values)
            {
                this.canvas.Children.Remove(rec);
            }
        }
    }
}
