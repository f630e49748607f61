// Stand-in for the reporting engine's processing element tree (processed group instance); plain form, only the members
// the paging and rendering parts in this repository use.
namespace Telerik.Reporting.Processing
{
    public class Group : ProcessingElement
    {
        public GroupKeepTogether GroupKeepTogether { get; set; }

        public GroupSection GroupHeader { get; set; }

        public GroupSection GroupFooter { get; set; }
    }
}
