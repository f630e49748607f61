/*
 * Renders a subreport by delegating to the Report rendering item it holds as its first item. Its
 * size falls back to the processing element's measured size when it has no items.
 */
namespace Telerik.Reporting.ExcelRendering
{
	internal class SubReport : RenderingSectionContainer
	{
        Telerik.Reporting.Processing.SubReport subReport;
        public SubReport(Telerik.Reporting.Processing.ProcessingElement processingElement)
            : base(processingElement)
        {
            this.subReport = (Telerik.Reporting.Processing.SubReport)processingElement;
        }

        public override Telerik.Reporting.Drawing.Unit Height
        {
            get
            {
                // With items, the container's own height is used; otherwise the measured height is
                // converted from millimetres.
                if (this.Items != null && this.Items.Count > 0)
                {
                    return base.Height;
                }
                return Telerik.Reporting.Drawing.Unit.Mm(this.subReport.Measurements.Height);
            }
        }

        public override Telerik.Reporting.Drawing.Unit Width
        {
            get
            {
                // The width is taken from the first item when it exists; otherwise the base width
                // is used.
                if (this.Items != null && this.Items.Count > 0)
                {
                    RenderingItem item = this.Items[0];
                    if (item != null)
                    {
                        return item.Width;
                    }
                }
                return base.Width;
            }
        }

        protected override void RenderInternal(IWorksheet worksheet, Telerik.Reporting.ExcelRendering.LayoutEngine.TableLayoutInfo layoutInfo)
        {
            if (this.Items.Count > 0)
            {
		        // Only the first item is rendered, and only if it is a Report. It is flagged as a
		        // subreport before rendering into the same worksheet and layout.
		        var report = this.Items[0] as Report;
                if (report != null)
                {
                    report.IsSubReport = true;
                    report.Render(worksheet, layoutInfo);
                }
            }
        }
	}
}
