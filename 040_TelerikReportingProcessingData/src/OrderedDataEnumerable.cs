/*
 * Enumerates a source in sorted order, by default through a DataMemberOrderComparer built from
 * order-by expressions. Each enumeration rebuilds the sorted list from the source, and a null
 * comparer passes the source through unchanged.
 */
using System.Collections;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing.Data
{
    internal class OrderedDataEnumerable<T> : IEnumerable<T> where T : IDataObject
    {
        private readonly IEnumerable<T> source;
        private readonly IComparer<T> comparer;

        public OrderedDataEnumerable(IEnumerable<T> source, IList<OrderByExpression> orderByExpressions, object expressionContext)
            : this(source, new DataMemberOrderComparer<T>(
                orderByExpressions, 
                expressionContext))
        {
            
        }

        public OrderedDataEnumerable(IEnumerable<T> source, IComparer<T> comparer)
        {
            this.source = source;
            this.comparer = comparer;
        }

        #region IEnumerable<T> Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            IEnumerable<T> enumerable = this.source;

            if (null != this.comparer)
            {
                List<T> sortedList = new List<T>();
               
               foreach (T value in this.source)
               {
                  // Binary insertion: BinarySearch returns the index of an equal element, or the
                  // complement of the insertion point, which ~ turns back into an index. Inserting
                  // 3 into [1, 4] gives ~1, so 3 goes in at index 1. Equal keys may not keep
                  // source order.
                  int num = sortedList.BinarySearch(value, this.comparer);
                  if (num < 0)
                     num = ~num;
                  sortedList.Insert(num, value);
               }
                enumerable = sortedList;
            }

            return enumerable.GetEnumerator();
        }

        #endregion
    }
}
