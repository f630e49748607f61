// Stand-in for the reporting engine's report model type Filter (data filter); only the members
// the engine parts in this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting
{
    public class Filter
    {
        public Filter()
        {
        }

        public Filter(string expression, FilterOperator @operator, object value)
        {
            this.Expression = expression;
            this.Operator = @operator;
            this.Value = value;
        }

        public string Expression { get; set; }

        public FilterOperator Operator { get; set; }

        public object Value { get; set; }
    }
}
