// Stand-in for the reporting engine's list item (Telerik.Reporting.List); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class List : Table
    {
    }
}
