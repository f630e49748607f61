// Stand-in for the reporting engine's report model type GroupSection (group header or footer section); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class GroupSection : ReportSectionBase
    {
    }
}
