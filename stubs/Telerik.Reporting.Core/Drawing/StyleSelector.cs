// Stand-in for the reporting engine's style selector by style name (Telerik.Reporting.Drawing.StyleSelector); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class StyleSelector : TypeSelector
    {
    }
}
