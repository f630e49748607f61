/*
 * Pages a table along both axes with one algorithm. TableDimension works on a list of line sizes
 * and reaches the table only through ITableDimensionFacade, whose row and column versions map
 * begin, end, padding, reserved space and cell lookup to the vertical or horizontal members of
 * Table. Table keeps one dimension per axis and calls Calculate for the orientation being laid
 * out; this places lines, measures cells crossing the page end and records the body line range.
 * InitPageInfo turns those ranges into header, corner and body regions, and AddChildrenToPage
 * renders each region's cells.
 */
using Telerik.Reporting.Processing;
using Telerik.Reporting.Processing.Common;
using System.Collections.Generic;

namespace Telerik.Reporting.Paging
{
    class TableDimension
    {
        /// <summary>
        /// One TableLine per row or column, in table order. Init fills the list from the facade,
        /// and Calculate moves and resizes its entries.
        /// </summary>
        List<TableLine> lines;
        /// <summary>
        /// The three counts are copied from the facade in Init: lines in the other axis, header
        /// lines in this axis and header lines in the other axis.
        /// </summary>
        int otherDimLinesCount;
        int headerLinesCount;
        int otherDimHeaderLinesCount;
        /// <summary>
        /// Total size of this axis's header lines when they repeat on each page. Calculate sets it
        /// to 0 when the headers would fill the page, which also makes HeaderLinesPrintOnEveryPage
        /// false.
        /// </summary>
        double cornerSize;
        List<LinesKeepTogetherInfo> bodyLinesKeepTogether;
        /// <summary>
        /// Next line to place. It carries over between Calculate calls, so each page continues
        /// where the previous one stopped.
        /// </summary>
        int lineIndex;
        /// <summary>
        /// Line where the last Calculate began placing body lines. It is -1 before any calculation
        /// and after ResetCalculatedLines, and InitPageInfo then uses the whole line range.
        /// </summary>
        int startLineIndex = -1;
        /// <summary>
        /// Gap between the last line placed on this page and the page end. It is added to the end
        /// reservation passed to cells and to the table's children, and NewPage clears it.
        /// </summary>
        double reservedEnd;
        /// <summary>
        /// Set by ResetCalculatedLines. From then on GetCornerOffset returns 0, so cells in this
        /// axis are measured without the header offset.
        /// </summary>
        bool resetableDimension;

        public int StartLineIndex
        {
            get { return startLineIndex; }
        }

        public int LineIndex
        {
            get { return lineIndex; }
        }

        public double CornerSize
        {
            get { return cornerSize; }
        }

        public bool HeaderLinesPrintOnEveryPage
        {
            get
            {
                // True only when repeating headers have a positive total size, so zero-size
                // headers count as not repeating.
                return RoundedFloat.GreaterThan(cornerSize, 0);
            }
        }

        public int Count
        {
            get { return lines.Count; }
        }

        public double ReservedEnd
        {
            get { return reservedEnd; }
        }

        public TableDimension(ITableDimensionFacade tableDimensionFacade)
        {
            table = tableDimensionFacade;
        }
        
        #region Init
        /// <summary>
        /// Loads counts, keep-together ranges and line sizes from the facade and returns this. Only
        /// the first HeaderLinesCount lines add to cornerSize, and only if headers repeat; for
        /// example, header lines of 20 and 10 followed by a body line of 15 give cornerSize 30.
        /// </summary>
        public TableDimension Init()
        {
            headerLinesCount = this.table.HeaderLinesCount;
            this.bodyLinesKeepTogether = this.table.BodyLinesKeepTogether;
            otherDimLinesCount = this.table.OtherDimLinesCount;
            otherDimHeaderLinesCount = this.table.OtherDimHeaderLinesCount;

            var lineSizes = this.table.GetLines();
            this.lines = new List<TableLine>(lineSizes.Count);

            double totalSize = 0;
            int lineIndex = 0;
            foreach (double item in lineSizes)
            {
                double size = item;
                lines.Add(new TableLine(size));
                if (this.table.HeaderLinesPrintOnEveryPage && lineIndex < headerLinesCount)
                    this.cornerSize += size;
                totalSize += size;
                lineIndex++;
            }
            return this;
        }
        #endregion

        /// <summary>
        /// Starts a new page in this axis by clearing the end gap; lineIndex is kept, so layout
        /// resumes at the next unplaced line.
        /// </summary>
        public void NewPage()
        {
            reservedEnd = 0;
        }

