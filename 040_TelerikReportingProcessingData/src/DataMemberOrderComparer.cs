/*
 * Orders data objects by a list of order-by expressions, with one ExpressionComparer per
 * expression evaluated in the given context. Comparison goes key by key: the first comparer that
 * finds a difference decides, and objects equal on every key compare as 0.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data
{
    internal class DataMemberOrderComparer<T> : IComparer<T> where T : IDataObject
    {
        private readonly IList<ExpressionComparer<T>> comparers;

        public DataMemberOrderComparer(IList<OrderByExpression> orderByExpressions, object expressionContext)
        {
            this.comparers = new List<ExpressionComparer<T>>(orderByExpressions.Count);
            for (int i = 0; i < orderByExpressions.Count; i++)
            {
                OrderByExpression orderExpression = orderByExpressions[i];
                // Only the Descending order type sets the flag; any other order type counts as
                // ascending.
                this.comparers.Add(new ExpressionComparer<T>(orderExpression.Expression, expressionContext, orderExpression.OrderType == OrderType.Descending));
            }
        }

        #region IComparer<T> Members

        int IComparer<T>.Compare(T x, T y)
        {
            foreach (ExpressionComparer<T> comparer in this.comparers)
            {
                int tmp;
                if (0 != (tmp = comparer.Compare(x, y)))
                {
                    return tmp;
                }
            }

            return 0;
        }

        #endregion
    }
}
