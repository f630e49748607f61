/*
 * Builds the tick markers drawn along a timeline between two times. It picks a step from 100 ms up
 * to one year based on the length of the range, snaps the start down to that step, and labels each
 * marker with a long and a short string in invariant culture. Max and Min compare times by their
 * UTC value. The instance members use the control's canvas field and GetTimeLineControl to close a
 * satellite view and to report where an element sits in the items canvas.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;


    using Math;

    using Telerik.Windows.Controls;

    using Utility;

    /// <summary>
    /// The timeline control.
    /// </summary>
    public sealed partial class TimelineControl : Control
    {
        #region Methods

        /// <summary>
        /// Returns markers from the snapped start and stops after adding the first marker for which
        /// GreaterThan(currentTime, to) holds. Each marker stores its time, the gap to the next
        /// marker, a larger-marker flag and two labels.
        /// </summary>
        internal static TimeMarker[] GetMarkersForTimeSpan(DateTime from, DateTime to)
        {
            // A reversed range yields an empty array. When from equals to, the span is zero, which
            // selects the 100 ms branch below.
            if (from > to)
            {
                return new TimeMarker[0];
            }

            var span = to - from;
            Func<DateTime, bool> isLargerMarker;
            Func<DateTime, DateTime> getNextMarker;

            DateTime currentTime;
            // The first branch whose limit the span is under sets the step, the snapped start and
            // the larger-marker test. For example, a 30 s span from 12:00:07.4 uses 5 s steps
            // starting at 12:00:05, and seconds 0, 25 and 50 are marked larger.
            if (span.TotalSeconds < 2)
            {
                // Rounds milliseconds down to the hundred, so 437 ms becomes 400 ms. Ticks finer
                // than a millisecond are dropped.
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute, from.Second, from.Millisecond - from.Millisecond % 100, from.Kind);
                getNextMarker = d => d.AddMilliseconds(100);
                isLargerMarker = d => d.Millisecond == 0;
            }
            else if (span.TotalSeconds < 10)
            {
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute, from.Second, from.Kind);
                getNextMarker = d => d.AddSeconds(1);
                isLargerMarker = d => d.Second == 0;
            }
            else if (span.TotalSeconds < 50)
            {
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute, from.Second - from.Second % 5, from.Kind);
                getNextMarker = d => d.AddSeconds(5);
                isLargerMarker = d => d.Second % 25 == 0;
            }
            else if (span.TotalSeconds < 150)
            {
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute, from.Second - from.Second % 15, from.Kind);
                getNextMarker = d => d.AddSeconds(15);
                isLargerMarker = d => d.Second % 60 == 0;
            }
            else if (span.TotalMinutes < 10)
            {
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute, 0, from.Kind);
                getNextMarker = d => d.AddMinutes(1);
                isLargerMarker = d => d.Minute == 0;
            }
            else if (span.TotalMinutes < 50)
            {
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute - from.Minute % 5, 0, from.Kind);
                getNextMarker = d => d.AddMinutes(5);
                isLargerMarker = d => d.Minute % 30 == 0;
            }
            else if (span.TotalMinutes < 150)
            {
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, from.Minute - from.Minute % 15, 0, from.Kind);
                getNextMarker = d => d.AddMinutes(15);
                isLargerMarker = d => d.Minute == 0;
            }
            else if (span.TotalHours < 10)
            {
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour, 0, 0, from.Kind);
                getNextMarker = d => d.AddHours(1);
                isLargerMarker = d => d.Hour == 0;
            }
            else if (span.TotalHours < 48)
            {
                // Snaps the hour down to a multiple of six, so 14:40 becomes 12:00.
                currentTime = new DateTime(from.Year, from.Month, from.Day, from.Hour - from.Hour % 6, 0, 0, from.Kind);
                getNextMarker = d => d.AddHours(6);
                isLargerMarker = d => d.Hour == 0;
            }
            else if (span.Days < 10)
            {
                currentTime = new DateTime(from.Year, from.Month, from.Day, 0, 0, 0, from.Kind);
                getNextMarker = d => d.AddDays(1);
                isLargerMarker = d => d.Day == 1;
            }
            else if (span.Days < 397)
            {
                currentTime = new DateTime(from.Year, from.Month, 1, 0, 0, 0, from.Kind);
                getNextMarker = d => d.AddMonths(1);
                isLargerMarker = d => d.Month == 1;
            }
            else if (span.Days > 397)
            {
                currentTime = new DateTime(from.Year, 1, 1, 0, 0, 0, from.Kind);
                getNextMarker = d => d.AddYears(1);
                isLargerMarker = d => true;
            }
            else
            {
                // Here the only step is the whole span starting at from. These markers are never
                // larger and both of their labels are empty.
                currentTime = from;
                getNextMarker = d => d.Add(span);
                isLargerMarker = d => false;
            }

            // A snapped start equal to DateTime.MinValue returns no markers.
            if (currentTime == DateTime.MinValue)
            {
                return new TimeMarker[0];
            }

            // Label formats follow the same span limits as the step choice above, so the two
            // chains must be kept in line. Each format is passed to string.Format with the marker
            // time as argument 0. The short format also receives the next marker time as argument
            // 1.
            string format, shortFormat;
            if (span.TotalSeconds < 2)
            {
                format = "{0:" + MathTimeFormat.DateFormat + " HH:mm:ss.fff}";
                shortFormat = "{0:ss.fff}";
            }
            else if (span.TotalSeconds < 10)
            {
                format = "{0:" + MathTimeFormat.DateFormat + " HH:mm:ss}";
                shortFormat = "{0:mm:ss}";
            }
            else if (span.TotalSeconds < 50)
            {
                format = "{0:" + MathTimeFormat.DateFormat + " HH:mm:ss}";
                shortFormat = "{0:mm:ss}";
            }
            else if (span.TotalSeconds < 150)
            {
                format = "{0:" + MathTimeFormat.DateFormat + " HH:mm:ss}";
                shortFormat = "{0:mm:ss}";
            }
            else if (span.TotalMinutes < 10)
            {
                format = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.DateFormat);
                shortFormat = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.ShortTimeFormat);
            }
            else if (span.TotalMinutes < 50)
            {
                format = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.DateFormat);
                shortFormat = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.ShortTimeFormat);
            }
            else if (span.TotalMinutes < 150)
            {
                format = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.DateFormat);
                shortFormat = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.ShortTimeFormat);
            }
            else if (span.TotalHours < 10)
            {
                format = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.DateFormat);
                shortFormat = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.ShortTimeFormat);
            }
            else if (span.TotalHours < 48)
            {
                format = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.DateFormat);
                shortFormat = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.ShortTimeFormat);
            }
            else if (span.Days < 10)
            {
                format = MathTimeFormat.ToFormatStringPattern(MathTimeFormat.DateFormat);
                shortFormat = "{0:dd}";
            }
            else if (span.Days < 397)
            {
                // For month steps, the long label is the year and the short label is the invariant
                // abbreviated month name, for example "Jan".
                format = "{0:yyyy}";
                shortFormat = "{0:MMM}";
            }
            else if (span.Days > 397)
            {
                // An empty format string makes string.Format return an empty long label for yearly
                // markers.
                format = string.Empty;
                shortFormat = "{0:yyyy}";
            }
            else
            {
                format = string.Empty;
                shortFormat = string.Empty;
            }

            var result = new List<TimeMarker>();

            while (true)
            {
                // The duration is the real distance to the next step. Month markers therefore span
                // 28 to 31 days, and hour-based markers are not adjusted for daylight-saving gaps.
                var nextTime = getNextMarker(currentTime);
                result.Add(new TimeMarker(currentTime, nextTime - currentTime, isLargerMarker(currentTime), string.Format(CultureInfo.InvariantCulture, format, currentTime), string.Format(CultureInfo.InvariantCulture, shortFormat, currentTime, nextTime)));
                currentTime = nextTime;
                // The check runs after the marker is added, so the marker that reaches or passes
                // to is still included.
                if (GreaterThan(currentTime, to))
                {
                    break;
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Compares the UTC conversions but returns the original argument with its Kind unchanged.
        /// Equal instants return y.
        /// </summary>
        internal static DateTime Max(DateTime x, DateTime y)
        {
            return y.ToUniversalTime() < x.ToUniversalTime() ? x : y;
        }

        internal static DateTime Min(DateTime x, DateTime y)
        {
            // Equal instants return y, the same as Max.
            return x.ToUniversalTime() < y.ToUniversalTime() ? x : y;
        }

        internal void CloseSatelliteView(object obj)
        {
            // An argument that is not an IIntervalOrTrackViewModel reaches GetTimeLineControl as
            // null. If that lookup returns null, nothing is closed.
            var elem = GetTimeLineControl(obj as IIntervalOrTrackViewModel);
            if (elem != null)
            {
                elem.CloseSatelliteView();
            }
        }

        internal ItemPanelPositionInfo GetPositionInItemsPanel(Control element)
        {
            // Inside a ContentControl, the position comes from that container's Canvas.Left and
            // Canvas.Top attached values and its actual width. Either value is NaN if it was never
            // set.
            var container = element.ParentOfType<ContentControl>();
            if (container != null)
            {
                return new ItemPanelPositionInfo(Canvas.GetLeft(container), Canvas.GetTop(container), canvas.Width, container.ActualWidth);
            }

            // Otherwise the element's origin is translated into canvas coordinates, and its
            // desired width is used in place of a rendered width. Both paths report canvas.Width
            // as the panel width.
            var position = element.TranslatePoint(new Point(0, 0), canvas);
            return new ItemPanelPositionInfo(position.X, position.Y, canvas.Width, element.DesiredSize.Width);
        }

        #endregion
    }
}