        /// <summary>
        /// Restarts this axis at its first line and marks it resettable. Table calls this for
        /// columns on each new vertical page.
        /// </summary>
        public void ResetCalculatedLines()
        {
            this.resetableDimension = true;
            startLineIndex = -1;
            lineIndex = 0;
        }

        /// <summary>
        /// Appends a line after the loaded ones; its Begin is set only when Calculate places it.
        /// </summary>
        public void AddLine(double size)
        {
            lines.Add(new TableLine(size));
        }

        /// <summary>
        /// Returns the table's move-to-next-page adjustment when the space from the table's begin
        /// to the page end cannot hold the header lines plus the largest cell of the first body
        /// line, measured across the other axis's body lines. For example, space 50, headers 30 and
        /// first-line cells of 15 and 25 need 55, so the table moves. Otherwise it returns null.
        /// </summary>
        public Adjustment KeepWithFirstBodyCell()
        {
            double tableHeight = table.CurrentPageEnd - table.AbsoluteBegin;

            double headerSizes = 0;
            for (int i = 0; i < headerLinesCount; i++)
            {
                headerSizes += lines[i].Size;
            }
            
            if (lines.Count > headerLinesCount)
            {                
                int rowIndex = headerLinesCount;
                double dataHeight = 0;
                for (int columnIndex = otherDimHeaderLinesCount; columnIndex < otherDimLinesCount; columnIndex++)
                {
                    double currentHeight = this.table.CellAt(rowIndex, columnIndex).Size;
                    if (RoundedFloat.GreaterThan(currentHeight, dataHeight))
                        dataHeight = currentHeight;
                }
                headerSizes += dataHeight;
            }
            if (RoundedFloat.LessThan(tableHeight, headerSizes))
            {
                return table.MoveTableToBeginOfNextPage();
            }
            return null;
        }

        /// <summary>
        /// Measures a cell's item at most once per Calculate, because a spanning cell is reached
        /// from several lines. The begin reservation adds the corner offset of repeated headers,
        /// and the end reservation adds this axis's current gap.
        /// </summary>
        void CalculateCell(ITableCellDimensionFacade cell, System.Collections.ArrayList itemsMeasured)
        {
            if (!itemsMeasured.Contains(cell.Item))
            {
                cell.CalculatePage(this.table.AbsoluteBegin + this.table.PadBegin,
                                   this.table.ReservedBeginSpace + this.GetCornerOffset(),
                                   this.table.ReservedEndSpace + this.reservedEnd);
                itemsMeasured.Add(cell.Item);
            }
        }

        /// <summary>
        /// Asks the cell, with the same begin and end reservations as CalculateCell, whether its
        /// item must not be split across the page end.
        /// </summary>
        bool ShouldKeepTogetherCell(ITableCellDimensionFacade cell)
        { 
            var keepTogether = cell.ShouldKeepItemTogether(this.table.AbsoluteBegin + this.table.PadBegin,
                                   this.table.ReservedBeginSpace + this.GetCornerOffset(),
                                   this.table.ReservedEndSpace + this.reservedEnd);
            return keepTogether; 
        }

        /// <summary>
        /// Body cells are offset by the repeated header size unless this axis was reset for a new
        /// page.
        /// </summary>
        double GetCornerOffset()
        {
            if (this.resetableDimension)
                return 0;
            return this.cornerSize;
        }

        /// <summary>
        /// Walks lines from startLineIndex and returns the index of the first line that stops the
        /// page. A keep-together range starting at a line is checked first. A line that crosses
        /// pageEnd but fits within pageSize stops the walk, with the gap to pageEnd as distance. A
        /// line larger than pageSize is counted in and the walk stops after it with distance 0. For
        /// example, begin 0, pageEnd 100 and sizes 40, 40, 40 return 2 with distance 20.
        /// </summary>
        int CalculateReservedEndSpace(int startLineIndex,
                                        double begin,
                                        double pageEnd,
                                        double pageSize,
                                        out double distance)
        {
            distance = 0;
            int count = this.lines.Count;
            int lineIndex = startLineIndex;
            for (; lineIndex < count; lineIndex++)
            {
                if (LinesKeepTogether(lineIndex, begin, pageEnd, pageSize, out distance))
                    break;

                double size = lines[lineIndex].Size;
                double end = begin + size;
                if (RoundedFloat.GreaterThan(end, pageEnd))
                {
                    if (RoundedFloat.LessOrEqual(size, pageSize))
                    {
                        distance = pageEnd - begin;
                        break;
                    }
                    else
                    {
                        lineIndex++;
                        break;
                    }
                }
                else
                {
                    begin = end;
                }
            }
            return lineIndex;
        }

