/*
 * Extends timeline items with inclusion and exclusion time windows; exclusions are added and
 * removed by a start time plus a duration, not by window object.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{

    public interface ITimelineWindowItem : ITimelineItem
    {
        TimeWindowCollection ExclusionWindows { get; }

        TimeWindowCollection InclusionWindows { get; }

        void AddExclusionWindow(System.DateTime startTime, System.TimeSpan duration);

        TimeWindowCollection GetAllDependentExclusionWindows();

        void RemoveExclusionWindow(System.DateTime startTime, System.TimeSpan duration);
    }


}
