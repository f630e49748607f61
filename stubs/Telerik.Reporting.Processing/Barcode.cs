// Stand-in for the reporting engine's processed barcode (Telerik.Reporting.Processing.Barcode); plain form, only the members the paging and
// rendering parts in this repository use.
using Telerik.Reporting.Barcodes;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public class Barcode : ReportItem
    {
        public Unit Module { get; set; } = Unit.Pixel(1);

        public SymbologyBase CreateSymbology()
        {
            return new PlainSymbology();
        }

        private sealed class PlainSymbology : SymbologyBase
        {
        }
    }
}
