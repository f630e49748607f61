// Stand-in for the reporting engine's text and image measuring context (Telerik.Reporting.Processing.IMeasureContext); plain form, only the members the paging and
// rendering parts in this repository use.
using System;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public interface IMeasureContext : IDisposable
    {
        /// <summary>
        /// Whether text is always split into lines when measured.
        /// </summary>
        bool AlwaysSplitText { get; set; }

        double CalculateLineHeight(IFont font);
    }
}
