/*
 * Builds a compact physical grid for a table whose corner, header and body regions may split the
 * same logical rows and columns differently, then maps cells onto it. Initialize must run first.
 * It stores each region as a rectangle (X and Width for columns, Y and Height for rows), fills
 * Rows and Columns with merged sizes, and fills the mappings from logical to physical index.
 * MapTableCell then clips a cell to one region, drops the unmapped rows and columns from its
 * spans, and translates its start through the mappings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.BaseRendering
{
    using Telerik.Reporting.Processing;

    internal class TableMap
    {
        /// <summary>
        /// Physical row heights from top to bottom: first the rows shared by the corner and column
        /// header, then those shared by the row header and body.
        /// </summary>
        public float[] Rows { get; private set; }
        public float[] Columns { get; private set; }

        private ITable source;
        private Rectangle rowHeader;
        private Rectangle columnHeader;
        private Rectangle corner;
        private Rectangle body;

        /// <summary>
        /// Maps a logical row index to a physical row index. Only the first row of each merged
        /// group gets a key, so zero-height rows and rows folded into a previous group have none.
        /// </summary>
        private readonly Dictionary<int, int> rowMapping;
        private readonly Dictionary<int, int> columnMapping;

        public TableMap()
        {
            rowMapping = new Dictionary<int, int>();
            columnMapping = new Dictionary<int, int>();
        }

        /// <summary>
        /// The corner shares rows with the column header and columns with the row header, which is
        /// why the regions are paired this way. In each pair, the first region supplies the index
        /// range unless it is empty.
        /// </summary>
        public void Initialize(ITable source, TableRegion rowHeader, TableRegion columnHeader, TableRegion corner, TableRegion body)
        {
            this.source = source;
            this.rowHeader = RegionToRectangle(rowHeader);
            this.columnHeader = RegionToRectangle(columnHeader);
            this.corner = RegionToRectangle(corner);
            this.body = RegionToRectangle(body);

            var rows = new List<float>();
            AddRows(corner, columnHeader, rows);
            AddRows(rowHeader, body, rows);
            this.Rows = rows.ToArray();

            var columns = new List<float>();
            AddColumns(corner, rowHeader, columns);
            AddColumns(columnHeader, body, columns);
            this.Columns = columns.ToArray();
        }

        /// <summary>
        /// Example for one region pair: logical rows 0 to 3 have heights 10, 0, 5, 5, and row 3 is
        /// merged into row 2. Rows is then [10, 10], and rowMapping holds 0→0 and 2→1. A cell at
        /// row 0 spanning 4 rows has rows 1 and 3 unmapped, so it becomes RowIndex 0 with RowSpan
        /// 2.
        /// </summary>
        public TableCellInfo MapTableCell(ITableCell tableCell)
        {
            var cellArea = CellToRectangle(tableCell);
            // The cell is clipped to the first region it overlaps, so the resulting spans never
            // cross a region boundary.
            Rectangle area = IntersectWithTableRegions(cellArea);

            int rows = 0;
            // A logical row with no mapping adds no physical row, so it is subtracted from the
            // span.
            for (int y = area.Y; y < area.Bottom; y++)
            {
                if (!rowMapping.ContainsKey(y))
                {
                    rows++;
                }
            }
            area.Height -= rows;

            int columns = 0;
            for (int x = area.X; x < area.Right; x++)
            {
                if (!columnMapping.ContainsKey(x))
                {
                    columns++;
                }
            }
            area.Width -= columns;

            // The clipped start must be a mapped index, since the dictionary indexer throws
            // KeyNotFoundException otherwise.
            area.X = columnMapping[area.X];
            area.Y = rowMapping[area.Y];

            return RectangleToTableCellInfo(area);
        }

        private void AddRows(TableRegion leftRegion, TableRegion rightRegion, List<float> resultingRows)
        {
            int startRowIndex = leftRegion.IsEmpty ? rightRegion.StartRowIndex : leftRegion.StartRowIndex;
            int endRowIndex = leftRegion.IsEmpty ? rightRegion.EndRowIndex : leftRegion.EndRowIndex;

            for (int i = startRowIndex; i < endRowIndex; i++)
            {
                double lineHeight = this.source.Rows[i].Height;
                // Rows whose height rounds to zero get neither a physical row nor a mapping.
                if (RoundedFloat.GreaterThan(lineHeight, 0))
                {
                    // Every row that is contained in both table sections should be comprised of one or more physical lines.
                    // However each row may have different height in the different sections.
                    // Taking the minimum Span of the cells that start in this row from both sections guarantees that we 
                    // will add the minimal needed rows to both sections.
                    int rowMinSpan =
                        Math.Min(
                            leftRegion.IsEmpty
                                ? int.MaxValue
                                : this.GetCellMinSpanForRow(i, leftRegion),
                            rightRegion.IsEmpty
                                ? int.MaxValue
                                : this.GetCellMinSpanForRow(i, rightRegion)
                            );

                    // Each physical row's height will be calculated as sum of the combined physical rows' heights. 
                    // All table sections which contain the table's rows will have the same number of real rows.
                    rowMapping[i] = resultingRows.Count;

                    // Folds the next rowMinSpan - 1 logical rows into this physical row and
                    // advances i past them; for example, heights 5 and 5 with a span of 2 give one
                    // row of 10.
                    for (int p = 1; p < rowMinSpan; p++)
                    {
                        lineHeight += this.source.Rows[++i].Height;
                    }

                    resultingRows.Add((float)lineHeight);
                }
            }
        }

        /// <summary>
        /// Finds the smallest number of rows, counted from rowIndex, that each cell crossing that
        /// row covers inside the region, looking only at visible columns. A result of int.MaxValue
        /// means no visible column was found.
        /// </summary>
        private int GetCellMinSpanForRow(int rowIndex, TableRegion region)
        {
            int startColumnIndex = region.StartColumnIndex;
            int endColumnIndex = region.EndColumnIndex;
            int rowSpan = int.MaxValue;
            for (var i = startColumnIndex; i < endColumnIndex; )
            {
                double columnWidth = this.source.Columns[i].Width;
                if (RoundedFloat.GreaterThan(columnWidth, 0))
                {
                    var cell = this.source.GetCell(rowIndex, i);
                    // The span is counted from rowIndex rather than from the cell's own start, and
                    // is cut at the region end. For example, a cell at row 2 with RowSpan 3 gives
                    // 3 for row 2, or 2 if the region ends at row 4.
                    rowSpan = Math.Min(rowSpan, Math.Min(region.EndRowIndex, cell.RowIndex + cell.RowSpan) - rowIndex);
                    if (rowSpan == 1)
                    {
                        return 1;
                    }
                    // Jumps past the cell's columns, so a cell spanning several columns is
                    // examined once.
                    i = cell.ColumnIndex + cell.ColumnSpan;
                }
                else
                {
                    i++;
                }
            }
            return rowSpan;
        }

        /// <summary>
        /// Mirrors AddRows for columns: the top region supplies the column range unless it is
        /// empty, and zero-width columns are skipped without a mapping.
        /// </summary>
        private void AddColumns(TableRegion topRegion, TableRegion bottomRegion, List<float> resultingColumns)
        {
            int startColumnIndex = topRegion.IsEmpty ? bottomRegion.StartColumnIndex : topRegion.StartColumnIndex;
            int endColumnIndex = topRegion.IsEmpty ? bottomRegion.EndColumnIndex : topRegion.EndColumnIndex;

            for (int i = startColumnIndex; i < endColumnIndex; i++)
            {
                double columnWidth = this.source.Columns[i].Width;
                if (RoundedFloat.GreaterThan(columnWidth, 0))
                {
                    // Every column that is contained in both table sections should be comprised of one or more physical columns.
                    // However each column may have different width in the different sections.
                    // Taking the minimum Span of the cells that start in this column from both sections guarantees that we 
                    // will add the minimal  needed columns to both sections.
                    int columnMinSpan =
                        Math.Min(
                            topRegion.IsEmpty
                                ? int.MaxValue
                                : this.GetCellMinSpanForColumn(i, topRegion),
                            bottomRegion.IsEmpty
                                    ? int.MaxValue
                                    : this.GetCellMinSpanForColumn(i, bottomRegion)
                            );

                    // Each physical column's width will be calculated as sum of the combined physical columns' widths. 
                    // All table sections which contain the table's columns will have the same number of real columns.
                    columnMapping[i] = resultingColumns.Count;

                    // Folds the following columnMinSpan - 1 columns into this physical column and
                    // advances i past them.
                    for (int p = 1; p < columnMinSpan; p++)
                    {
                        columnWidth += this.source.Columns[++i].Width;
                    }

                    resultingColumns.Add((float)columnWidth);
                }
            }
        }

        /// <summary>
        /// Column counterpart of GetCellMinSpanForRow: it walks the visible rows and keeps the
        /// smallest remaining column span of each covering cell within the region, returning early
        /// at 1.
        /// </summary>
        private int GetCellMinSpanForColumn(int columnIndex, TableRegion region)
        {
            int startRowIndex = region.StartRowIndex;
            int endRowIndex = region.EndRowIndex;
            int columnSpan = int.MaxValue;
            for (var i = startRowIndex; i < endRowIndex; )
            {
                double rowHeight = this.source.Rows[i].Height;
                if (RoundedFloat.GreaterThan(rowHeight, 0))
                {
                    var cell = this.source.GetCell(i, columnIndex);
                    columnSpan = Math.Min(columnSpan, Math.Min(region.EndColumnIndex, cell.ColumnIndex + cell.ColumnSpan) - columnIndex);
                    if (columnSpan == 1)
                    {
                        return 1;
                    }
                    i = cell.RowIndex + cell.RowSpan;
                }
                else
                {
                    i++;
                }
            }
            return columnSpan;
        }

        private Rectangle IntersectWithTableRegions(Rectangle cellBounds)
        {
            Rectangle intersection;

            // Regions are tried in the order body, row header, column header, corner. The first
            // one with a non-empty overlap wins, and an ArgumentException follows if none
            // overlaps.
            if (IntersectTableRegions(cellBounds, body, out intersection))
                return intersection;

            if (IntersectTableRegions(cellBounds, rowHeader, out intersection))
                return intersection;

            if (IntersectTableRegions(cellBounds, columnHeader, out intersection))
                return intersection;

            if (IntersectTableRegions(cellBounds, corner, out intersection))
                return intersection;

            throw new ArgumentException("TableCell is not contained in the provided table regions.");
        }

        private static bool IntersectTableRegions(Rectangle region1, Rectangle region2, out Rectangle intersection)
        {
            intersection = Rectangle.Intersect(region1, region2);
            // Rectangles that only touch produce a zero width or height, which counts as no
            // overlap.
            if (intersection.Width == 0 || intersection.Height == 0)
            {
                return false;
            }
            return true;
        }

        private static Rectangle RegionToRectangle(TableRegion region)
        {
            // End indexes are exclusive, so width and height are plain counts; for example,
            // columns 2 to 5 give X 2 and Width 3.
            return new Rectangle(region.StartColumnIndex, region.StartRowIndex, region.EndColumnIndex - region.StartColumnIndex, region.EndRowIndex - region.StartRowIndex);
        }

        private static Rectangle CellToRectangle(ITableCell tableCell)
        {
            return new Rectangle(tableCell.ColumnIndex, tableCell.RowIndex, tableCell.ColumnSpan, tableCell.RowSpan);
        }
        
        private static TableCellInfo RectangleToTableCellInfo(Rectangle rect)
        {
            return new TableCellInfo
            {
                ColumnIndex = rect.X,
                RowIndex = rect.Y,
                ColumnSpan = rect.Width,
                RowSpan = rect.Height,
            };
        }
    }
}
