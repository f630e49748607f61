// Stand-in for the reporting engine's options of a registered property (Telerik.Reporting.ReportPropertyFlags); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting
{
    [Flags]
    public enum ReportPropertyFlags
    {
        None = 0,
        Inherited = 1,
    }
}
