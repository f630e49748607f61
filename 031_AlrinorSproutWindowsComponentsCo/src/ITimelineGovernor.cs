/*
 * Exposes a single read-only flag telling whether a timeline is active.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface ITimelineGovernor
    {
        bool IsTimelineActive { get; }
    }
}
