/*
 * Describes a multidimensional query as plain data, built through fluent methods that each return
 * the object they change. A query has a column axis and a row axis, each holding a tree of member
 * definitions. It also has measures (named aggregates), a filter, rank filters and sort
 * expressions, and member definitions carry the same kinds of settings per level. String overloads
 * parse their text with ReportingExpressionParser and then delegate to the node overloads. These
 * classes only record the definition; nothing here evaluates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    internal class MultidimensionalQuery
    {
        /// <summary>
        /// A single filter; a later Where call replaces it, while rank filters accumulate in their
        /// list.
        /// </summary>
        public ExpressionNode FilterExpression { get; set; }
        public IList<RankFilterExpression> RankFilterExpressions { get; private set; }

        public IList<OrderByExpression> OrderByExpressions { get; private set; }

        #region Axis Definition

        readonly AxisDefCollection axes;

        public AxisDefCollection Axes
        {
            get { return this.axes; }
        }

        #endregion       

        public IList<MeasureDef> Measures { get; private set; }

        /// <summary>
        /// Index 0 is the column axis and index 1 the row axis, fixed by the constructor's order;
        /// inserting or removing entries in Axes shifts these.
        /// </summary>
        public AxisDef ColumnAxis 
        {
            get { return this.axes[0]; }
        }

        public AxisDef RowAxis
        {
            get { return this.axes[1]; }
        }

        public string Name { get; set; }

        public MultidimensionalQuery()
        {
            // Both axes are created up front, so ColumnAxis and RowAxis are available on a new
            // query.
            this.axes = new AxisDefCollection{
                {new AxisDef(AxisDef.ColumnAxis)},
                {new AxisDef(AxisDef.RowAxis)},
            };

            this.RankFilterExpressions = new List<RankFilterExpression>();
            this.OrderByExpressions = new List<OrderByExpression>();
            this.Measures = new List<MeasureDef>();
        }

        public MultidimensionalQuery Calculate(string alias, string expression)
        {
            // Only an expression whose root node is an aggregate is accepted; an expression with
            // any other root, such as an arithmetic combination, throws.
            AggregateNode node = ReportingExpressionParser.Parse(expression) as AggregateNode;
            if (null == node)
            {
                throw new ArgumentException("Aggregate expression expected");
            }
            return this.Calculate(alias, node);
        }

        public MultidimensionalQuery Calculate(string alias, AggregateNode aggregateNode)
        {
            // Aliases are not checked, so the same name can be added twice.
            this.Measures.Add(new MeasureDef { Name = alias, Aggregate = aggregateNode });
            return this;
        }

        public MultidimensionalQuery OnColumns(MemberDef memberDef)
        {
            this.ColumnAxis.Members.Add(memberDef);
            return this;
        }

        public MultidimensionalQuery OnRows(MemberDef memberDef)
        {
            this.RowAxis.Members.Add(memberDef);
            return this;
        }

        /// <summary>
        /// Only a binary-operator node is accepted; any other node type throws ArgumentException,
        /// even one that would evaluate to a boolean.
        /// </summary>
        public MultidimensionalQuery Where(ExpressionNode expressionNode)
        {
            BinaryOpNode boolExp = expressionNode as BinaryOpNode;
            if (null == boolExp)
            {
                throw new ArgumentException("No or invalid expression; BinaryOpNodes allowed only.");
            }

            this.FilterExpression = expressionNode;

            return this;
        }

        public MultidimensionalQuery Where(string expression)
        {
            var expressionNode = ReportingExpressionParser.Parse(expression);
            return Where(expressionNode);
        }

        /// <summary>
        /// Both sides are parsed separately, and the rank filter is appended to the list instead of
        /// replacing FilterExpression.
        /// </summary>
        public MultidimensionalQuery Where(string expression, RankType rankType, string value)
        {
            var leftExpressionNode = ReportingExpressionParser.Parse(expression);
            var rightExpressionNode = ReportingExpressionParser.Parse(value);
            return Where(new RankFilterExpression(leftExpressionNode, rankType, rightExpressionNode));
        }

        public MultidimensionalQuery Where(RankFilterExpression rankFilterExpression)
        {
            this.RankFilterExpressions.Add(rankFilterExpression);
            return this;
        }
        
        public MultidimensionalQuery OrderBy(string expression, OrderType orderType)
        {
            return this.OrderBy(ReportingExpressionParser.Parse(expression), orderType);
        }

        /// <summary>
        /// Sort keys apply in the order added: the first decides and later ones break ties, as
        /// DataMemberOrderComparer compares them.
        /// </summary>
        public MultidimensionalQuery OrderBy(ExpressionNode expressionNode, OrderType orderType)
        {
            this.OrderByExpressions.Add(new OrderByExpression(expressionNode, orderType));
            return this;
        }
    }

    /// <summary>
    /// Pairs an alias with the aggregate passed to Calculate.
    /// </summary>
    internal class MeasureDef
    {
        public string Name { get; set; }
        public AggregateNode Aggregate { get; set; }
    }

    internal class AxisDefCollection : System.Collections.ObjectModel.Collection<AxisDef>
    {
        public AxisDef this[string axisName]
        {
            get
            {
                int num = this.IndexOf(axisName);
                if (-1 != num)
                {
                    return base[num];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Searches from the end, so with duplicate names the last-added axis wins; no match gives
        /// -1, and the name indexer then returns null instead of throwing.
        /// </summary>
        public int IndexOf(string axisName)
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (base[i].Name == axisName)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    [System.Diagnostics.DebuggerDisplay("{Name} (AxisDef)")]
    internal class AxisDef
    {
        public const string ColumnAxis = "COLUMNS";
        public const string RowAxis = "ROWS";

        readonly string name;
        readonly MemberDefCollection members;

        public string Name
        {
            get { return this.name; }
        }

        public IList<MemberDef> Members
        {
            get { return this.members; }
        }

        /// <summary>
        /// A null or empty name throws, so every axis has a name to be found by.
        /// </summary>
        public AxisDef(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentException("name");
            }

            this.name = name;
            this.members = new MemberDefCollection();
        }
    }

    [System.Diagnostics.DebuggerDisplay("{Name} (MemberDef)")]
    internal class MemberDef
    {
        /// <summary>
        /// Keeps the Parent link in step: adding a definition to a Children collection sets its
        /// Parent to the owner, and removing it clears the link.
        /// </summary>
        private class MemberDefCollectionInternal : MemberDefCollection
        {
            readonly MemberDef owner;

            public MemberDefCollectionInternal(MemberDef owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, MemberDef item)
            {
                base.InsertItem(index, item);
                this.owner.OnMemberAdded(item);
            }

            protected override void RemoveItem(int index)
            {
                MemberDef memberDef = base[index];
                base.RemoveItem(index);
                this.owner.OnMemberRemoved(memberDef);
            }
        }

        public string Name { get; set; }
        public MemberDef Parent { get; private set; }
        public MemberDefCollection Children { get; private set; }
        public IList<ExpressionNode> Expressions { get; private set; }
        public IList<OrderByExpression> OrderByExpressions { get; private set; }
        public ExpressionNode FilterExpression { get; set; }
        public IList<RankFilterExpression> RankFilterExpressions { get; private set; }

        /// <summary>
        /// A member is static when it has group-by expressions and all of them are constant. A
        /// detail member, which has no expressions, is never static, and one non-constant
        /// expression makes the member dynamic.
        /// </summary>
        public bool IsStatic
        {
            get
            {
                if (this.IsDetail)
                {
                    return false;
                }

                foreach (var expression in this.Expressions)
                {
                    if (!expression.IsConst)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// No group-by expressions means the member is a detail level.
        /// </summary>
        public bool IsDetail
        {
            get { return this.Expressions.Count == 0; }
        }

        public MemberDef()
        {
            this.Children = new MemberDefCollectionInternal(this);
            this.Expressions = new List<ExpressionNode>();
            this.RankFilterExpressions = new List<RankFilterExpression>();
            this.OrderByExpressions = new List<OrderByExpression>();
        }

        private void OnMemberAdded(MemberDef child)
        {
            child.Parent = this;
        }

        private void OnMemberRemoved(MemberDef child)
        {
            child.Parent = null;
        }

        /// <summary>
        /// Each call appends a further group-by expression and does not replace earlier ones.
        /// </summary>
        public MemberDef GroupBy(string expression)
        {
            return this.GroupBy(ReportingExpressionParser.Parse(expression));
        }

        public MemberDef GroupBy(ExpressionNode expression)
        {
            this.Expressions.Add(expression);
            return this;
        }

        /// <summary>
        /// Same rule as the query's Where: only a binary-operator node is accepted, and it replaces
        /// any earlier filter.
        /// </summary>
        public MemberDef Having(ExpressionNode expressionNode)
        {
            BinaryOpNode boolExp = expressionNode as BinaryOpNode;
            if (null == boolExp)
            {
                throw new ArgumentException("No or invalid expression; BinaryOpNodes allowed only.");
            }

            this.FilterExpression = expressionNode;

            return this;
        }

        public MemberDef Having(string expression)
        {
            return this.Having(ReportingExpressionParser.Parse(expression));
        }

        public MemberDef Having(string expression, RankType rankType, string value)
        {
            var leftExpressionNode = ReportingExpressionParser.Parse(expression);
            var rightExpressionNode = ReportingExpressionParser.Parse(value);
            return Having(new RankFilterExpression(leftExpressionNode, rankType, rightExpressionNode));
        }

        public MemberDef Having(RankFilterExpression rankFilterExpression)
        {
            this.RankFilterExpressions.Add(rankFilterExpression);
            return this;
        }

        public MemberDef OrderBy(string expression, OrderType orderType)
        {
            return this.OrderBy(ReportingExpressionParser.Parse(expression), orderType);
        }

        public MemberDef OrderBy(ExpressionNode expressionNode, OrderType orderType)
        {
            this.OrderByExpressions.Add(new OrderByExpression(expressionNode, orderType));
            return this;
        }

        /// <summary>
        /// Adds the child one level below and sets its Parent through the collection; returns this
        /// member, not the child, so chaining continues on the parent.
        /// </summary>
        public MemberDef OnNextLevel(MemberDef child)
        {
            this.Children.Add(child);
            return this;
        }
    }

    internal class MemberDefCollection : System.Collections.ObjectModel.Collection<MemberDef>
    {       
        public MemberDef this[string name]
        {
            get
            {
                int num = this.IndexOf(name);
                if (-1 != num)
                {
                    return base[num];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Searches from the end, so the last definition with a matching name is returned; names
        /// are compared case-sensitively with ==.
        /// </summary>
        public int IndexOf(string name)
        {
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (base[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    internal class OrderByExpression
    {
        public ExpressionNode Expression { get; private set; }
        public OrderType OrderType { get; private set; }

        public OrderByExpression(ExpressionNode expression, OrderType orderType)
        {
            this.Expression = expression;
            this.OrderType = orderType;
        }
    }

    /// <summary>
    /// Holds the parsed parts of a rank filter: the ranked expression, the rank type and the value
    /// expression.
    /// </summary>
    internal class RankFilterExpression
    {
        public ExpressionNode Expression { get; private set; }
        public RankType RankType { get; private set; }
        public ExpressionNode Value { get; private set; }

        public RankFilterExpression(ExpressionNode expression, RankType rankType, ExpressionNode value)
        {
            Expression = expression;
            RankType = rankType;
            Value = value;
        }

        /// <summary>
        /// Combines the hashes of expression, rank type and value, counting null parts as 0. Equals
        /// is not overridden, so when a filter is a Hashtable key in DataMember, only the same
        /// instance finds a cached entry.
        /// </summary>
        public override int GetHashCode()
        {
            int num = 17;
            num = num * 23 + (null == this.Expression ? 0 : this.Expression.GetHashCode());
            num = num * 23 + this.RankType.GetHashCode();
            num = num * 23 + (null == this.Value ? 0 : this.Value.GetHashCode());
            return num;
        }
    }
}