        /// <summary>
        /// Checks each keep-together range starting at lineIndex (EndIndex exclusive). If the range
        /// crosses pageEnd but fits in pageSize, it reports the gap to pageEnd so the range moves
        /// whole. For example, lines of 30 and 30 starting at 70 with pageEnd 100 give distance 30.
        /// A range larger than a page may split.
        /// </summary>
        bool LinesKeepTogether(int lineIndex, double begin, double pageEnd, double pageSize, out double distance)
        {
            var matchingLinesKeepTogether = this.bodyLinesKeepTogether.FindAll((LinesKeepTogetherInfo info) => { return info.StartIndex == lineIndex; });
            foreach (var rngKeepTogether in matchingLinesKeepTogether)
            {
                double cumulativeLineSize = 0;
                for (int i = rngKeepTogether.StartIndex; i < rngKeepTogether.EndIndex; i++)
                {
                    cumulativeLineSize += this.lines[i].Size;
                }
                double newEnd = begin + cumulativeLineSize;
                if (RoundedFloat.GreaterThan(newEnd, pageEnd) && RoundedFloat.LessOrEqual(cumulativeLineSize, pageSize))
                {
                    distance = pageEnd - begin;
                    return true;
                }
            }
            distance = 0;
            return false;
        } 
        
        /// <summary>
        /// Lays out one page in this axis and returns the table's client size in it. Coordinates
        /// are relative to the table's begin, and pageBegin holds the page end in those terms.
        /// </summary>
        public double Calculate()
        {
            double itemBegin = table.AbsoluteBegin;
            double currentPageBegin = table.CurrentPageBegin;
            double currentPageEnd = table.CurrentPageEnd;

            // Headers that would take the whole page or more stop repeating from this call on.
            if (RoundedFloat.GreaterOrEqual(this.cornerSize, currentPageEnd - currentPageBegin))
                this.cornerSize = 0;

            // Example: a table at 300 on a page from 500 to 800 gives offsetToBody 200, pageBegin
            // 500 and cornelBegin 200; a table starting inside the page gets cornelBegin 0.
            double offsetToBody = currentPageBegin - itemBegin;
            double pageBegin = currentPageEnd - itemBegin;
            double cornelBegin = RoundedFloat.Max(0, offsetToBody);

            // Repeated headers are moved to the top of the visible part of the page, and body
            // placement then starts after them, at the first body line or later.
            if (HeaderLinesPrintOnEveryPage)
            {
                for (int i = 0; i < headerLinesCount; i++)
                {
                    TableLine line = lines[i];

                    MoveLineTo(i, cornelBegin);

                    cornelBegin += line.Size;
                }

                if (lineIndex < headerLinesCount)
                    lineIndex = headerLinesCount;

                offsetToBody += cornerSize;
            }

            double distance;
            // First pass: find the break line and the gap before it, before any cell is measured.
            // pageBegin - offsetToBody is the space a page offers after the headers.
            int reservedEndSpace = CalculateReservedEndSpace(lineIndex,
                                                            cornelBegin,
                                                            pageBegin,
                                                            pageBegin - offsetToBody,
                                                            out distance);
            this.reservedEnd = distance;
            
            System.Collections.ArrayList itemsMeasured = new System.Collections.ArrayList();

            int numLines = lines.Count;
            // Records where this page's body lines begin; InitPageInfo uses StartLineIndex and
            // LineIndex as the body range.
            this.startLineIndex = this.lineIndex;
            while (lineIndex < numLines)
            {
                TableLine line = lines[lineIndex];

                // A line split on the previous call got Offset = Begin minus the page end. Adding
                // it places the line back by the part already printed, and clearing it applies the
                // offset only once.
                if (RoundedFloat.NotEqual(line.Offset, 0))
                {
                    cornelBegin += line.Offset;
                    line.Offset = 0;
                }

                MoveLineTo(lineIndex, cornelBegin);

                // The first line on a page is always placed. A later line ends the page at the
                // precomputed break, or when a cell starting on it may not split.
                if (lineIndex > this.startLineIndex)
                {
                    if (lineIndex >= reservedEndSpace || !LineFitsOnPage(lineIndex, pageBegin))
                    {
                        // The gap up to the page end becomes reserved, and cells spanning into the
                        // break line from earlier lines are measured against this page.
                        this.reservedEnd = pageBegin - cornelBegin;
                        foreach (ITableCellDimensionFacade cell in this.CellsAtLine(lineIndex))
                        {
                            if (cell.LineIndex < lineIndex)
                                CalculateCell(cell, itemsMeasured);
                        }
                        
                        break;
                    }
                }

                // Cells that begin before the body area or end past the page end are measured, but
                // only on the last line of their span; the line then grows to fit them.
                bool adjustLineSize = false;
                foreach (ITableCellDimensionFacade cell in this.CellsAtLine(lineIndex))
                {
                    if (!RoundedFloat.LessOrEqual(offsetToBody, cell.Begin) || !RoundedFloat.LessOrEqual(cell.End, pageBegin))
                    {
                        if (cell.LineIndex + cell.LineSpan - 1 == lineIndex)
                        {
                            adjustLineSize = true;
                            CalculateCell(cell, itemsMeasured);
                        }
                    }
                }

                if (adjustLineSize)
                {
                    this.AdjustLineSize(lineIndex);
                }

                // A line that still ends past the page end is split. Offset keeps its position for
                // the next call, its cells are measured here, and lineIndex stays on it so the
                // next page continues it.
                double lineEnd = line.End;
                if (RoundedFloat.GreaterThan(lineEnd, pageBegin))
                {
                    line.Offset = line.Begin - pageBegin;
                    foreach (ITableCellDimensionFacade cell in CellsAtLine(lineIndex))
                    {
                        CalculateCell(cell, itemsMeasured);
                    }
                    break;
                }
                else
                {
                    cornelBegin = lineEnd;
                    lineIndex++;
                }
            }

            // Lines from lineIndex on, including a split line, add their full size. For example,
            // placed lines ending at 450, a gap of 50 and two unplaced lines of 40 give 580.
            double clientSize = cornelBegin + reservedEnd;
            for (int idx = lineIndex; idx < lines.Count; idx++)
                clientSize += lines[idx].Size;
            return clientSize;
        }
        
