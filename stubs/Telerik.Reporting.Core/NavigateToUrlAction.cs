// Stand-in for the reporting engine's hyperlink action (Telerik.Reporting.NavigateToUrlAction); only the
// members the engine parts in this repository use.
namespace Telerik.Reporting
{
    public class NavigateToUrlAction : IAction
    {
        public string Url { get; set; }

        public string Target { get; set; }
    }
}
