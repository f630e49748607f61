// Stand-in for the reporting engine's parent link of report objects (Telerik.Reporting.IReportObjectHierarchy); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting
{
    public interface IReportObjectHierarchy
    {
        ReportObject Parent { get; }
    }
}
