// Stand-in for the reporting engine's processed table seen as rows, columns and cells (Telerik.Reporting.Processing.ITable); plain form, only the members the paging and
// rendering parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public interface ITable
    {
        IList<TableRow> Rows { get; }

        IList<TableColumn> Columns { get; }

        ITableCell GetCell(int rowIndex, int columnIndex);
    }
}
