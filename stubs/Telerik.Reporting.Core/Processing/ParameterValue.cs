// Stand-in for the reporting engine's available value of a processed report parameter (Telerik.Reporting.Processing.ParameterValue); only the members the engine parts in
// this repository use.
using System;

namespace Telerik.Reporting.Processing
{
    public class ParameterValue
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
