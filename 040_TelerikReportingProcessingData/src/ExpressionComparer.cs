/*
 * Orders objects by evaluating one expression on each, within a fixed expression context, and
 * comparing the results. Setting reverse swaps the two arguments before comparing, which inverts
 * the order.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Collections.Generic;
    using Telerik.Reporting.Expressions;

    class ExpressionComparer<T> : IComparer<T>
    {
        readonly ExpressionNode expression;
        readonly object expressionContext;
        readonly bool reverse;

        public ExpressionComparer(ExpressionNode expression, object expressionContext)
            : this(expression, expressionContext, false)
        {
        }

        public ExpressionComparer(ExpressionNode expression, object expressionContext, bool reverse)
        {
            this.expression = expression;
            this.expressionContext = expressionContext;
            this.reverse = reverse;
        }

        #region IComparer<T>

        public int Compare(T x, T y)
        {
            T t1 = this.reverse ? y : x;
            T t2 = this.reverse ? x : y;

            return this.CompareRaw((object)t1, (object)t2);
        }

        #endregion

        int CompareRaw(object x, object y)
        {
            // Equal inputs return 0 and null inputs sort first, all before any evaluation. After
            // evaluation, null results also sort first.
            if (object.Equals(x, y))
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            object r1 = this.Eval(x);
            object r2 = this.Eval(y);

            if (r1 == null)
                return r2 == null ? 0 : -1;

            if (r2 == null)
                return 1;

            // The first result's CompareTo is used when it is IComparable, otherwise the second's.
            // If neither implements IComparable, an InvalidOperationException is thrown.
            if (r1 is IComparable)
                return ((IComparable)r1).CompareTo(r2);

            if (r2 is IComparable)
                return ((IComparable)r2).CompareTo(r1);

            throw new InvalidOperationException(string.Format("Cannot compare value of type {0} with {1}", r1.GetType(), r2.GetType()));
        }

        private object Eval(object x)
        {
            return this.expression.Eval(x, this.expressionContext);
        }
    }
}
