// Stand-in for the reporting engine's item whose visibility an action toggles (Telerik.Reporting.IToggleVisibilityTarget); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public interface IToggleVisibilityTarget
    {
        string Name { get; }
    }
}
