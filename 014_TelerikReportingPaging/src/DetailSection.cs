/*
 * Paging element for a processed detail section; it adds nothing to the report-section behaviour
 * it inherits.
 */
using Telerik.Reporting.Paging.InteractiveLayout;

namespace Telerik.Reporting.Paging
{
    class DetailSection : ReportSection
    {
        public DetailSection(Processing.DetailSection source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
        }
    }
}
