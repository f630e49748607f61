/*
 * Takes one snapshot of paging settings from a provider and derives the page geometry from it. The
 * constructor normalises the page range, then drops margins and then header and footer heights
 * that would leave no room. It then computes the client area and the column width, in that order,
 * because each step uses the result before it. Only the processed, output and render page-number
 * counters stay writable afterwards.
 */
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.Paging
{
    class ContextSettings
    {
        public const string SupportsMarginsKey = "SupportsMargins";
        public const string SupportsVerticalTextAlignmentKey = "SupportsVerticalTextAlignment";
        
        public readonly int StartPage;
        public readonly int EndPage;

        /// <summary>
        /// ColumnCount, SupportsMargins and SupportsVerticalTextAlignment have initialisers, but
        /// the constructor always overwrites all three with provider values.
        /// </summary>
        public readonly int ColumnCount = 1;
        public readonly bool BOF;
        public readonly bool EOF;
        public readonly bool SupportsMargins = true;
        public readonly bool SupportsVerticalTextAlignment = true;

        public readonly double PageWidth;
        public readonly double PageHeight;

        public readonly double MarginLeft;
        public readonly double MarginRight;
        public readonly double MarginTop;
        public readonly double MarginBottom;

        public readonly double ColumnSpacing;
        public readonly double PageHeaderHeight;
        public readonly double PageFooterHeight;

        public int ProcessedPageCount;
        public int OutputPageCount;
        public int RenderPageNumber;
        public readonly int RenderPageCount;
        public readonly bool CountOnly;

        public readonly double ClientWidth;
        public readonly double ClientHeight;
        public readonly double ColumnWidth;
        public readonly bool InteractiveLayout;

        public ContextSettings(IContextSettingsProvider provider)
        {
            this.StartPage = provider.StartPage;
            this.EndPage = provider.EndPage;

            // Negative pages become 0, a start of 0 forces the end to 0, and a nonzero end below
            // the start is raised to the start. For example, start 5 and end 3 gives 5 to 5, while
            // start 5 and end 0 keeps the end at 0.
            if (this.StartPage < 0)
            {
                this.StartPage = 0;
            }

            if (this.EndPage < 0) 
            {
                this.EndPage = 0;
            }

            if (this.StartPage == 0)
            {
                this.EndPage = 0;
            }
            else if (this.EndPage != 0 && this.StartPage > this.EndPage)
            {
                this.EndPage = this.StartPage;
            }

            this.BOF = provider.BOF;
            this.EOF = provider.EOF;
            this.ProcessedPageCount = provider.ProcessedPageCount;
            this.OutputPageCount = provider.OutputPageCount;
            this.RenderPageNumber = provider.RenderPageNumber;
            this.RenderPageCount = provider.RenderPageCount;
            this.CountOnly = provider.CountOnly;
            this.SupportsMargins = provider.SupportsMargins;
            this.SupportsVerticalTextAlignment = provider.SupportsVerticalTextAlignment;

            this.PageWidth = provider.PageWidth;
            this.PageHeight = provider.PageHeight;

            this.MarginLeft = provider.MarginLeft;
            this.MarginRight = provider.MarginRight;
            this.MarginTop = provider.MarginTop;
            this.MarginBottom = provider.MarginBottom;

            this.InteractiveLayout = provider.InteractiveLayout;

            // Margins that together meet or exceed the page size are dropped as a pair. For
            // example, page height 100 with top 60 and bottom 40 zeroes both, so the client height
            // becomes the full 100.
            if (RoundedFloat.GreaterOrEqual(this.MarginTop + this.MarginBottom, this.PageHeight))
            {
                this.MarginTop = 0;
                this.MarginBottom = 0;
            }

            if (RoundedFloat.GreaterOrEqual(this.MarginLeft + this.MarginRight, this.PageWidth))
            {
                this.MarginLeft = 0;
                this.MarginRight = 0;
            }

            this.ClientWidth = this.PageWidth - (this.MarginLeft + this.MarginRight);
            this.ClientHeight = this.PageHeight - (this.MarginTop + this.MarginBottom);


            // The header and footer check compares against ClientHeight, so it must come after the
            // margin adjustment above.
            this.PageHeaderHeight = provider.PageHeaderHeight;
            this.PageFooterHeight = provider.PageFooterHeight;
            if (RoundedFloat.GreaterOrEqual(this.PageHeaderHeight + this.PageFooterHeight, this.ClientHeight))
            {
                this.PageHeaderHeight = 0;
                this.PageFooterHeight = 0;
            }

            this.ColumnSpacing = provider.ColumnSpacing;
            this.ColumnCount = provider.ColumnCount;

            // Spacing counts only the gaps between columns. For example, client width 200 with 3
            // columns and spacing 10 gives (200 - 20) / 3 = 60.
            var totalSpacing = this.ColumnSpacing * (this.ColumnCount - 1);
            this.ColumnWidth = (this.ClientWidth - totalSpacing) / this.ColumnCount;
        }
    }
}