        /// <summary>
        /// A line does not fit when a cell starting on it ends past the page end and either spans
        /// one line or must be kept together; spanning cells that may split do not block it.
        /// </summary>
        bool LineFitsOnPage(int lineIndex, double currentPageEnd)
        {
            foreach (ITableCellDimensionFacade item in this.CellsAtLine(lineIndex))
            {
                if (item.LineIndex == lineIndex)
                {
                    if (RoundedFloat.GreaterThan(item.End, currentPageEnd))
                    {
                        if (item.LineSpan == 1 || this.ShouldKeepTogetherCell(item))
                            return false;
                    }
                }
            }
            return true;
        }

        void MoveLineTo(int lineIndex, double pos)
        {            
            lines[lineIndex].Begin = pos;
            foreach (ITableCellDimensionFacade item in this.CellsAtLine(lineIndex))
            {
                double begin = 0;
                for (int i = item.LineIndex; i < lineIndex; i++)
                    begin += lines[i].Size;
                item.Begin = pos - begin;
            }
        }

        /// <summary>
        /// Grows the line to the farthest end among cells whose span ends on it, then stretches
        /// those cells to that end so they align. The line never shrinks here.
        /// </summary>
        void AdjustLineSize(int lineIndex)
        {
            TableLine line = lines[lineIndex];
            double lineEnd = line.End;
            foreach (ITableCellDimensionFacade item in this.CellsAtLine(lineIndex))
            {
                if (item.LineIndex + item.LineSpan - 1 == lineIndex)
                {
                    if (RoundedFloat.GreaterThan(item.End, lineEnd)) 
                        lineEnd = item.End;
                }
            }
            
            foreach (ITableCellDimensionFacade item in this.CellsAtLine(lineIndex))
            {
                if (item.LineIndex + item.LineSpan - 1 == lineIndex)
                    item.Size = lineEnd - item.Begin;
            }
            line.Size = lineEnd - line.Begin;
        }

        /// <summary>
        /// Yields each cell along the other axis once, stepping by CellSpan so a merged cell is not
        /// repeated. The facades reuse one adapter, so each yielded object is only valid until the
        /// next one is requested.
        /// </summary>
        IEnumerable<ITableCellDimensionFacade> CellsAtLine(int lineIndex)
        {
            int otherDimLinesCount = this.otherDimLinesCount;
            for (int otherDimLineIndex = 0; otherDimLineIndex < otherDimLinesCount; )
            {
                ITableCellDimensionFacade cell = this.table.CellAt(lineIndex, otherDimLineIndex);
                yield return cell;
                otherDimLineIndex += cell.CellSpan;
            }
        }

