// Stand-in for the reporting engine's group keep-together mode (Telerik.Reporting.GroupKeepTogether); only the values the engine parts in this
// repository use.
namespace Telerik.Reporting
{
    public enum GroupKeepTogether
    {
        None,
        FirstDetail,
        All
    }
}
