// Stand-in for the reporting engine's group header section (Telerik.Reporting.GroupHeaderSection); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class GroupHeaderSection : GroupSection
    {
    }
}
