// Stand-in for the reporting engine's jump-to-bookmark action (Telerik.Reporting.NavigateToBookmarkAction);
// only the members the engine parts in this repository use.
namespace Telerik.Reporting
{
    public class NavigateToBookmarkAction : IAction
    {
        public string TargetBookmarkId { get; set; }
    }
}
