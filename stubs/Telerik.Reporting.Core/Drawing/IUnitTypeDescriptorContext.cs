// Stand-in for the reporting engine's unit conversion context (Telerik.Reporting.Drawing.IUnitTypeDescriptorContext); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public interface IUnitTypeDescriptorContext
    {
        string FormatSpecifier { get; }
    }
}
