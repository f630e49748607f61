// Stand-in for the reporting engine's parameters of a report (Telerik.Reporting.ReportParameterCollection); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class ReportParameterCollection : System.Collections.ObjectModel.Collection<ReportParameter>
    {
        /// <summary>
        /// The parameter of the given name, or null.
        /// </summary>
        public ReportParameter this[string name]
        {
            get
            {
                foreach (ReportParameter parameter in this)
                {
                    if (string.Equals(parameter.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return parameter;
                    }
                }

                return null;
            }
        }
    }
}
