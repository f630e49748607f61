// Own members of the timeline control written from their callers (TimelineControl.MarkersAndPositions/.WindowsAndCommandChecks).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public sealed partial class TimelineControl : Control
    {
        /// <summary>Whether the time indicator starts shown; null (nothing sets it) keeps it hidden until the pointer moves in.</summary>
        private bool? AreExclusionShown { get; set; }

        /// <summary>Whether the marker time lies past the end time (the marker loop's stop test).</summary>
        private static bool GreaterThan(DateTime time, DateTime end)
        {
            return time > end;
        }

        /// <summary>The grid's rows that carry time windows (tracks and intervals).</summary>
        private IEnumerable<ITimelineWindowItem> ItemsOfTypeWindow()
        {
            return Grid?.ItemsSource == null
                ? Enumerable.Empty<ITimelineWindowItem>()
                : Grid.ItemsSource.OfType<object>().Select(GetTimelineItem).OfType<ITimelineWindowItem>();
        }

        /// <summary>The fill of the windowing rectangle: the windowing background at the windowing opacity.</summary>
        private Brush CreateBackgroundVisualBrush()
        {
            var brush = WindowingBackground?.CloneCurrentValue();
            if (brush != null)
            {
                brush.Opacity = WindowingBackgroundOpacity;
            }

            return brush;
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    internal static class TimeWindowSorting
    {
        /// <summary>The windows ordered by start, then end (TimelineControl.WindowsAndCommandChecks reference windows).</summary>
        public static TimeWindow[] SortWindows(this IEnumerable<TimeWindow> windows)
        {
            return windows.OrderBy(window => window.StartTime).ThenBy(window => window.EndTime).ToArray();
        }
    }
}
