/*
 * Wraps a sequence so that enumerating it yields only the items for which a filter expression is
 * true. The expression is evaluated against each item and a shared expression context.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    internal class FilteringDataEnumerable<T> : IEnumerable<T>
    {
        #region Constructor 

        private IEnumerable<T> source;
        private ExpressionNode filterExpression;
        private readonly object expressionContext;

        public FilteringDataEnumerable(IEnumerable<T> source, ExpressionNode filterExpression, object expressionContext)
        {
            this.source = source;
            this.filterExpression = filterExpression;
            this.expressionContext = expressionContext;
        }
        #endregion

        #region IEnumerable<T> Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        public IEnumerator<T> GetEnumerator()
        {
            // Filtering is lazy and repeats on every enumeration, so the source and the expression
            // are read again each time.
            return this.FilterData().GetEnumerator();
        }

        private IEnumerable<T> FilterData()
        {
            foreach (T data in this.source)
            {
                if (this.Filter(data))
                {
                    yield return data;
                }
            }            
        }

        private bool Filter(object data)
        {
            // With no expression every item passes. The result goes through Convert.ToBoolean, so
            // null counts as false and a non-boolean string such as "yes" throws a
            // FormatException.
            return (null == this.filterExpression) || Convert.ToBoolean(this.filterExpression.Eval(data, this.expressionContext));
        }
        #endregion
    }
}
