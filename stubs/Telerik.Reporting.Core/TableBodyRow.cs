// Stand-in for the reporting engine's table body row (Telerik.Reporting.TableBodyRow); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class TableBodyRow
    {
    }
}
