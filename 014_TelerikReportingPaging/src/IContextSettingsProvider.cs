/*
 * Supplies read-only paging settings: the page range to process, begin-of-data and end-of-data
 * flags, page size and margins, and the column count and spacing. It also gives the page header
 * and footer heights, several page counters, and flags for count-only runs, margin support,
 * vertical text alignment support and interactive layout.
 */
namespace Telerik.Reporting.Paging
{
    internal interface IContextSettingsProvider
    {
        int StartPage { get; }        
        int EndPage { get; } 
        
        bool BOF { get; }
        bool EOF { get; }

        double PageWidth { get; }
        double PageHeight { get; }

        double MarginLeft { get; }
        double MarginRight { get; }
        double MarginTop { get; }
        double MarginBottom { get; }

        double ColumnSpacing { get; }
        int ColumnCount { get; }

        double PageHeaderHeight { get; }
        double PageFooterHeight { get; }

        int ProcessedPageCount { get; }
        int OutputPageCount { get; }

        int RenderPageNumber { get; }
        int RenderPageCount { get; }
        bool CountOnly { get; }

        bool SupportsMargins { get; }
        bool SupportsVerticalTextAlignment { get; }

        bool InteractiveLayout { get; }
    }
}
