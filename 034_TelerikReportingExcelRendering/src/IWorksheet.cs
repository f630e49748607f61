/*
 * Abstracts one worksheet: indexed columns and rows added with a size, ranges fetched by position
 * and span, and page setup such as margins, orientation, paper size, frozen rows, header and
 * footer text, gridlines and a background image.
 */
using System.Drawing;

namespace Telerik.Reporting.ExcelRendering
{
	internal interface IWorksheet
	{
		string Name { get; set; }

		IColumn AddColumn(double pxWidth);
		IColumn GetColumn(int index);
		void RemoveColumn(int index);
		int ColumnCount { get; }

		IRow AddRow(double height);
		IRow GetRow(int index);
		void RemoveRow(int index);
		int RowCount { get; }

		IRange GetRange(int col, int row, int colSpan, int rowSpan);

        IMargins Margins { get; }

        bool Landscape { get; set; }
        SizeF PageSize { get; set; }

        int FrozenRows { get; set; }

        string PageHeader { get; set;  }
        string PageFooter { get; set;  }

        bool ShowGridlines { get; set; }

        Image BackgroundImage { get; set; }
    }
}
