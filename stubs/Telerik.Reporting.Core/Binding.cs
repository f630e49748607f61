// Stand-in for the reporting engine's report model type Binding (property binding of an item); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Binding
    {
        public string PropertyPath { get; set; }

        public string Expression { get; set; }
    }
}
