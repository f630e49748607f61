// Own members written from their callers (TimelineControl.MouseMoveAndPropertyCallbacks GetEditTimeWindow).
using System;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public sealed partial class TimeWindow
    {
        /// <summary>The window's start (the callers order windows by it).</summary>
        public DateTime Start => StartTime;

        /// <summary>Whether the time lies in the window, bounds included.</summary>
        public bool IsWithin(DateTime time) => time >= StartTime && time <= EndTime;

        /// <summary>Whether the window applies to heights only (TimelineControl.MouseMoveAndPropertyCallbacks skips such windows; nothing here marks one).</summary>
        public bool IsHeightsOnly { get; set; }
    }
}
