// Stand-in for the reporting engine's report model type IAction (interactive action of an item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public interface IAction
    {
    }
}