        ITableDimensionFacade table;
    }

    class Table : ReportItem
    {
        /// <summary>
        /// One paging state per axis: rows use the row facade and columns the column facade.
        /// </summary>
        TableDimension rows;
        TableDimension columns;
        int horizPageNo;
        int vertPageNo;
        /// <summary>
        /// Page info from the last InitPageInfo call; AddChildrenToPage renders from its regions.
        /// </summary>
        TablePageInfo tablePageInfo;

        public Processing.Table SourceTable
        {
            get
            {
                return (Processing.Table)Source;
            }
        }

        protected double ReservedBottom
        {
            get
            {
                return this.rows.ReservedEnd;
            }
        }

        private bool ShouldKeepTogether
        {
            get
            {
                return ((Processing.Table)this.Source).KeepTogether;
            }
        }

        /// <summary>
        /// Each dimension gets a facade over this table and stays empty until InitOverride calls
        /// Init.
        /// </summary>
        public Table(Processing.ProcessingElement source, PagingElementBase parent, IComposition composition)
            : base(source, parent, composition)
        {
            this.rows = new TableDimension(new RowTableDimensionFacade(this));
            this.columns = new TableDimension(new ColumnTableDimensionFacade(this));
        }

        /// <summary>
        /// Both dimensions read their line sizes and header settings from the source table here,
        /// after base initialization.
        /// </summary>
        protected override void InitOverride(InitializationContext initContext)
        {
            base.InitOverride(initContext);

            this.rows.Init();
            this.columns.Init();
        }

        /// <summary>
        /// Children are initialized with the gap after this page's last row also reserved at the
        /// bottom.
        /// </summary>
        protected override void InitVerticalSpaces(double parentReservedTop, double parentReservedBottom)
        {
            base.InitVerticalSpaces(parentReservedTop, parentReservedBottom + this.rows.ReservedEnd);
        }

        protected override void InitHorizontalSpaces(double parentReservedLeft, double parentReservedRight)
        {
            base.InitHorizontalSpaces(parentReservedLeft, parentReservedRight + this.columns.ReservedEnd);
        }

        /// <summary>
        /// A new vertical page restarts the columns from the first one, clears the rows' gap, and
        /// expands the table back to the source width. A new horizontal page only clears the
        /// columns' gap.
        /// </summary>
        public override void NewPage(Orientation orientation, double parentOffset, double parentReservedBefore, double parentReservedAfter)
        {
            if (Orientation.Vertical == orientation)
            {
                this.columns.ResetCalculatedLines();
                this.rows.NewPage();

                var src = (Processing.Table)Source;
                this.Expand(src.Measurements.Width - this.Width, 0);
            }
            else
            {
                this.columns.NewPage();
            }

            base.NewPage(orientation, parentOffset, parentReservedBefore, parentReservedAfter);
        }

        /// <summary>
        /// The source's own keep-together is tried first. If it gives no adjustment, the table can
        /// still move when its headers and first body line do not fit in this axis.
        /// </summary>
        protected override Adjustment KeepTogether(Orientation orientation)
        {
            Adjustment bottomAdjustment = null;
            if (this.ShouldKeepTogether)
            {
                bottomAdjustment = base.KeepTogether(orientation);
            }

            if (null == bottomAdjustment)
            {
                TableDimension adjustmentDimemsion;
                if (Orientation.Vertical == orientation)
                {
                    adjustmentDimemsion = this.rows;
                }
                else
                {
                    adjustmentDimemsion = this.columns;
                }
                bottomAdjustment = adjustmentDimemsion.KeepWithFirstBodyCell();
            }

            return bottomAdjustment;
        }

        /// <summary>
        /// A table with errors contributes no content length.
        /// </summary>
        protected override double CalculateContent(Orientation orientation)
        {
            double contentLength = 0;
            if (!this.HasError)
            {
                if (Orientation.Vertical == orientation)
                {
                    contentLength = this.rows.Calculate();
                }
                else
                {
                    contentLength = this.columns.Calculate();
                }
            }
            return contentLength;
        }

        /// <summary>
        /// Looks up the item index for this row and column in the source table and returns that
        /// item as a cell.
        /// </summary>
        public ITableCell CellAt(int rowIndex, int columnIndex)
        {
            Processing.Table table = (Processing.Table)this.Source;
            return (ITableCell)Items[table.CellIndexAt(rowIndex, columnIndex)];
        }

