/*
 * Represents one node of a multidimensional grouping tree. Each member holds the data objects
 * routed to it, child members arranged in slots, and aggregate proxies keyed by alias. Data enters
 * through Accept, which stores each object and, on leaf members, feeds it to every aggregate.
 * Aggregates on inner members are merged from one slot's children the first time they are read.
 * Field lookups try an aggregate alias first and then the first stored object. The parent also
 * caches running-aggregate functions and rank-filter results by child name, so siblings share
 * them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Telerik.Reporting.Expressions;
using System.Collections;
using System.ComponentModel;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    /// <summary>
    /// A member is static only if every member-creation step from the root passed isStatic true; a
    /// dynamic or detail ancestor makes all its descendants non-static.
    /// </summary>
    [DebuggerDisplay("{this.Name} (DataMember-{this.Key})")]
    class DataMember : DataObjectBase, IDataAggregate, IHierarchicalData, ISupportsRunningAggregates, IDataGroupMember, IDataObject
    {
        /// <summary>
        /// Every object passed to Accept, in arrival order; entries may be nested DataMembers or
        /// the void placeholder, which the leaf enumeration flattens or skips.
        /// </summary>
        private readonly IList<IDataObject> rawData = new List<IDataObject>();
        /// <summary>
        /// Running-aggregate functions this member keeps for its children, keyed by a hash of child
        /// name and expression.
        /// </summary>
        private readonly IDictionary<int, IAggregateFunction> runningAggregatesMap = new Dictionary<int, IAggregateFunction>();

        public DataMember(string name, Key key, IList<DataMemberSlot> memberSlots)
        {
            this.Key = key;
            this.Name = name;
            this.memberSlots = memberSlots;
            // Starts static; CreateChild overrides this for the members it creates.
            this.IsStatic = true;
        }

        #region Properties

        public string Name { get; private set; }

        public Key Key { get; private set; }

        private Key[] path;
        public Key[] Path
        {
            get
            {
                // Built once and cached: the parent's path followed by this key, leaving out
                // Key.All. A root keyed Key.All with child 2020 and grandchild Q1 gives [2020, Q1]
                // at the grandchild.
                if (this.path == null) {
                    List<IHierarchicalData> ancestors = new List<IHierarchicalData>(((IHierarchicalData)this).Ancestors);
                    List<Key> path = new List<Key>();
                    foreach (IHierarchicalData d in ancestors) {
                        DataMember m = d as DataMember;
                        if (m != null) {
                            path.AddRange(m.Path);
                        }
                    }

                    if (!Key.Equals(Key.All))
                    {
                        path.Add(Key);
                    }

                    this.path = path.ToArray();
                }

                return this.path;
            }
        }

        /// <summary>
        /// Set only by CreateChild; null marks the root.
        /// </summary>
        public DataMember Parent { get; private set; }

        /// <summary>
        /// Null for a member built by the constructor alone, such as a root; Accept and
        /// TryGetValueForAggregate then skip aggregation.
        /// </summary>
        public IDictionary<string, IAggregateFunctionProxy> Aggregates { get; protected set; }

        public bool IsStatic { get; private set; }

        #endregion

        #region IHierarchicalData Members

        IEnumerable<IHierarchicalData> IHierarchicalData.Ancestors
        {
            get
            {
                // The root yields no ancestors, which ends the recursive path build.
                if (null == this.Parent)
                    return new IHierarchicalData[] { };

                return new DataMember[] { this.Parent };
            }
        }        

        #endregion

        /// <summary>
        /// Child members grouped by slot index; an empty list makes the member a leaf.
        /// </summary>
        private readonly IList<DataMemberSlot> memberSlots;

        public IEnumerable<DataMember> Children
        {
            get { return this.GetMembers(); }
        }

        /// <summary>
        /// Counts stored entries, including the void placeholder, so a member that received only
        /// that placeholder is not empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return this.rawData.Count == 0; }
        }

        /// <summary>
        /// Only leaves accumulate aggregates directly in Accept; inner members merge them from
        /// children on demand.
        /// </summary>
        public bool IsLeaf
        {
            get { return MemberSlots.Count == 0; }
        }

        public IList<DataMemberSlot> MemberSlots
        {
            get { return this.memberSlots; }
        } 
        
        #region IDataAggregate Members

        /// <summary>
        /// Aggregate functions see the flattened leaf data, not the direct entries.
        /// </summary>
        IEnumerable IDataAggregate.GetData()
        {
            return this.EnumerateLeafDataObjects();
        }

        #endregion

        /// <summary>
        /// Unlike the aggregate view, this returns the direct entries, including nested members and
        /// void placeholders.
        /// </summary>
        public IEnumerable<IDataObject> GetData()
        {
            return this.rawData;
        }

        private IDataObject First
        {
            get
            {
                // Throws instead of returning null, so field and property lookups fail on an empty
                // member.
                if (0 == this.rawData.Count)
                    throw new InvalidOperationException("DataMember is empty.");

                return this.rawData[0];
            }
        }

        #region Overrides of DataObjectBase

        public override object RawData
        {
            get
            {
                // Raw data of the first leaf object, or null when there are no real data rows.
                foreach (IDataObject data in this.EnumerateLeafDataObjects())
                    return data.RawData;

                return null;
            }
        }

        IEnumerable IDataGroupMember.EnumerateRawData()
        {
            foreach (IDataObject data in this.EnumerateLeafDataObjects())
            {
                yield return data.RawData;
            }
        }

        /// <summary>
        /// Depth-first: a nested DataMember is replaced by its own leaf objects and the void
        /// placeholder is dropped, so only real data rows come out.
        /// </summary>
        private IEnumerable<IDataObject> EnumerateLeafDataObjects()
        {
            foreach (IDataObject data in this.rawData)
            {
                DataMember dm = data as DataMember;
                if (null != dm)
                {
                    foreach (IDataObject rawData in dm.EnumerateLeafDataObjects())
                    {
                        yield return rawData;
                    }
                }
                else if (VoidDataObject.Instance != data)
                {
                    yield return data;
                }
            }
        }
        #endregion                
        
        /// <summary>
        /// The child is static only if both the requested flag and this member's flag are true. It
        /// is registered in the given slot, so slot must be a valid index into MemberSlots.
        /// </summary>
        public DataMember CreateChild(int slot, string name, Key key, IList<DataMemberSlot> memberSlots, IDictionary<string, IAggregateFunctionProxy> aggregates, bool isStatic)
        {
            DataMember child = new DataMember(name,key,memberSlots);
            child.Parent = this;
            child.Aggregates = aggregates;
            child.IsStatic = isStatic && IsStatic;
            this.MemberSlots[slot].Add(child);
            return child;
        }

        /// <summary>
        /// Returns what the slot's Find gives for the key; the member expressions treat null as not
        /// found and then call CreateChild.
        /// </summary>
        public DataMember FindChildAtSlot(int slot, Key key)
        {
            DataMemberSlot memberSlot = this.MemberSlots[slot];
            return memberSlot.Find(key);
        }

        /// <summary>
        /// The object is stored even when nothing is aggregated. Only leaves with aggregates
        /// accumulate. A nested DataMember is merged through its proxy of the same alias, so it
        /// must carry every alias this member has. Any other object is accumulated with the
        /// expression context. The void placeholder is stored but never aggregated.
        /// </summary>
        public void Accept(IDataObject data, object expressionContext)
        {
            rawData.Add(data);
            
            if (this.IsLeaf && null != this.Aggregates) {
                if (VoidDataObject.Instance != data) {
                    DataMember dm = data as DataMember;

                    foreach (KeyValuePair<string, IAggregateFunctionProxy> pair in this.Aggregates) {
                        string alias = pair.Key;
                        IAggregateFunctionProxy proxy = pair.Value;

                        if (null != dm) {
                            proxy.Merge(dm.Aggregates[alias]);
                        } else {
                            proxy.Accumulate(data, expressionContext);
                        }
                    }
                }
            }
        }

        public IEnumerable<DataMember> GetMembers()
        {
            // Yields children slot by slot, in slot index order.
            for (int i = 0; i < MemberSlots.Count; i++) {
                foreach (DataMember dm in MemberSlots[i]) {
                    yield return dm;
                }
            }
        }

        public IEnumerable<DataMember> GetMembers(int slot)
        {
            return MemberSlots[slot];
        }

        public IEnumerable<DataMember> GetMembers(string name)
        {
            DataMemberSlot slot = this.MemberSlots[FindSlot(name)];

            foreach (DataMember dm in slot) {
                yield return dm;
            }
        }

        /// <summary>
        /// Scans from the first slot and returns the first one whose name matches, or -1 when none
        /// does.
        /// </summary>
        private int FindSlot(string name)
        {
            for (int i = 0; i < MemberSlots.Count; i++) {
                if (MemberSlots[i].Name == name) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Per-member cache of running-aggregate results, keyed by the hash of the parent's name
        /// and the expression.
        /// </summary>
        private IDictionary<int, object> runningAggregateValuesCache;
        /// <summary>
        /// Aliases whose inner-member value has already been merged from the children, so each
        /// merge runs once per alias.
        /// </summary>
        private List<string> aggregatesCalculated;

        /// <summary>
        /// On an inner member, the first read of an alias merges each child's proxy from one slot
        /// into this member's proxy and marks the alias; later reads only return the proxy value.
        /// On a leaf, the proxy already holds the accumulated value. Returns false when there are
        /// no aggregates or the alias is unknown, so field lookup can continue.
        /// </summary>
        private bool TryGetValueForAggregate(string alias, out object value)
        {
            value = null;
            if (this.Aggregates != null) {
                if (this.aggregatesCalculated == null) {
                    this.aggregatesCalculated = new List<string>();
                }
                IAggregateFunctionProxy proxy;
                if (this.Aggregates.TryGetValue(alias, out proxy)) {
                    if (!this.IsLeaf && !this.aggregatesCalculated.Contains(alias)) {
                        // Only one slot's children are merged; the slot with the fewest members
                        // keeps the number of merges down.
                        DataMemberSlot slot = this.ChooseMemberSlot();

                        foreach (DataMember member in slot.Items) {
                            IAggregateFunctionProxy childProxy;
                            // TryGetAggregateProxy runs the child's own lazy merge first, so
                            // values build bottom-up through deeper levels.
                            member.TryGetAggregateProxy(alias, out childProxy);
                            proxy.Merge(childProxy);
                        }
                        this.aggregatesCalculated.Add(alias);
                    }
                    
                    value = proxy.GetValue();

                    return true;
                }
            }
            return false;
        }
            
		/// <summary>
		/// Returns the slot with the fewest members and stops early at a slot of one. For counts 3,
		/// 1, 2 it returns the second slot at once, and for 3, 2, 4 also the second. On ties the
		/// earlier slot is kept.
		/// </summary>
		private DataMemberSlot ChooseMemberSlot() {
			int min = int.MaxValue;
			DataMemberSlot minSlot = null;
            
			foreach (DataMemberSlot memberSlot in MemberSlots) {
			    int count = memberSlot.Count;

                if (count == 1) {//return as soon as we find a single-member slot, it's as good as it gets
                    return memberSlot;
                }

                if(count < min) {
					min = count;
					minSlot = memberSlot;
				}
			}
            
			return minSlot;
		}

        /// <summary>
        /// Order matters here. An aggregate alias hides a field of the same name in the first data
        /// object, and the base lookup is the last resort. On an empty member, any name that is not
        /// an aggregate throws through First.
        /// </summary>
        protected override bool TryGetValueOverride(string name, out object value)
        {
			if (TryGetValueForAggregate(name, out value))
			{
				return true;
			}

            if (this.First.TryGetValue(name, out value))
                return true;

            return base.TryGetValueOverride(name, out value);
        }

        /// <summary>
        /// Properties come from the first stored object, so an empty member throws.
        /// </summary>
        protected override PropertyDescriptorCollection GetPropertiesInternal()
        {
            return this.First.GetProperties();
        }

        /// <summary>
        /// The child's name, not its key, selects the entry, so all siblings with the same name
        /// share one running function.
        /// </summary>
        private bool TryGetRunningAggregateForChild(object child, ExpressionNode expression, out IAggregateFunction func)
        {
            DataMember dataMember = (DataMember)child;
            return this.runningAggregatesMap.TryGetValue(GetHashCode(dataMember.Name, expression), out func);
        }

        private void SetRunningAggregateForChild(object child, ExpressionNode expression, IAggregateFunction func)
        {
            DataMember dataMember = (DataMember)child;
            this.runningAggregatesMap[GetHashCode(dataMember.Name, expression)] = func;
        }

        /// <summary>
        /// Mixes both hashes as (17*23 + hash(name))*23 + hash(expression); only this int is stored
        /// as the key.
        /// </summary>
        private static int GetHashCode(string name, ExpressionNode exp)
        {
            int hash = 17;
            hash = hash * 23 + name.GetHashCode();
            hash = hash * 23 + exp.GetHashCode();
            return hash;
        }

        /// <summary>
        /// The expression must be a Fields node whose name evaluates to an alias, such as the Exp1
        /// references AggregateExpressionExtractor produces; the cast throws for any other node.
        /// </summary>
        private IAggregateFunction GetAggregateFunc(ExpressionNode expression)
        {
            FieldsNode aggAlias = (FieldsNode)expression;
            string aggregateName = (string) aggAlias.NameExpression.Eval(null, null);
            IAggregateFunctionProxy proxy;
            
            if (this.TryGetAggregateProxy(aggregateName, out proxy)) {
                return proxy.AggregateFunction;
            }
            
            throw new IndexOutOfRangeException("Aggregate function should be present for the running aggregate.");
        }

        /// <summary>
        /// The parent keeps one running function per child name and expression. The first time a
        /// child is asked, it merges its own aggregate into that function and caches the result.
        /// With sibling sums 5, 3 and 4 asked in that order, they get 5, 8 and 12. The order in
        /// which siblings are first asked fixes the totals, and repeat calls return the cached
        /// value without merging again.
        /// </summary>
        object ISupportsRunningAggregates.GetRunningAggregateValue(object parentObject, ExpressionNode expression)
        {
            DataMember parentDataMember = (DataMember)parentObject;

            if (this.runningAggregateValuesCache == null) {
                this.runningAggregateValuesCache = new Dictionary<int, object>();
            }

            object value;
            int hashCode = GetHashCode(parentDataMember.Name, expression);
            if (!this.runningAggregateValuesCache.TryGetValue(hashCode, out value)) {
                IAggregateFunction func = this.GetAggregateFunc(expression);
                IAggregateFunction runningFunc;
                if (!parentDataMember.TryGetRunningAggregateForChild(this, expression, out runningFunc)) {
                    // A fresh, initialised instance of the same function type starts the running
                    // total for the first child asked.
                    runningFunc = Activator.CreateInstance(func.GetType()) as IAggregateFunction;
                    runningFunc.Init();
                    parentDataMember.SetRunningAggregateForChild(this, expression, runningFunc);
                }

                runningFunc.Merge(func);
                value = runningFunc.GetValue();
                this.runningAggregateValuesCache[hashCode] = value;
            }
            return value;
        }

        /// <summary>
        /// Also runs the lazy merge, so the returned proxy holds the full value for this member.
        /// </summary>
        private bool TryGetAggregateProxy(string alias, out IAggregateFunctionProxy proxy)
        {
            if (this.Aggregates.TryGetValue(alias, out proxy)) {
                object value;
                this.TryGetValueForAggregate(alias, out value);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Delegates to the parent, which ranks this member among its siblings in the slot of the
        /// same name.
        /// </summary>
        public bool CalculateRankFilter(RankFilterExpression filter, object expressionContext)
        {
            // The root has no siblings to rank against and always passes the filter.
            if (this.Parent == null)
            {
                return true;
            }

            return this.Parent.CalculateRankFilter(filter, this, expressionContext);
        }

        /// <summary>
        /// Per-filter cache of ranked sibling lists, created on first use; keys are
        /// RankFilterExpression instances.
        /// </summary>
        private Hashtable extendedValues;

        private Hashtable ExtendedValues
        {
            get
            {
                return this.extendedValues ?? (this.extendedValues = new Hashtable());
            }
        }

        /// <summary>
        /// Ranks once per filter and child name. All children in the slot named like the member are
        /// ranked, the surviving list is cached, and each later call only checks membership. With a
        /// filter that keeps three of five siblings, the first call ranks all five, and each
        /// sibling then passes only if it is among the kept three.
        /// </summary>
        private bool CalculateRankFilter(RankFilterExpression filter, DataMember member, object expressionContext)
        {
            IDictionary<string, List<DataMember>> memberMap = (IDictionary<string, List<DataMember>>)this.ExtendedValues[filter];
            if (memberMap == null)
            {
                memberMap = new Dictionary<string, List<DataMember>>();
                this.ExtendedValues[filter] = memberMap;
            }
            List<DataMember> dataMembers;
            if (!memberMap.TryGetValue(member.Name, out dataMembers))
            {
                IEnumerable<DataMember> members = this.GetMembers(member.Name);
                RankingDataEnumerable<DataMember> rankedMembers = new RankingDataEnumerable<DataMember>(members, filter, expressionContext);
                dataMembers = new List<DataMember>(rankedMembers);
                memberMap[member.Name] = dataMembers;
            }

            return dataMembers.Contains(member);
        }
    }
}
