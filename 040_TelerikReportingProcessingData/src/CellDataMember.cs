/*
 * Builds the data member for a cell that sits where several ancestor members cross, such as a row
 * group and a column group. Its key is combined from the ancestors' keys. On construction it
 * accepts, with the given expression context, each data object that appears in the data of all
 * non-static ancestors, matched by reference. When no object is shared it accepts the void data
 * object once, so at least one object is always accepted.
 */
using System.Collections.Generic;

using Telerik.Reporting.Expressions;

using IHierarchicalData = Telerik.Reporting.Processing.Expressions.IHierarchicalData;

namespace Telerik.Reporting.Processing.Data
{
    internal class CellDataMember : DataMember, IHierarchicalData
    {
        readonly IList<DataMember> ancestors;
        readonly object expressionContext;

        #region IHierarchicalData Members

        /// <summary>
        /// Yields the ancestors in the order of the list given to the constructor.
        /// </summary>
        IEnumerable<IHierarchicalData> IHierarchicalData.Ancestors
        {
            get
            {
                foreach (DataMember instance in ancestors)
                {
                    yield return instance;
                }
            }
        }
        #endregion

        static Key CellDataMemberKey(IEnumerable<DataMember> ancestors)
        {
            // Passes the ancestors' keys in list order, along with the seed 17, to Key.Combine; a
            // null list gives an empty key sequence.
            return Key.Combine(GetKeys(ancestors), 17);
        }

        static IEnumerable<Key> GetKeys(IEnumerable<DataMember> dataMembers)
        {
            if (null != dataMembers)
            {
                foreach (DataMember dm in dataMembers)
                {
                    yield return dm.Key;
                }
            }
        }

        /// <summary>
        /// Init runs last so that ancestors, expression context and aggregates are all set before
        /// the first data object is accepted.
        /// </summary>
        public CellDataMember(IList<DataMember> ancestors, IDictionary<string, IAggregateFunctionProxy> aggregates, object expressionContext)
            : base("CellDataMember", CellDataMemberKey(ancestors), new DataMemberSlot[0])
        {
            this.ancestors = ancestors;
            this.expressionContext = expressionContext;
            this.Aggregates = aggregates;
            this.Init();
        }

        void Init()
        {
            bool anyDataObject = false;
            foreach (IDataObject dataObject in GetIntersectedData(ancestors))
            {
                this.Accept(dataObject, expressionContext);
                anyDataObject = true;
            }

            if (!anyDataObject)
            {
                this.Accept(VoidDataObject.Instance, expressionContext);
            }
        }

        static IEnumerable<IDataObject> GetIntersectedData(IList<DataMember> memberSet)
        {
            // The list must not be empty, since member 0 is read without a check. A static member
            // 0 is replaced by the first non-static member's data instead of being intersected, so
            // [static A, B, C] gives B ∩ C, while [A, static B, C] gives A ∩ C. When every member
            // is static, member 0's data is returned.
            IEnumerable<IDataObject> enumerable = memberSet[0].GetData();
            bool isEmpty = memberSet[0].IsStatic;
            for (int i = 1; i < memberSet.Count; ++i)
            {
                bool isStatic = memberSet[i].IsStatic;
                if (!isStatic)
                {
                    if (isEmpty)
                    {
                        enumerable = memberSet[i].GetData();
                        isEmpty = false;
                    }
                    else
                    {
                        enumerable = Intersect(enumerable, memberSet[i].GetData());
                    }
                }
            }

            return enumerable;
        }

        /// <summary>
        /// Runs lazily as a nested loop, enumerating enumerable2 again for each item of
        /// enumerable1. Matching is by reference, not Equals, and an object present twice in
        /// enumerable2 is yielded twice.
        /// </summary>
        static IEnumerable<IDataObject> Intersect(IEnumerable<IDataObject> enumerable1, IEnumerable<IDataObject> enumerable2)
        {
            foreach (IDataObject m1 in enumerable1)
            {
                foreach (IDataObject m2 in enumerable2)
                {
                    if (object.ReferenceEquals(m1, m2))
                    {
                        yield return m1;
                    }
                }
            }
        }
    }
}
