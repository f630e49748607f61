using System.Collections.Generic;

using Telerik.Reporting.Processing;

namespace Telerik.Reporting.Paging
{
    /// <summary>
    /// Represents a table dimension - row or column.
    /// </summary>
    internal interface ITableDimensionFacade
    {
        /// <summary>
        /// 'Row' or 'Column'.
        /// </summary>
        string LineName { get; }

        /// <summary>
        /// Returns the number of header lines - before or after (depending on the corresponding flag).
        /// </summary>
        int HeaderLinesCount { get; }

        /// <summary>
        /// True if the header lines before should be printed on every page. If false - they are printed on the first page only
        /// </summary>
        bool HeaderLinesPrintOnEveryPage { get; }

        /// <summary>
        /// The information about the body lines to be kept together.
        /// </summary>
        List<LinesKeepTogetherInfo> BodyLinesKeepTogether { get; }
        
        /// <summary>
        /// The number of body lines in the other dimension.
        /// </summary>
        int OtherDimLinesCount { get; }

        /// <summary>
        /// The number of header lines in the other dimension.
        /// </summary>
        int OtherDimHeaderLinesCount { get; }

        /// <summary>
        /// The absolute begin of the dimension.
        /// </summary>
        double AbsoluteBegin { get; }

        /// <summary>
        /// The absolute end of the dimension.
        /// </summary>
        double AbsoluteEnd { get; }

        /// <summary>
        /// The reserved space for the start of border or padding.
        /// </summary>
        double PadBegin { get; }

        /// <summary>
        /// The reserved space for the end of the border or padding.
        /// </summary>
        double PadEnd { get; }

        /// <summary>
        /// The offset reserved space for the start border or padding.
        /// </summary>
        double ReservedBeginSpace { get; }

        /// <summary>
        /// The offset reserved space for the end border or padding.
        /// </summary>
        double ReservedEndSpace { get; }

        /// <summary>
        /// Gets the client size of the dimension.
        /// </summary>
        double ClientSize { get; }

        /// <summary>
        /// Gets the page begin of the user area.
        /// </summary>
        double CurrentPageBegin { get; }

        /// <summary>
        /// Returns the page end of the user area.
        /// </summary>
        double CurrentPageEnd { get; }

        /// <summary>
        /// Returns all the table cells (for all tables) belonging to this dimension.
        /// </summary>
        IList<double> GetLines();
        
        /// <summary>
        /// Returns a table cell of the table corresponding to the specified line in the current dimension and to a line in the other dimension.
        /// </summary>
        ITableCellDimensionFacade CellAt(int line, int otherDimLine);

        /// <summary>
        /// Moves the whole table to be printed on the next page in vertical/horizontal dimension.
        /// </summary>
        Adjustment MoveTableToBeginOfNextPage();

        /// <summary>
        /// Expands the table container to fit the current size.
        /// </summary>
        void Expand(double size);
    }
}
