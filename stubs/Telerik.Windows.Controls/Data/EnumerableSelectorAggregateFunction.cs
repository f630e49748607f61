// Stands in for Telerik.Windows.Data.EnumerableSelectorAggregateFunction of Telerik UI for WPF: a grid aggregate that names the static extension method (and the class holding it) which aggregates the selected values.
using System;
using System.Linq;

namespace Telerik.Windows.Data
{
    public abstract class EnumerableSelectorAggregateFunction
    {
        protected abstract string AggregateMethodName { get; }

        protected virtual Type ExtensionMethodsType => typeof(Enumerable);
    }
}
