// Stand-in for the reporting engine's style selector by item type (Telerik.Reporting.Drawing.TypeSelector); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class TypeSelector
    {
        public Type Type { get; set; }

        /// <summary>
        /// The report item type of the given name, from this assembly's Telerik.Reporting namespace.
        /// </summary>
        public static Type Lookup(string name)
        {
            return typeof(ReportItemBase).Assembly.GetType("Telerik.Reporting." + name, false, true);
        }
    }
}
