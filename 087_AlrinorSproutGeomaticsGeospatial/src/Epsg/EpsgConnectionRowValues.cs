using System;
using System.Data;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// Reading of the EPSG records' columns.
    /// </summary>
    public sealed partial class EpsgConnection
    {
        /// <summary>
        /// Gets the value of a column of a DataRow passed as object; an empty string when the row's table has no
        /// such column. Throws InvalidCastException if dataRow is not a DataRow.
        /// </summary>
        private static object GetValue(object dataRow, string columnName)
        {
            var row = (DataRow)dataRow;
            return row.Table.Columns.Contains(columnName) ? row[columnName] : string.Empty;
        }
    }
}
