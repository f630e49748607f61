/*
 * Base contract for every timeline row: a time span with start, end and duration, expansion state,
 * capability flags, a shared view-model context and the owning track, plus an event raised when
 * the colour view changes.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using System;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public interface ITimelineItem
    {
        event EventHandler ColorViewChanged;

        bool CanExpand { get; }


        bool CanModifyExclusions { get; }


        Alrinor.Sprout.Windows.Components.DomainItemViewModelContext Context { get; }

        TimeSpan Duration { get; }

        DateTime EndTime { get; }

        bool IsExpanded { get; set; }
      //   Breadcrumb Name for Timeline.
        string Name { get; }

        DateTime StartTime { get; }

        ITrackViewModel Track { get; }

    }
}
