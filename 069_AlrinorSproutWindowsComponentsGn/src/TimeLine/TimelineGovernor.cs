using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Windows;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    /// <summary>
    /// Represents the timeline governor responsible to orchestrate time scale changing operations.
    /// </summary>
    sealed class TimelineGovernor : ITimelineGovernor
    {
        /// <summary>
        /// Represents the lazy initialized singleton instance.
        /// </summary>
        static readonly Lazy<TimelineGovernor> InstanceField = new Lazy<TimelineGovernor>(() => new TimelineGovernor());

        /// <summary>
        /// Represents a weak reference to the active time line control.
        /// </summary>
        WeakReference<TimelineControl> activeTimeLine;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimelineGovernor"/> class.
        /// </summary>
        TimelineGovernor()
        {
        }

        /// <summary>
        /// Gets a value representing the singleton instance of this class.
        /// </summary>
        public static TimelineGovernor Instance { get { return InstanceField.Value; } }

        /// <summary>
        /// Gets or sets the active timeline.
        /// </summary>
        public TimelineControl ActiveTimeLine
        {
            // The control is held only through a weak reference, so the governor does not keep a
            // closed timeline alive. Once the control is collected, this getter returns null.
            get
            {
                if (activeTimeLine == null)
                    return null;

                TimelineControl isntance;
                if (activeTimeLine.TryGetTarget(out isntance))
                    return isntance;

                return null;
            }

            set
            {
                // Assigning null clears the reference completely instead of wrapping null in a
                // weak reference.
                if (value == null)
                {
                    activeTimeLine = null;
                    return;
                }
                activeTimeLine = new WeakReference<TimelineControl>(value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the active timeline is displayed on the screen.
        /// </summary>
        public bool IsTimelineActive
        {
            get
            {
                var timeline = ActiveTimeLine;
                if (timeline == null)
                    return false;

                // Each of these checks returns false. The control must be loaded, must not be
                // collapsed, and must have data before its width is checked at all.
                if (!timeline.IsLoaded)
                    return false;

                if (timeline.Visibility == Visibility.Collapsed)
                    return false;

                if (!timeline.HasData)
                    return false;

                // The width has to be more than 10 device-independent pixels, so a control only a
                // few pixels wide does not count as displayed.
                return timeline.ActualWidth > 10;
            }
        }
    }
}
