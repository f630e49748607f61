/*
 * Holds a worksheet's four page margins as read-write numbers.
 */
namespace Telerik.Reporting.ExcelRendering
{
	internal interface IMargins
	{
		double Left { get; set; }
		double Right { get; set; }
		double Top { get; set; }
		double Bottom { get; set; }
	}
}
