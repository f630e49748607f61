/*
 * Wraps a processing element as a rendering item container and overrides ShouldAdjustItems to
 * return true; the constructor only passes the element on.
 */
using Telerik.Reporting.Processing;
using Telerik.Reporting.ExcelRendering.LayoutEngine;

namespace Telerik.Reporting.ExcelRendering
{
    class Panel : RenderingItemContainer
    {
        public override bool ShouldAdjustItems
        {
            get
            {
                return true;
            }
        }

        public Panel(ProcessingElement reportItem)
            : base(reportItem)
        {
        }
    }
}
