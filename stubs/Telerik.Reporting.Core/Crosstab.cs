// Stand-in for the reporting engine's crosstab item (Telerik.Reporting.Crosstab); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Crosstab : Table
    {
    }
}