        /// <summary>
        /// Renders four regions with different offsets. The column-header region is offset by the
        /// column corner size, the row-header region by the row corner size, the corner by none,
        /// and the body by both.
        /// </summary>
        protected override void AddChildrenToPage(RectangleRF clip)
        {
            double left = (this.AbsoluteLeft + this.PadLeft);
            double top = this.AbsoluteTop + this.PadTop;

            double cornerSize = this.rows.CornerSize;
            double columnSize = this.columns.CornerSize;

            this.RenderCells(this.tablePageInfo.ColumnHeaderRegion, clip, left, top, columnSize, 0);
            this.RenderCells(this.tablePageInfo.RowHeaderRegion, clip, left, top, 0, cornerSize);
            this.RenderCells(this.tablePageInfo.CornerRegion, clip, left, top, 0, 0);
            this.RenderCells(this.tablePageInfo.BodyRegion, clip, left, top, columnSize, cornerSize);
        }

        protected override ElementPageInfo CreatePageInfoCore()
        {
            return new TablePageInfo();
        }

        /// <summary>
        /// Builds this page's regions from each dimension's StartLineIndex and LineIndex. A start
        /// of -1 means no range was recorded, so the full range 0..Count is used.
        /// </summary>
        protected override void InitPageInfo(ElementPageInfo pageInfo, RectangleRF clip)
        {
            base.InitPageInfo(pageInfo, clip);

            int cornerColumn = this.columns.StartLineIndex;
            int bodyStartColumn = this.columns.LineIndex;
            if (-1 == cornerColumn)
            {
                cornerColumn = 0;
                bodyStartColumn = this.columns.Count;
            }

            Processing.Table table = (Processing.Table)Source;
            bool shouldRenderRowHeader = this.rows.HeaderLinesPrintOnEveryPage;
            bool shouldRenderColumnHeader = this.columns.HeaderLinesPrintOnEveryPage;

            // When header columns repeat, the body range starts after them.
            if (shouldRenderColumnHeader && cornerColumn < table.RowHeaderColumnCount)
            {
                cornerColumn = table.RowHeaderColumnCount;
            }

            int cornerRow = this.rows.StartLineIndex;
            int bodyStartRow = this.rows.LineIndex;
            if (-1 == cornerRow)
            {
                cornerRow = 0;
                bodyStartRow = this.rows.Count;
            }

            if (shouldRenderRowHeader && cornerRow < table.ColumnHeaderRowCount)
            {
                cornerRow = table.ColumnHeaderRowCount;
            }

            // A body range whose start equals its end is widened by one while lines remain, so at
            // least one row or column is shown.
            if (cornerRow == bodyStartRow && bodyStartRow < table.Rows.Count)
                bodyStartRow++;

            if (cornerColumn == bodyStartColumn && bodyStartColumn < table.Columns.Count)
                bodyStartColumn++;

            tablePageInfo = (TablePageInfo)pageInfo;

            // The column-header region (top rows over the body columns) is set when rows repeat
            // headers. The row-header region (left columns beside the body rows) is set when
            // columns repeat, and the corner only when both do.
            if (shouldRenderColumnHeader || shouldRenderRowHeader)
            {
                if (shouldRenderRowHeader)
                {
                    tablePageInfo.ColumnHeaderRegion = new TableRegion()
                    {
                        StartColumnIndex = cornerColumn,
                        EndColumnIndex = bodyStartColumn,
                        StartRowIndex = 0,
                        EndRowIndex = table.ColumnHeaderRowCount,
                    };
                }

                if (shouldRenderColumnHeader)
                {
                    tablePageInfo.RowHeaderRegion = new TableRegion()
                    {
                        StartColumnIndex = 0,
                        EndColumnIndex = table.RowHeaderColumnCount,
                        StartRowIndex = cornerRow,
                        EndRowIndex = bodyStartRow,
                    };
                }

                if (shouldRenderColumnHeader)
                {
                    if (shouldRenderRowHeader)
                    {
                        tablePageInfo.CornerRegion = new TableRegion()
                        {
                            StartColumnIndex = 0,
                            EndColumnIndex = table.RowHeaderColumnCount,
                            StartRowIndex = 0,
                            EndRowIndex = table.ColumnHeaderRowCount,
                        };
                    }
                }
            }

            tablePageInfo.BodyRegion = new TableRegion()
            {
                StartColumnIndex = cornerColumn,
                EndColumnIndex = bodyStartColumn,
                StartRowIndex = cornerRow,
                EndRowIndex = bodyStartRow,
            };

            // Header rows plus body rows, and header columns plus body columns. For example, 2
            // header rows and body rows 10 to 25 give a RowCount of 17.
            tablePageInfo.RowCount = (tablePageInfo.ColumnHeaderRegion.EndRowIndex - tablePageInfo.ColumnHeaderRegion.StartRowIndex) +
                                        (tablePageInfo.BodyRegion.EndRowIndex - tablePageInfo.BodyRegion.StartRowIndex);
            tablePageInfo.ColumnCount = (tablePageInfo.RowHeaderRegion.EndColumnIndex - tablePageInfo.RowHeaderRegion.StartColumnIndex) +
                                            (tablePageInfo.BodyRegion.EndColumnIndex - tablePageInfo.BodyRegion.StartColumnIndex);
        }

