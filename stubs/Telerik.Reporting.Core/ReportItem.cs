// Stand-in for the reporting engine's report model type ReportItem (an item placed in a section); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public abstract class ReportItem : ReportItemBase
    {
    }
}
