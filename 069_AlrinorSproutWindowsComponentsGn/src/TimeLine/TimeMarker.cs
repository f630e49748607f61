namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    using System;

    /// <summary>
    /// One tick interval of the timeline's header: where it starts, how long it lasts, whether it is drawn in the alternating
    /// background, and its two label lines (the long header label and the short tick label).
    /// </summary>
    internal sealed class TimeMarker
    {
        public TimeMarker(DateTime startTime, TimeSpan duration, bool isAlternating, string line1, string line2)
        {
            this.StartTime = startTime;
            this.Duration = duration;
            this.IsAlternating = isAlternating;
            this.Line1 = line1;
            this.Line2 = line2;
        }

        public DateTime StartTime { get; }

        public TimeSpan Duration { get; }

        public DateTime EndTime => this.StartTime + this.Duration;

        public bool IsAlternating { get; }

        public string Line1 { get; }

        public string Line2 { get; }
    }
}
