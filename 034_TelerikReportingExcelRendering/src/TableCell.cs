/*
 * Treats a table cell as a rendering container whose ShouldAdjustItems is always true; all other
 * behavior comes from RenderingItemContainer.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.ExcelRendering
{
    internal class TableCell : RenderingItemContainer
    {
        public override bool ShouldAdjustItems
        {
			get
			{
				return true;
			}
        }

        public TableCell(ProcessingElement processingElement)
            :base(processingElement)
        {
        }
    }
}
