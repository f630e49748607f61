/*
 * Draws the background of one satellite's row in a GNSS timeline as a WPF element. Assigning the
 * view model copies its satellite data into a private property, and that property's setter does
 * all the preparation. It splits the track into segments at signal gaps and attaches cycle slips
 * to each. It also builds one signal-strength gradient brush per segment and samples elevation
 * curves into the segments. OnRender then draws from that cached state plus view model settings:
 * either a small icon, or the full row of segments, exclusion windows, cycle-slip marks, elevation
 * lines and a system-coloured bottom line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// All state lives in plain fields filled when SatelliteViewModel is assigned; no code in the
    /// class requests a redraw itself.
    /// </summary>
    public sealed class SatelliteBackground : FrameworkElement
    {
        public ISatelliteInfoViewModel SatelliteViewModel
        {
            get
            {
                return satelliteViewModel;
            }
            set
            {
                // The field must be stored before SatelliteData is set, because that setter reads
                // satelliteViewModel for the track start and end times.
                satelliteViewModel = value;

                // A null view model clears the data, which still rebuilds empty segment lists.
                SatelliteData = (value != null) ? value.SatelliteData : null;
            }
        }

        private GNSSSatelliteData SatelliteData
        {
            get
            {
                return satelliteData;
            }
            set
            {
                // The rebuild is skipped only when the same data object arrives again and segments
                // were already built. The first assignment, even of null, builds the lists so
                // rendering finds them set.
                if (satelliteData == value && satelliteTimes != null)
                {
                    return;
                }

                satelliteData = value;

                // Each rebuild starts from fresh lists, so segments from the previous data are
                // dropped.
                noSatelliteTimes = new List<Tuple<DateTime, DateTime>>();

                satelliteTimes = new List<SatelliteTime>();

                var colorPoints = new List<Tuple<DateTime, Color>>();

                var signalStrengthIndicator = value != null ? value.SignalStrengthIndicator : null;

                if (signalStrengthIndicator != null)
                {
                    // Only interior entries are checked, since the first and last lack a neighbour
                    // on one side. An empty-signal marker at index i becomes a gap from the key
                    // time of entry i-1 to that of entry i+1. With markers at 3 and 7, the gaps
                    // are [t2,t4] and [t6,t8].
                    for (var i = 0; i < signalStrengthIndicator.Count; ++i)
                    {
                        if (i == 0 || i >= signalStrengthIndicator.Count - 1)
                        {
                            continue;
                        }

                        var currentIndicator = signalStrengthIndicator[i];
                        if (currentIndicator.Key == GNSSSatelliteData.EmptySignalStrengthIndicator.Key && currentIndicator.Value == GNSSSatelliteData.EmptySignalStrengthIndicator.Value)
                        {
                            noSatelliteTimes.Add(Tuple.Create(signalStrengthIndicator[i - 1].Key.ToDateTime(DateTimeKind.Local), signalStrengthIndicator[i + 1].Key.ToDateTime(DateTimeKind.Local)));
                        }
                    }

                    // previousValueTuple is the last point written to colorPoints.
                    // currentValueTuple is the latest point seen in a run of the same colour,
                    // which may not have been written yet.
                    Tuple<DateTime, Color> currentValueTuple = null;
                    Tuple<DateTime, Color> previousValueTuple = null;

                    var indicatorCount = signalStrengthIndicator.Count;

                    // Collapses runs of equal colour to their first and last samples. For colours
                    // A,A,A,B at t0..t3, t0 A is written as the first index and t1 and t2 are only
                    // remembered. Then B differs, so t2 A is written before t3 B, giving t0 A, t2
                    // A, t3 B. Entries at the first and last index are written whatever their
                    // colour, as long as they have a key.
                    for (var j = 0; j < indicatorCount; ++j)
                    {
                        var nextIndicator = signalStrengthIndicator[j];
                        if (nextIndicator.Key == null)
                        {
                            continue;
                        }

                        var currentValue = Tuple.Create(nextIndicator.Key.ToDateTime(DateTimeKind.Local), CNoToColorConverter.ToColor(nextIndicator.Value));

                        if (j != 0 && j + 1 != indicatorCount && previousValueTuple != null && previousValueTuple.Item2 == currentValue.Item2)
                        {
                            currentValueTuple = currentValue;

                            continue;
                        }

                        // Writes the held-back end of the run, unless the run had a single point
                        // that is already in colorPoints.
                        if (currentValueTuple != null && previousValueTuple.Item1 != currentValueTuple.Item1)
                        {
                            colorPoints.Add(currentValueTuple);
                        }

                        colorPoints.Add(currentValue);

                        previousValueTuple = currentValue;
                        currentValueTuple = currentValue;
                    }
                }

                // Without data or a view model the segment list stays empty, so RenderBackground
                // draws no segments.
                if (value == null || satelliteViewModel == null)
                {
                    return;
                }

                // Starts with one segment covering the whole track and cuts each gap out of it in
                // time order. For a 10:00–11:00 track with gaps 10:10–10:15 and 10:30–10:32, the
                // segments are 10:00–10:10, 10:15–10:30 and 10:32–11:00.
                var remainingSatelliteTime = new SatelliteTime(satelliteViewModel.StartTime, satelliteViewModel.EndTime);

                foreach (var currentPeriod in noSatelliteTimes.OrderBy(n => n.Item1))
                {
                    var currentSatelliteTime = new SatelliteTime(remainingSatelliteTime.StartTime, currentPeriod.Item1);

                    satelliteTimes.Add(currentSatelliteTime);

                    // Cycle slips are filtered by the segment's inclusive bounds, so a slip
                    // falling inside a gap is dropped.
                    AddCycleSlips(currentSatelliteTime, value);

                    remainingSatelliteTime = new SatelliteTime(currentPeriod.Item2, remainingSatelliteTime.EndTime);
                }

                AddCycleSlips(remainingSatelliteTime, value);

                satelliteTimes.Add(remainingSatelliteTime);

                // One brush per segment, keyed by the segment object itself.
                cnoColors = new Dictionary<SatelliteTime, Brush>();

                foreach (var satelliteTime in satelliteTimes)
                {
                    var segmentColors = new List<Tuple<DateTime, Color>>();
                    var startColor = Colors.Transparent;

                    // colorPoints are in sample order, so the last point at or before the segment
                    // start sets its starting colour. Points after the start, up to and including
                    // the end, become interior stops. A segment that begins before any point
                    // starts Transparent.
                    foreach (var colorPoint in colorPoints)
                    {
                        if (colorPoint.Item1 <= satelliteTime.StartTime)
                        {
                            startColor = colorPoint.Item2;
                        }
                        else if (colorPoint.Item1 >= satelliteTime.StartTime && colorPoint.Item1 <= satelliteTime.EndTime)
                        {
                            segmentColors.Add(colorPoint);
                        }
                    }

                    // Both ends of the segment are pinned. The end stop uses the last colour
                    // inside the segment, or the start colour when there is none.
                    var endColor = segmentColors.Count > 0 ? segmentColors[segmentColors.Count - 1].Item2 : startColor;
                    segmentColors.Insert(0, Tuple.Create(satelliteTime.StartTime, startColor));
                    segmentColors.Add(Tuple.Create(satelliteTime.EndTime, endColor));

                    Brush brush;

                    // With only the two pinned stops, there was no colour change inside the
                    // segment.
                    if (segmentColors.Count == 2)
                    {
                        if (segmentColors[0].Item2 == segmentColors[1].Item2)
                        {
                            brush = new SolidColorBrush(segmentColors[0].Item2);
                        }
                        else
                        {
                            // Colours are located by their position in the ordered palette, so any
                            // palette bands between the two ends can be inserted.
                            var firstIndex = CNoColorCollection.Value.IndexOf(segmentColors[0].Item2);
                            var secondIndex = CNoColorCollection.Value.IndexOf(segmentColors[1].Item2);
                            var step = firstIndex > secondIndex ? -1 : 1;
                            var indexDistance = System.Math.Abs(firstIndex - secondIndex);

                            if (indexDistance == 1)
                            {
                                brush = new LinearGradientBrush(segmentColors[0].Item2, segmentColors[1].Item2, new Point(0, 0.5), new Point(1, 0.5));
                            }
                            else
                            {
                                // Spreads every palette colour from the start index to the end
                                // index evenly across the segment, walking down when the start
                                // index is higher. For indices 2 and 5 the distance is 3 and
                                // offsetStep is 1/3. The stops are palette[2] at 0, [3] at 1/3,
                                // [4] at 2/3 and [5] at 1.
                                var offsetStep = 1d / indexDistance;
                                var gradientStops = new GradientStopCollection(indexDistance);

                                for (var k = 0; k < indexDistance + 1; ++k)
                                {
                                    gradientStops.Add(new GradientStop(CNoColorCollection.Value[firstIndex + k * step], offsetStep * k));
                                }

                                brush = new LinearGradientBrush(gradientStops)
                                {
                                    StartPoint = new Point(0, 0.5),
                                    EndPoint = new Point(1, 0.5)
                                };
                            }
                        }
                    }
                    else if (segmentColors.Count < 2)
                    {
                        throw new InvalidOperationException();
                    }
                    else
                    {
                        var firstSegmentColor = segmentColors.First();
                        var lastSegmentColor = segmentColors.Last();
                        // The gradient spans the segment's own duration; the first and last stops
                        // are the pinned start and end times.
                        var segmentLength = (lastSegmentColor.Item1 - firstSegmentColor.Item1).TotalMilliseconds;

                        // A zero-length segment gets no entry in cnoColors, and RenderBackground
                        // then fills it with a null brush when C/N0 is shown.
                        if (segmentLength <= 0)
                        {
                            continue;
                        }

                        var gradientStops = new GradientStopCollection(segmentColors.Count);
                        var previousIndex = -1;
                        var cnoColorCollection = CNoColorCollection.Value;
                        var previousOffset = 0d;

                        foreach (var segmentColor in segmentColors)
                        {
                            var index = cnoColorCollection.IndexOf(segmentColor.Item2);
                            // Offset is the fraction of the segment elapsed at this stop: 0 at the
                            // start and 1 at the end. For a 60 s segment, a point 15 s in gets 1 -
                            // 45/60 = 0.25.
                            var offset = 1d - (lastSegmentColor.Item1 - segmentColor.Item1).TotalMilliseconds / segmentLength;

                            // When this colour and the previous one are both in the palette and
                            // more than one band apart, the skipped bands are inserted at even
                            // steps between the two offsets. Previous index 1 at 0.2 and current
                            // index 4 at 0.8 give a step of 0.2, inserting palette[2] at 0.4 and
                            // palette[3] at 0.6. Colours not found in the palette get no
                            // in-between stops.
                            if (index > -1 && previousIndex > -1)
                            {
                                var indexDistance = System.Math.Abs(index - previousIndex);
                                var stopCount = 0;

                                if (indexDistance > 1)
                                {
                                    var offsetStep = (offset - previousOffset) / indexDistance;

                                    if (index > previousIndex)
                                    {
                                        for (var k = previousIndex + 1; k < index; ++k)
                                        {
                                            gradientStops.Add(new GradientStop(cnoColorCollection[k], previousOffset + offsetStep * ++stopCount));
                                        }
                                    }
                                    else
                                    {
                                        for (var k = previousIndex - 1; k > index; --k)
                                        {
                                            gradientStops.Add(new GradientStop(cnoColorCollection[k], previousOffset + offsetStep * ++stopCount));
                                        }
                                    }
                                }
                            }

                            gradientStops.Add(new GradientStop(segmentColor.Item2, offset));

                            previousIndex = index;
                            previousOffset = offset;
                        }

                        brush = new LinearGradientBrush(gradientStops)
                        {
                            StartPoint = new Point(0, 0.5),
                            EndPoint = new Point(1, 0.5)
                        };
                    }

                    // A frozen brush can no longer change and needs no change tracking when reused
                    // across renders.
                    if (brush.CanFreeze)
                    {
                        brush.Freeze();
                    }

                    cnoColors[satelliteTime] = brush;
                }

                //Eleveation
                SatelliteTime elevationSatelliteTime = null;
                // nextDate carries the already converted time of the following sample into the
                // next iteration, so each epoch is converted once.
                DateTime? nextDate = null;

                // Each sample is stored in the segment that contains it, and samples falling in
                // gaps are not stored. The current segment is reused while samples stay inside it
                // and looked up again otherwise.
                for (int j = 0; j < satelliteData.ElevationAzimuth.Count; ++j)
                {
                    var currentElevationAzimuth = satelliteData.ElevationAzimuth[j];
                    var thisDate = nextDate ?? currentElevationAzimuth.Epoch.ToDateTime(DateTimeKind.Local);

                    if (elevationSatelliteTime != null && (thisDate < elevationSatelliteTime.StartTime || thisDate > elevationSatelliteTime.EndTime))
                    {
                        elevationSatelliteTime = null;
                    }

                    if (elevationSatelliteTime == null)
                    {
                        elevationSatelliteTime = satelliteTimes.FirstOrDefault(s => s.StartTime <= thisDate && s.EndTime >= thisDate);
                    }

                    // On the first sample of a segment, the elevation at the segment start can be
                    // interpolated linearly so the curve begins at the segment edge. This needs
                    // the segment to start 100 ms to 1 min before the sample, with a predecessor
                    // under a minute older. For a previous sample at 10:14:50 (0.50), current at
                    // 10:15:20 (0.53) and start 10:15:00: 0.53 − 0.03 × 20/30 = 0.51.
                    if (j > 0 && elevationSatelliteTime != null && elevationSatelliteTime.Elevations.Count == 0 && thisDate > elevationSatelliteTime.StartTime)
                    {
                        var timeDifference = thisDate - elevationSatelliteTime.StartTime;

                        if (timeDifference > TimeSpan.FromMilliseconds(100) && timeDifference < TimeSpan.FromMinutes(1))
                        {
                            var previousElevationAzimuth = satelliteData.ElevationAzimuth[j - 1];
                            var elevationTimeDifference = thisDate - previousElevationAzimuth.Epoch.ToDateTime(DateTimeKind.Local);

                            if (elevationTimeDifference < TimeSpan.FromMinutes(1))
                            {
                                var elevationDifference = currentElevationAzimuth.Elevation - previousElevationAzimuth.Elevation;

                                elevationSatelliteTime.Elevations.Add(Tuple.Create(elevationSatelliteTime.StartTime, currentElevationAzimuth.Elevation - elevationDifference * (timeDifference.TotalSeconds / elevationTimeDifference.TotalSeconds)));
                            }
                        }
                    }

                    if (elevationSatelliteTime != null)
                    {
                        elevationSatelliteTime.Elevations.Add(Tuple.Create(thisDate, currentElevationAzimuth.Elevation));
                    }

                    // The last sample, and samples outside every segment, have no following point
                    // to interpolate towards.
                    if (j >= satelliteData.ElevationAzimuth.Count - 1 || elevationSatelliteTime == null)
                    {
                        nextDate = null;

                        continue;
                    }

                    nextDate = satelliteData.ElevationAzimuth[j + 1].Epoch.ToDateTime(DateTimeKind.Local);

                    // When the next sample lies past this segment's end and is under a minute
                    // away, the elevation at the end is interpolated. For current 10:29:50 (0.60),
                    // next 10:30:10 (0.56) and end 10:30:00: 0.60 − 0.04 × 10/20 = 0.58. The next
                    // sample then falls outside the segment, which forces a new lookup.
                    if (nextDate.Value > elevationSatelliteTime.EndTime)
                    {
                        var nextTimeDifference = nextDate.Value - thisDate;

                        if (nextTimeDifference < TimeSpan.FromMinutes(1))
                        {
                            var endTimeDifference = elevationSatelliteTime.EndTime - thisDate;

                            var elevationDifference = currentElevationAzimuth.Elevation - satelliteData.ElevationAzimuth[j + 1].Elevation;

                            elevationSatelliteTime.Elevations.Add(Tuple.Create(elevationSatelliteTime.EndTime, currentElevationAzimuth.Elevation - elevationDifference * (endTimeDifference.TotalSeconds / nextTimeDifference.TotalSeconds)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Icon mode takes precedence whenever the element has width. Otherwise the full row needs
        /// a view model, a positive duration and a positive width, and base rendering is used in
        /// the remaining cases.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            var satbelliteInfoViewModel = satelliteViewModel;

            if (satbelliteInfoViewModel != null && satbelliteInfoViewModel.IsIcon && ActualWidth > 0)
            {
                RenderIcon(drawingContext, satbelliteInfoViewModel);

                return;
            }

            if (satbelliteInfoViewModel == null)
            {
                base.OnRender(drawingContext);

                return;
            }

            // RenderBackground divides by this duration, so zero and negative values are turned
            // away here.
            var tickCount = satbelliteInfoViewModel.Duration.TotalMilliseconds; //ms

            if (tickCount <= 0 || ActualWidth <= 0)
            {
                base.OnRender(drawingContext);

                return;
            }

            RenderBackground(drawingContext, satbelliteInfoViewModel);
        }

        /// <summary>
        /// Builds a frozen fill brush in the satellite system's colour; the render methods create a
        /// new one on each draw.
        /// </summary>
        private static Brush CreateBrushFromSatelliteSystem(SatelliteSystem system)
        {
            SolidColorBrush brush = new SolidColorBrush(SatelliteSystemToColorConverter.FromSatelliteSystem(system));

            brush.Freeze();

            return brush;
        }

        private static Brush CreateBrushFromSatelliteSystemToBottomLineColor(SatelliteSystem system)
        {
            SolidColorBrush brush = new SolidColorBrush(SatelliteSystemToColorConverter.FromSatelliteSystemToBottomLineColor(system));

            brush.Freeze();

            return brush;
        }

        /// <summary>
        /// Converts each cycle-slip epoch to local time and appends those within the segment's
        /// inclusive bounds. Null data or a missing slip list leaves the segment unchanged.
        /// </summary>
        private void AddCycleSlips(SatelliteTime st, GNSSSatelliteData data)
        {
            if (data == null || data.CycleSlips == null)
            {
                return;
            }

            st.CycleSlips.AddRange(data.CycleSlips.Select(c => c.ToDateTime(DateTimeKind.Local)).Where(c => c >= st.StartTime && c <= st.EndTime));
        }

        private void RenderBackground(DrawingContext drawingContext, ISatelliteInfoViewModel sat)
        {
            // A default pen serves as the outline argument for every rectangle below.
            var background = new Pen();
            background.Freeze();

            var elevationLinePen = new Pen(Brushes.Black, 1);
            elevationLinePen.Freeze();

            var defaultBrush = CreateBrushFromSatelliteSystem(sat.Id.System);

            var bottomLinePen = new Pen(CreateBrushFromSatelliteSystemToBottomLineColor(sat.Id.System), 2);
            bottomLinePen.Freeze();

            var cycleSlipPen = new Pen(TimelineBrushes.CycleSlipBrush, 1);
            cycleSlipPen.Freeze();

            // When there is an enclosing ContentControl, its Width sets the scale instead of this
            // element's ActualWidth.
            var contentControl = this.ParentOfType<ContentControl>();
            var width = contentControl != null ? contentControl.Width : ActualWidth;

            // Segment rectangles and exclusion windows are scaled by the span EndTime − StartTime
            // over the full width. Cycle slips and elevation points use Duration over width minus
            // 2, with a 1 or 2 px inset. With 600 px and a one-hour span, one minute is 10 px for
            // the rectangles.
            var trackLength = sat.EndTime - sat.StartTime;
            var timeInMs = trackLength.TotalMilliseconds; //ms
            var pixelPerTick = (width - 2) / sat.Duration.TotalMilliseconds;

            foreach (var currentSatelliteTime in satelliteTimes)
            {
                var satelliteTime = currentSatelliteTime;

                var startTime = satelliteTime.StartTime;
                var endTime = satelliteTime.EndTime;
                var diffToBeginning = startTime - sat.StartTime;
                var diffOfSegmentToBeginning = diffToBeginning.TotalMilliseconds / timeInMs * width;
                var diffElapsed = endTime - startTime;
                var diffOfSegmentElapsed = diffElapsed.TotalMilliseconds / timeInMs * width;

                Brush brush = defaultBrush;

                // With C/N0 shown, a segment without a stored brush gets null from TryGetValue and
                // is drawn with no fill.
                if (satelliteViewModel.Parent.ShowCNo)
                {
                    cnoColors.TryGetValue(currentSatelliteTime, out brush);
                }

                drawingContext.DrawRectangle(brush, background, new Rect(new Point(diffOfSegmentToBeginning, 0), new Point(diffOfSegmentToBeginning + diffOfSegmentElapsed, ActualHeight)));

                // Track-wide exclusion windows are combined with this satellite's own windows that
                // overlap the segment. Each is clipped to the segment, and only those with
                // positive width whose right edge lies past x = 0 are drawn.
                IEnumerable<TimeWindow> exclusionWindows = sat.Track.ExclusionWindows.Where(window => window.EndTime >= satelliteTime.StartTime && window.StartTime <= satelliteTime.EndTime);

                IEnumerable<TimeWindow> satelliteExclusions = sat.Track.GetSatelliteExclusions(sat.Id);

                var satelliteExclusionWindows = satelliteExclusions != null ? satelliteExclusions.Where(window => window.EndTime >= satelliteTime.StartTime && window.StartTime <= satelliteTime.EndTime) : null;

                if (satelliteExclusionWindows != null)
                {
                    exclusionWindows = exclusionWindows.Concat(satelliteExclusionWindows);
                }

                foreach (var exclusionWindow in exclusionWindows)
                {
                    var exclusionStart = exclusionWindow.StartTime < satelliteTime.StartTime ? satelliteTime.StartTime : exclusionWindow.StartTime;
                    var exclusionEnd = exclusionWindow.EndTime > satelliteTime.EndTime ? satelliteTime.EndTime : exclusionWindow.EndTime;

                    var exclusionPosition = (exclusionStart - sat.StartTime).TotalMilliseconds / timeInMs * width;
                    var exclusionWidth = (exclusionEnd - exclusionStart).TotalMilliseconds / timeInMs * width;

                    if (exclusionPosition + exclusionWidth > 0 && exclusionWidth > 0)
                    {
                        drawingContext.DrawRectangle(TimelineBrushes.ExclusionWindowBrush, background, new Rect(new Point(exclusionPosition, 0), new Size(exclusionWidth, ActualHeight)));
                    }
                }

                // Slips less than 1 px from the last drawn slip are skipped so lines don't pile
                // up; slips at 10.2 px and 10.8 px give one line.
                double? previousDistance = null;

                foreach (var currentCycleSlipTime in satelliteTime.CycleSlips)
                {
                    var difference = currentCycleSlipTime - sat.StartTime;
                    var distance = difference.TotalMilliseconds * pixelPerTick + 1;

                    if (previousDistance != null && System.Math.Abs(previousDistance.Value - distance) < 1)
                    {
                        continue;
                    }

                    drawingContext.DrawLine(cycleSlipPen, new Point(distance, 0), new Point(distance, ActualHeight - 2));

                    previousDistance = distance;
                }

                var parent = satelliteViewModel.Parent;

                if (parent == null || !parent.ShowElevation)
                {
                    continue;
                }

                if (satelliteTime.Elevations.Any() == false)
                {
                    continue;
                }

                Point? previousPoint = null;

                // Elevation is scaled as radians: 0 lies 2 px above the bottom and π/2 reaches the
                // top at y = 0.
                var pixelPerRadian = (ActualHeight - 2) / (System.Math.PI / 2);

                for (int i = 0; i < satelliteTime.Elevations.Count; ++i)
                {
                    var elevationTime = satelliteTime.Elevations[i].Item1;
                    var elevationDiffToBeginning = elevationTime - sat.StartTime;
                    var elevation = satelliteTime.Elevations[i].Item2;

                    var currentPoint = new Point(elevationDiffToBeginning.TotalMilliseconds * pixelPerTick + 2, ActualHeight - pixelPerRadian * elevation - 2);

                    // Points within 1 px vertically of the last drawn point are skipped, except
                    // the final one. A flat stretch thus becomes one line that still reaches the
                    // last sample.
                    if (previousPoint != null && System.Math.Abs(currentPoint.Y - previousPoint.Value.Y) < 1 && i != satelliteTime.Elevations.Count - 1)
                    {
                        continue;
                    }

                    if (previousPoint != null)
                    {
                        drawingContext.DrawLine(elevationLinePen, previousPoint.Value, currentPoint);
                    }

                    previousPoint = currentPoint;
                }
            }

            // The bottom line is drawn after all segments, so it stays on top of them across the
            // full width.
            drawingContext.DrawLine(bottomLinePen, new Point(0, ActualHeight - 1), new Point(width, ActualHeight - 1));
        }

        /// <summary>
        /// In icon mode the system-colour fill is drawn only when C/N0 display is off; the bottom
        /// line is drawn in both cases.
        /// </summary>
        private void RenderIcon(DrawingContext drawingContext, ISatelliteInfoViewModel sat)
        {
            if (!sat.Parent.ShowCNo)
            {
                var background = new Pen();
                background.Freeze();

                drawingContext.DrawRectangle(CreateBrushFromSatelliteSystem(sat.Id.System), background, new Rect(new Point(0, 0), new Point(ActualWidth, ActualHeight)));
            }

            var borderBrush = new Pen(CreateBrushFromSatelliteSystemToBottomLineColor(sat.Id.System), 2);
            borderBrush.Freeze();

            drawingContext.DrawLine(borderBrush, new Point(0, ActualHeight - 1), new Point(ActualWidth, ActualHeight - 1));
        }

        private static List<Color> CreateCNoColorCollection()
        {
            var colors = new List<Color>();
            var lastColor = Colors.Transparent;

            // Samples the converter for inputs 0 to 254 and keeps a colour only when it differs
            // from the one before. This gives the bands in order of increasing input, which the
            // gradient code relies on when it fills in neighbouring bands. A Transparent result
            // for input 0 is not added, since lastColor starts as Transparent.
            for (byte i = 0; i < byte.MaxValue; ++i)
            {
                var color = CNoToColorConverter.ToColor(i);

                if (color != lastColor)
                {
                    colors.Add(color);
                }
                
                lastColor = color;
            }

            return colors;
        }

        /// <summary>
        /// Lazy builds the palette once, on first use, and shares it across all instances; in its
        /// default mode only one thread runs the factory.
        /// </summary>
        private static readonly Lazy<List<Color>> CNoColorCollection = new Lazy<List<Color>>(CreateCNoColorCollection);

        /// <summary>
        /// Brush per segment, rebuilt with the data and read by RenderBackground when C/N0 is
        /// shown.
        /// </summary>
        private Dictionary<SatelliteTime, Brush> cnoColors;

        private GNSSSatelliteData satelliteData;

        /// <summary>
        /// Segments between signal gaps, each carrying its own cycle slips and elevation samples.
        /// </summary>
        private List<SatelliteTime> satelliteTimes;

        private ISatelliteInfoViewModel satelliteViewModel;

        /// <summary>
        /// Gaps taken from the empty-signal markers, as start and end times, used while the
        /// segments are cut.
        /// </summary>
        private List<Tuple<DateTime, DateTime>> noSatelliteTimes;
    }
}
