// Stand-in for the reporting engine's named values shared by the renderers (Telerik.Reporting.Processing.IRenderingContext); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public interface IRenderingContext
    {
        object this[string key] { get; set; }

        IEnumerable<string> Keys { get; }
    }
}