        private void RenderCells(TableRegion region, RectangleRF clip, double left, double top, double reservedLeft, double reservedTop)
        {
            var cornerStartColumn = region.StartColumnIndex;
            var cornerEndColumn = region.EndColumnIndex;
            var cornerStartRow = region.StartRowIndex;
            var cornerEndRow = region.EndRowIndex;

            List<ITableCell> renderedCellList = new List<ITableCell>();
            for (int i = cornerStartRow; i < cornerEndRow; i++)
            {
                for (int j = cornerStartColumn; j < cornerEndColumn; j++)
                {
                    RenderCell(this.CellAt(i, j), clip, left, top, reservedLeft, reservedTop, renderedCellList);
                }
            }
        }

        /// <summary>
        /// A spanning cell is reached from every position it covers, so within one region it is
        /// rendered only on its first visit. The list is created per region.
        /// </summary>
        private void RenderCell(ITableCell cell, RectangleRF clip,
                                        double left, double top,
                                        double reservedLeft, double reservedTop,
                                        List<ITableCell> renderedCellList)
        {
            bool hasSpan = cell.RowSpan > 1 || cell.ColumnSpan > 1;

            if (!hasSpan || !renderedCellList.Contains(cell))
            {
                RenderCell(cell, clip, left, top, reservedLeft, reservedTop);
            }

            if (hasSpan)
            {
                renderedCellList.Add(cell);
            }
        }

        /// <summary>
        /// Adds the item using the table's reserved spaces, plus this region's top and left
        /// offsets.
        /// </summary>
        private void RenderCell(ITableCell cell, RectangleRF clip,
                                        double left, double top,
                                        double reservedLeft, double reservedTop)
        {
            cell.Item.AddToPageRecursive(clip, top,
                                            left,
                                            ReservedTopSpace + reservedTop,
                                            ReservedBottomSpace,
                                            ReservedLeftSpace + reservedLeft,
                                            ReservedRightSpace);
        }

        /// <summary>
        /// Row view for TableDimension. Lines are rows with their heights, the other axis is the
        /// columns, header lines are the column-header rows, and positions use the table's top and
        /// bottom members.
        /// </summary>
        class RowTableDimensionFacade : TableDimensionFacadeBase, ITableDimensionFacade
        {
            public string LineName
            {
                get
                {
                    return "Row";
                }
            }

            public int HeaderLinesCount
            {
                get
                {
                    return this.Source.ColumnHeaderRowCount;
                }
            }
            
            public bool HeaderLinesPrintOnEveryPage
            {
                get
                {
                    return this.Source.ColumnHeadersPrintOnEveryPage;
                }
            }

            public List<LinesKeepTogetherInfo> BodyLinesKeepTogether
            {
                get
                {
                    return this.Source.RowsKeepTogether;
                }
            }

            public int OtherDimLinesCount
            {
                get
                {
                    return this.Source.Columns.Count;
                }
            }

            public int OtherDimHeaderLinesCount
            {
                get
                {
                    return this.Source.RowHeaderColumnCount;
                }
            }

            public double AbsoluteBegin
            {
                get
                {
                    return this.Table.AbsoluteTop;
                }
            }

            public double AbsoluteEnd
            {
                get
                {
                    return this.Table.AbsoluteBottom;
                }
            }

            public double PadBegin
            {
                get
                {
                    return this.Table.PadTop;
                }
            }

            public double PadEnd
            {
                get
                {
                    return this.Table.PadBottom;
                }
            }

            public double ReservedBeginSpace
            {
                get
                {
                    return this.Table.ReservedTopSpace;
                }
            }

            public double ReservedEndSpace
            {
                get
                {
                    return this.Table.ReservedBottomSpace;
                }
            }

            public double ClientSize
            {
                get { return this.Table.ClientSize.Height; }
            }

            public double CurrentPageBegin
            {
                get { return this.Table.CurrentPageTop; }
            }

