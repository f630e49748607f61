// Stand-in for the reporting engine's processed shape (Telerik.Reporting.Processing.Shape); plain form, only the members the paging and
// rendering parts in this repository use.
using Telerik.Reporting.Drawing.Shapes;

namespace Telerik.Reporting.Processing
{
    public class Shape : ReportItem
    {
        public ShapeBase ShapeType { get; set; }

        public ShapeBase GetShape()
        {
            return this.ShapeType;
        }
    }
}
