// Stand-in for the reporting engine's page break placement of a section or group (Telerik.Reporting.PageBreak); only the values the engine parts in this
// repository use.
using System;

namespace Telerik.Reporting
{
    [Flags]
    public enum PageBreak
    {
        None = 0,
        Before = 1,
        After = 2,
        BeforeAndAfter = Before | After
    }
}