            public double CurrentPageEnd
            {
                get { return this.Table.CurrentPageBottom; }
            }

            public IList<double> GetLines()
            {
                List<double> heights = new List<double>();

                foreach (TableRow row in Source.Rows)
                {
                    heights.Add(row.Height);
                }

                return heights;
            }

            /// <summary>
            /// One adapter is reused and re-initialized on every CellAt call, so a result must be
            /// used before the next call.
            /// </summary>
            RowTableCellDimensionFacade cellAdapter = new RowTableCellDimensionFacade();
            public ITableCellDimensionFacade CellAt(int line, int otherDimLine)
            {
                cellAdapter.Init(this.Table.CellAt(line, otherDimLine));
                return cellAdapter;
            }

            /// <summary>
            /// Moving along rows means moving the whole table to the top of the next page.
            /// </summary>
            public Adjustment MoveTableToBeginOfNextPage()
            {
                return this.Table.MoveToTopOfNextPage();
            }

            public void Expand(double size)
            {
                this.Table.Expand(0, size);
            }

            public RowTableDimensionFacade(Table table)
                : base(table)
            {
            }
        }

        /// <summary>
        /// Column view that mirrors the row facade: columns are the lines, rows the other axis,
        /// row-header columns the header lines, and positions use left and right members.
        /// </summary>
        class ColumnTableDimensionFacade : TableDimensionFacadeBase, ITableDimensionFacade
        {
            public string LineName
            {
                get
                {
                    return "Column";
                }
            }

            public int HeaderLinesCount
            {
                get
                {
                    return this.Source.RowHeaderColumnCount;
                }
            }

            public bool HeaderLinesPrintOnEveryPage
            {
                get
                {
                    return this.Source.RowHeadersPrintOnEveryPage;
                }
            }

            public List<LinesKeepTogetherInfo> BodyLinesKeepTogether
            {
                get
                {
                    return this.Source.ColumnsKeepTogether;
                }
            }

            public int OtherDimLinesCount
            {
                get
                {
                    return Source.Rows.Count;
                }
            }

            public int OtherDimHeaderLinesCount
            {
                get
                {
                    return Source.ColumnHeaderRowCount;
                }
            }

            public double AbsoluteBegin
            {
                get
                {
                    return this.Table.AbsoluteLeft;
                }
            }

            public double AbsoluteEnd
            {
                get
                {
                    return this.Table.AbsoluteRight;
                }
            }

            public double PadBegin
            {
                get
                {
                    return this.Table.PadLeft;
                }
            }

            public double PadEnd
            {
                get
                {
                    return this.Table.PadRight;
                }
            }

            public double ReservedBeginSpace
            {
                get
                {
                    return this.Table.ReservedLeftSpace;
                }
            }

            public double ReservedEndSpace
            {
                get
                {
                    return this.Table.ReservedRightSpace;
                }
            }

            public double ClientSize
            {
                get { return this.Table.ClientSize.Width; }
            }

            public double CurrentPageBegin
            {
                get { return this.Table.CurrentPageLeft; }
            }

            public double CurrentPageEnd
            {
                get { return this.Table.CurrentPageRight; }
            }

            public IList<double> GetLines()
            {
                List<double> widths = new List<double>();

                foreach (TableColumn column in Source.Columns)
                {
                    widths.Add(column.Width);
                }

                return widths;
            }

            ColumnTableCellDimensionFacade cellAdapter = new ColumnTableCellDimensionFacade();
            public ITableCellDimensionFacade CellAt(int line, int otherDimLine)
            {
                // Arguments are swapped because Table.CellAt takes the row first, while here line
                // is a column.
                cellAdapter.Init(this.Table.CellAt(otherDimLine, line));
                return cellAdapter;
            }

            public Adjustment MoveTableToBeginOfNextPage()
            {
                return this.Table.MoveToLeftOfNextPage();
            }

            public void Expand(double size)
            {
                this.Table.Expand(size, 0);
            }

            public ColumnTableDimensionFacade(Table table)
                : base(table)
            {
            }
        }
    }

    /// <summary>
    /// Shared base of both facades, holding the paging table and its processing source, both set
    /// once in the constructor.
    /// </summary>
    abstract class TableDimensionFacadeBase
    {
        public TableDimensionFacadeBase(Table table)
        {
            Table = table;
            Source = table.SourceTable;
        }

        protected Table Table
        {
            get;
            private set;
        }

        protected Processing.Table Source
        {
            get;
            private set;
        }
    }
}
