// Stand-in for the reporting engine's action that shows or hides items (Telerik.Reporting.ToggleVisibilityAction); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class ToggleVisibilityAction : IAction
    {
        public ToggleVisibilityAction()
        {
            this.Targets = new List<IToggleVisibilityTarget>();
        }

        public IList<IToggleVisibilityTarget> Targets { get; private set; }
    }
}
