// Stand-in for the reporting engine's group footer section (Telerik.Reporting.GroupFooterSection); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class GroupFooterSection : GroupSection
    {
    }
}
