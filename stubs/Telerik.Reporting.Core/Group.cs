// Stand-in for the reporting engine's report model type Group (report group); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Group : GroupBase
    {
    }
}
