// Stand-in for the reporting engine's interactive state of a rendered document (Telerik.Reporting.Processing.ReportDocumentState); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Processing
{
    public class ReportDocumentState
    {
    }
}
