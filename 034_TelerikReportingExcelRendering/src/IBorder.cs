/*
 * Describes one cell border edge by its color, line style and weight.
 */
using System.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
	internal interface IBorder
	{
		Color Color { get; set; }
		LineStyle LineStyle { get; set; }
		Weight Weight { get; set; }
	}
}
