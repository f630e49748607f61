// Stand-in for the reporting engine's report model type IExpressionContainer (holder of expression strings); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    internal interface IExpressionContainer
    {
        IEnumerable<string> GetStrings();
    }
}
