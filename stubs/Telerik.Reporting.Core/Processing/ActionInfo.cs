// Stand-in for the reporting engine's interactive action of a rendered page (Telerik.Reporting.Processing.ActionInfo); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Processing
{
    public class ActionInfo
    {
    }
}
