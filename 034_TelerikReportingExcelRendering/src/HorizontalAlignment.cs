/*
 * Horizontal cell alignments that a worksheet range can take.
 */
namespace Telerik.Reporting.ExcelRendering
{
	internal enum HorizontalAlignment
	{
		Center,
		CenterAcrossSel,
		Distributed,
		Fill,
		General,
		Justify,
		Left,
		Right
	}
}
