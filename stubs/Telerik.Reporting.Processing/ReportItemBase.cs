// Stand-in for the reporting engine's processing element tree (processed report item base); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public abstract class ReportItemBase : ProcessingElement
    {
        public object DataObject { get; set; }
    }
}
