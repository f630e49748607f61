// Stand-in for the reporting engine's report defined in user code (Telerik.Reporting.UserReport); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class UserReport : Report
    {
    }
}
