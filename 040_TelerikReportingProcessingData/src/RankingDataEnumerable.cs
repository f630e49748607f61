/*
 * Applies a top or bottom rank filter to a sequence of data objects. With a filter set, each
 * enumeration first sorts the whole input by the filter's expression, descending for top and
 * ascending for bottom. It then works out how many distinct values to keep and yields items up to
 * that many distinct values, so ties at the cut-off stay in. Without a filter the input passes
 * through unchanged.
 */
namespace Telerik.Reporting.Processing.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Telerik.Reporting.Expressions;

    #region RankingDataEnumerable<TDataObject>

    class RankingDataEnumerable<TDataObject> : IEnumerable<TDataObject>
        where TDataObject : IDataObject
    {
        readonly IEnumerable<TDataObject> dataMembers;
        readonly object expressionContext;
        readonly RankFilterExpression rankFilterExpression;

        public RankingDataEnumerable(IEnumerable<TDataObject> dataMembers, RankFilterExpression rankFilterExpression, object expressionContext)
        {
            this.dataMembers = dataMembers;
            this.rankFilterExpression = rankFilterExpression;
            this.expressionContext = expressionContext;
        }

        #region IEnumerable<TDataObject>

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public IEnumerator<TDataObject> GetEnumerator()
        {
            IEnumerable<TDataObject> enumerable = this.dataMembers;

            if (this.rankFilterExpression != null)
            {
                // Sorting comes first because counting and taking distinct values below only
                // compare neighbours, which requires equal values to be adjacent.
                enumerable = this.Order(enumerable);

                ExpressionComparer<TDataObject> comparer = this.CreateComparer();
                int count = this.Rank(enumerable, comparer);

                enumerable = TakeUnique(enumerable, comparer, count);
            }

            return enumerable.GetEnumerator();
        }

        #endregion

        private int Rank(IEnumerable<TDataObject> enumerable, IComparer<TDataObject> comparer)
        {
            ExpressionNode argument = this.rankFilterExpression.Value;
            // The rank value is evaluated with no data object, only in the expression context, and
            // anything other than an Int32 throws.
            object rankNumber = argument.Eval(null, this.expressionContext);
            if (!(rankNumber is Int32))
            {
                throw new InvalidOperationException("Value of Top/Bootom filters should evaluate to Integer.");
            }
            int count = (int)rankNumber;

            RankType rankType = this.rankFilterExpression.RankType;
            if (rankType == RankType.BottomPercentage || rankType == RankType.TopPercentage)
            {
                int n = CountUnique(enumerable, comparer);
                // For percentages, the count becomes a share of the distinct values, rounded half
                // up and never below 1. For example, 7 distinct values at 30 percent gives 7 * 30
                // / 100.0 = 2.1, plus 0.5 is 2.6, truncated to 2. Even 0 percent keeps one value.
                count = Math.Max(1, (int)(0.5 + (n * count / 100.0)));
            }

            return count;
        }

        private IEnumerable<TDataObject> Order(IEnumerable<TDataObject> enumerable)
        {
            List<TDataObject> list = new List<TDataObject>(enumerable);
            list.Sort(new DataMemberOrderComparer<TDataObject>(
                    new OrderByExpression[] { CreateOrderByExpression() }
                    , this.expressionContext));

            return list;
        }

        private OrderByExpression CreateOrderByExpression()
        {
            ExpressionNode exp = this.rankFilterExpression.Expression;
            RankType rankType = this.rankFilterExpression.RankType;
            // TopN and TopPercentage sort descending so the largest values come first; the bottom
            // types sort ascending.
            OrderType orderType = (rankType == RankType.TopN || rankType == RankType.TopPercentage) ? OrderType.Descending : OrderType.Ascending;

            return new OrderByExpression(exp, orderType);
        }

        private ExpressionComparer<TDataObject> CreateComparer()
        {
            return new ExpressionComparer<TDataObject>(this.rankFilterExpression.Expression, this.expressionContext);
        }

        static int CountUnique(IEnumerable<TDataObject> enumerable, IComparer<TDataObject> comparer)
        {
            int unique = 0;
            // Starting from the default value, each change of compared value between neighbours
            // counts one more distinct value.
            TDataObject prev = default(TDataObject);

            foreach (TDataObject item in enumerable)
            {
                if (comparer.Compare(prev, item) != 0)
                {
                    unique++;
                    prev = item;
                }
            }

            return unique;
        }

        static IEnumerable<TDataObject> TakeUnique(IEnumerable<TDataObject> enumerable, IComparer<TDataObject> comparer, int count)
        {
            int rank = 0;
            TDataObject prev = default(TDataObject); 

            foreach (TDataObject item in enumerable)
            {
                if (comparer.Compare(prev, item) != 0)
                {
                    prev = item;
                    // Rank grows with each new distinct value, and the loop stops at the first
                    // item of value number count + 1, so every item sharing the last kept value is
                    // still yielded. For example, values 9, 9, 8, 7 with count 2 yield 9, 9, 8.
                    if (++rank > count)
                    {
                        break;
                    }
                }

                yield return item;
            }
        }
    }

    #endregion
}
