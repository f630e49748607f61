/*
 * Row, column and span placement of an item within a table grid.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
	internal interface ITableCell
	{
		int RowIndex { get; set; }

		int ColumnIndex { get; set; }

		int RowSpan { get; set; }

		int ColumnSpan { get; set; }
	}
}
