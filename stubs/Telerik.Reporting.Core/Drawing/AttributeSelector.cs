// Stand-in for the reporting engine's style selector by attribute (Telerik.Reporting.Drawing.AttributeSelector); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class AttributeSelector : TypeSelector
    {
    }
}
