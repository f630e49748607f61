/*
 * Generic wrapper contract that exposes one timeline item through Value.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    public interface ITimelineItemContainer<T> where T : ITimelineItem
    {
        T Value { get; }
    }
}
