// Stands in for Telerik.Windows.Data.AggregateFunction of Telerik UI for WPF: a named function that a grid column computes over the values of its items.
using System;
using System.Collections.Generic;

namespace Telerik.Windows.Data
{
    public abstract class AggregateFunction
    {
        public string FunctionName { get; set; }

        public string Caption { get; set; }

        public string ResultFormatString { get; set; }

        /// <summary>
        /// Computes the function over the values that the selector reads from the items.
        /// </summary>
        public abstract object Calculate(IEnumerable<object> items, Func<object, object> selector);
    }
}
