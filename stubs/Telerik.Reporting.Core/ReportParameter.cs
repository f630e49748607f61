// Stand-in for the reporting engine's report parameter (Telerik.Reporting.ReportParameter); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class ReportParameter
    {
        private ReportParameterAvailableValues availableValues;

        public ReportParameter()
        {
        }

        public ReportParameter(string name, ReportParameterType type, object value)
        {
            this.Name = name;
            this.Type = type;
            this.Value = value;
        }

        public string Name { get; set; }

        public ReportParameterType Type { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public string Text { get; set; }

        public bool Visible { get; set; }

        public object Value { get; set; }

        public ReportParameterAvailableValues AvailableValues
        {
            get { return this.availableValues ?? (this.availableValues = new ReportParameterAvailableValues()); }
        }

        internal bool ShouldSerializeAvailableValues()
        {
            return this.availableValues != null && this.availableValues.DataSource != null;
        }
    }
}
