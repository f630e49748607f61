// Stand-in for the reporting engine's report model type ReportSectionBase (base of the report sections); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public abstract class ReportSectionBase : ReportItemBase
    {
    }
}
