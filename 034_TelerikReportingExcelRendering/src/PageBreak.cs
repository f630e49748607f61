namespace Telerik.Reporting.ExcelRendering
{
    using System;

    /// <summary>
    /// Page break location in Excel
    /// </summary>
    [Flags]
    public enum PageBreak
    {
        /// <summary>
        /// Flags: Before and After can be combined; BeforeAndAfter is both.
        /// </summary>
        None = 0,
        Before = 1,
        After = 2,
        BeforeAndAfter = Before | After
    }
}
