// Stand-in for the reporting engine's report model type ReportSource (source a report is taken from); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public abstract class ReportSource : IExpressionContainer
    {
        IEnumerable<string> IExpressionContainer.GetStrings()
        {
            yield break;
        }
    }
}
