// Stands in for Telerik's RadDataPager: a pager over a data source's pages (Source, PageSize); it shows no page buttons.
using System.Collections;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadDataPager : Control
    {
        public IEnumerable Source { get; set; }

        public int PageSize { get; set; }
    }
}
