// Stand-in for the reporting engine's type of a report parameter value (Telerik.Reporting.ReportParameterType); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public enum ReportParameterType
    {
        String,
        Integer,
        Float,
        DateTime,
        Boolean,
    }
}
