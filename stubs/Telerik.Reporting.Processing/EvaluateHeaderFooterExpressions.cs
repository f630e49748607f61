// Stand-in for the reporting engine's processing element tree (callback evaluating page header and footer expressions); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public delegate void EvaluateHeaderFooterExpressions(int pageNumber, int pageCount, Report report);
}
