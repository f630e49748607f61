/*
 * Defines a node in a query tree. Each node holds child nodes, an optional filter, rank filters,
 * sort expressions and aggregate measures. The fluent Having, HavingRank, OrderBy and Calculate
 * methods parse expression text and return the node itself. Accept pushes one data object down the
 * tree: the subclass finds or makes the member for that data, and the node then recurses into each
 * child. When members are enumerated, the node wraps the sequence in filtering, ranking and
 * ordering layers, in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    abstract class MemberExpression : IDataMemberEnumerable
    {
        protected MemberExpression(string name, object expressionContext)
        {
            this.Children = new MemberExpressionCollection(this);
            this.OrderByExpressions = new List<OrderByExpression>();
            this.RankFilterExpressions = new List<RankFilterExpression>();

            this.Name = name;
            this.ExpressionContext = expressionContext;
        }

        public IList<MemberExpression> Children { get; private set; }

        public MemberExpression Parent { get; private set; }

        public string Name { get; protected set; }

        public object ExpressionContext { get; private set; }

        public ExpressionNode FilterExpression { get; set; }

        public List<RankFilterExpression> RankFilterExpressions { get; protected set; }

        public List<OrderByExpression> OrderByExpressions { get; private set; }

        public IList<MeasureDef> Measures { get; set; }

        IEnumerator<DataMember> IDataMemberEnumerable.GetEnumerator(IEnumerable<DataMember> enumerable)
        {
            // The layers are applied innermost first. The filter drops members before ranking sees
            // them, the rank filters are applied one after another in list order, and ordering
            // runs last over the members that remain.
            if (null != this.FilterExpression)
            {
                enumerable = new FilteringDataEnumerable<DataMember>(enumerable, this.FilterExpression, this.ExpressionContext);
            }

            if (this.RankFilterExpressions != null)
            {
                foreach (var expr in this.RankFilterExpressions)
                {
                    enumerable = new RankingDataEnumerable<DataMember>(enumerable, expr, this.ExpressionContext);
                }
            }

            if (this.OrderByExpressions != null && this.OrderByExpressions.Count > 0)
            {
                enumerable = new OrderedDataEnumerable<DataMember>(enumerable, this.OrderByExpressions, this.ExpressionContext);
            }

            return enumerable.GetEnumerator();
        }

        protected abstract DataMember GetMember(DataMember parent, int slot, IDataObject data);

        /// <summary>
        /// The slot passed to each child is its index in Children. A member with two child
        /// expressions therefore passes the same data to the first child with slot 0 and to the
        /// second with slot 1, and the member itself is the parent in both calls.
        /// </summary>
        public void Accept(DataMember parent, int slot, IDataObject data)
        {
            var member = GetMember(parent, slot, data);
            member.Accept(data, this.ExpressionContext);

            for (var i = 0; i < this.Children.Count; i++)
            {
                var subQuery = this.Children[i];
                subQuery.Accept(member, i, data);
            }
        }

        public IDictionary<string, IAggregateFunctionProxy> CreateAggregates()
        {
            return CreateAggregates(this.Measures);
        }

        /// <summary>
        /// A null measure list gives an empty dictionary. Each measure gets a new aggregate
        /// function keyed by its name, and when a name repeats only the last one is kept.
        /// </summary>
        public static IDictionary<string, IAggregateFunctionProxy> CreateAggregates(IList<MeasureDef> measures)
        {
            int count = (measures != null) ? measures.Count : 0;
            var aggregationCollection = new Dictionary<string, IAggregateFunctionProxy>(count);

            for (int i = 0; i < count; ++i)
            {
                var measure = measures[i];
                aggregationCollection[measure.Name] = measure.Aggregate.CreateAggregateFunction();
            }

            return aggregationCollection;
        }

        void OnItemAdded(MemberExpression item)
        {
            item.Parent = this;
        }

        public MemberExpression Having(string exp)
        {
            // Only one filter is allowed per node. A second call throws rather than replacing or
            // combining the first.
            if (this.FilterExpression != null)
            {
                throw new InvalidOperationException("Filter is already set");
            }

            this.FilterExpression = ReportingExpressionParser.Parse(exp);

            return this;
        }

        public MemberExpression HavingRank(string expression, RankType rank, string value)
        {
            // Both the ranked expression and the rank value are parsed as expressions. Each call
            // adds one more rank filter, and the filters are applied in the order they were added.
            RankFilterExpressions.Add(
                new RankFilterExpression(ReportingExpressionParser.Parse(expression), rank, ReportingExpressionParser.Parse(value)));
            return this;
        }

        public MemberExpression OrderBy(string exp, OrderType orderType)
        {
            OrderByExpressions.Add(
                new OrderByExpression(ReportingExpressionParser.Parse(exp), orderType));

            return this;
        }

        public MemberExpression Calculate(string alias, string exp)
        {
            // If the parsed text is not an AggregateNode, ArgumentException is thrown before
            // anything is added to Measures.
            AggregateNode agg = ReportingExpressionParser.Parse(exp) as AggregateNode;

            if (agg == null)
            {
                throw new ArgumentException("Aggregate expressions only");
            }

            return Calculate(alias, agg);
        }

        public MemberExpression Calculate(string alias, AggregateNode agg)
        {
            // The list is created on first use, so Measures stays null until the first Calculate
            // call unless it is assigned directly.
            if (Measures == null)
            {
                Measures = new List<MeasureDef>();
            }

            Measures.Add(
                new MeasureDef()
                {
                    Name = alias,
                    Aggregate = agg
                });

            return this;
        }


        class MemberExpressionCollection : Collection<MemberExpression>
        {
            readonly MemberExpression owner;

            public MemberExpressionCollection(MemberExpression owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Add also goes through InsertItem, so every added or inserted child gets this node as
            /// its Parent. SetItem and RemoveItem are not overridden: a child placed through the
            /// indexer does not get its Parent set, and a removed child keeps its Parent.
            /// </summary>
            protected override void InsertItem(int index, MemberExpression item)
            {
                base.InsertItem(index, item);

                this.owner.OnItemAdded(item);
            }
        }
    }
}
