/*
 * Vertical cell alignments that a worksheet range can take.
 */
namespace Telerik.Reporting.ExcelRendering
{
	internal enum VerticalAlignment
	{
		Top,
		Center,
		Bottom,
		Justify,
		Distributed
	}
}
