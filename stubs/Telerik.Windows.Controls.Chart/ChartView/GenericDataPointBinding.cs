// Stands in for Telerik.Windows.Controls.ChartView.GenericDataPointBinding<TElement, TResult> of Telerik UI for WPF: reads a data point's value from a bound item through a selector.
using System;

namespace Telerik.Windows.Controls.ChartView
{
    public class GenericDataPointBinding<TElement, TResult> : DataPointBinding
    {
        public GenericDataPointBinding()
            : base(null)
        {
        }

        public Func<TElement, TResult> ValueSelector { get; set; }

        public new object GetValue(object instance)
        {
            return instance is TElement element && this.ValueSelector != null ? (object)this.ValueSelector(element) : null;
        }
    }
}
