/*
 * Exposes whether a group item repeats on every page and what its page break setting is.
 */
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    internal interface IGroupItem
    {
        bool PrintOnEveryPage { get; }
        Telerik.Reporting.PageBreak PageBreak { get; }
    }
}
