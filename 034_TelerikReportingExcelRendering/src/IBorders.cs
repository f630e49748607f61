/*
 * Exposes a range's four border edges, plus write-only color, line style and weight properties for
 * the set as a whole.
 */
using System.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
	internal interface IBorders
	{
		IBorder Left { get; }
		IBorder Right { get; }
		IBorder Top { get; }
		IBorder Bottom { get; }

		Color Color { set; }
		LineStyle LineStyle { set; }
		Weight Weight { set; }
	}
}
