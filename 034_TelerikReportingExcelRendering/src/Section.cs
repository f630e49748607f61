/*
 * Represents a report section as a container whose children are always repositioned to remove
 * overlaps, since ShouldAdjustItems is true. It renders its children first and then carries the
 * section's page-break setting onto the section's range. Only sections of type ReportSection carry
 * a page break; other section kinds leave the range's page break unset.
 */
using System;
using Telerik.Reporting.ExcelRendering.LayoutEngine;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
	using Telerik.Reporting.Processing;

	class Section : RenderingItemContainer
	{
		#region Fields

		private ReportSectionBase reportSection;

		#endregion

		#region Properties

		public override bool ShouldAdjustItems
		{
			get
			{
				return true;
			}
		}

		#endregion

		#region Init

		public Section(ReportSectionBase reportSection)
			: base(reportSection)
		{
			this.reportSection = reportSection;
		}

		#endregion

		#region Render

		protected override void RenderInternal(IWorksheet worksheet, TableLayoutInfo layoutInfo)
		{
			// Children are rendered first; the range itself was set earlier by
			// RenderingItem.Render.
			base.RenderInternal(worksheet, layoutInfo);

			if (this.Range != null &&
				this.reportSection is ReportSection)
			{
				// Each report page-break value is copied to the matching worksheet value; any
				// other value leaves the range unchanged.
				switch (((ReportSection)(this.reportSection)).PageBreak)
				{
					case Telerik.Reporting.PageBreak.After:
						{
							this.Range.PageBreak = PageBreak.After;
							break;
						}
					case Telerik.Reporting.PageBreak.Before:
						{
							this.Range.PageBreak = PageBreak.Before;
							break;
						}
					case Telerik.Reporting.PageBreak.BeforeAndAfter:
						{
							this.Range.PageBreak = PageBreak.BeforeAndAfter;
							break;
						}
					case Telerik.Reporting.PageBreak.None:
						{
							this.Range.PageBreak = PageBreak.None;
							break;
						}
				}
			}
		}

		#endregion
	}
}
