// Stands in for Telerik.Windows.Data.EnumerableSelectorAggregateFunction of Telerik UI for WPF: a grid aggregate that names the static extension method (and the class holding it) which aggregates the selected values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Telerik.Windows.Data
{
    public abstract class EnumerableSelectorAggregateFunction : AggregateFunction
    {
        protected abstract string AggregateMethodName { get; }

        protected virtual Type ExtensionMethodsType => typeof(Enumerable);

        /// <summary>
        /// Calls the named static method that takes the items and a selector of double values.
        /// </summary>
        public override object Calculate(IEnumerable<object> items, Func<object, object> selector)
        {
            var method = this.ExtensionMethodsType.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .Where(m => m.Name == this.AggregateMethodName && m.IsGenericMethodDefinition && m.GetParameters().Length == 2)
                .Select(m => m.MakeGenericMethod(typeof(object)))
                .FirstOrDefault(m => m.GetParameters()[1].ParameterType == typeof(Func<object, double>));
            if (method == null)
            {
                throw new InvalidOperationException(this.AggregateMethodName + " takes no items and double selector.");
            }

            Func<object, double> valueSelector = item => Convert.ToDouble(selector(item));
            return method.Invoke(null, new object[] { items, valueSelector });
        }
    }
}
