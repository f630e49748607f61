// Stand-in for the reporting engine's report or report book (Telerik.Reporting.IReportDocument); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public interface IReportDocument
    {
        IEnumerable<Report> Reports { get; }
    }
}
