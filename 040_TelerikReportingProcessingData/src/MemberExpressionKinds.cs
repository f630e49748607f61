/*
 * Defines three ways a member expression turns a data object into a child DataMember of a parent
 * at a given slot. Dynamic members evaluate their group-by expressions into a key and reuse or
 * create the child with that key. Detail members create a new child for every object. Static
 * members share one child under Key.All. New children get slots built from the expression's own
 * children and a fresh set of aggregates; only the static kind creates static children.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    [DebuggerDisplay("{this.Name} (DynamicMemberExpression)")]
    internal class DynamicMemberExpression : MemberExpression
    {
        public DynamicMemberExpression(string name, object expressionContext, string expression)
            : this(name, expressionContext, new ExpressionNode[] { ReportingExpressionParser.Parse(expression) }) { }

        public DynamicMemberExpression(string name, object expressionContext, IList<ExpressionNode> expressions)
            : base(name, expressionContext)
        {
            this.GroupByExpressions = new List<ExpressionNode>(expressions);
        }

        public List<ExpressionNode> GroupByExpressions { get; private set; }

        protected override DataMember GetMember(DataMember parent, int slot, IDataObject data)
        {
            // The key is built from the group-by values in expression order; for group-by Year,
            // Region, a 2020 row in East gives the values 2020 then East.
            Key key = this.CalculateKey(data);
            DataMember result = parent.FindChildAtSlot(slot, key);
            if (result == null)
            {
                result = parent.CreateChild(slot, this.Name, key, DataMemberSlot.CreateSlots(this.Children), this.CreateAggregates(), false);
            }

            return result;
        }

        private Key CalculateKey(object data)
        {
            return new Key(this.EvalGroupByExpressions(data));
        }

        /// <summary>
        /// Evaluated lazily, one value per expression in list order, as the sequence is enumerated.
        /// </summary>
        private System.Collections.IEnumerable EvalGroupByExpressions(object data)
        {
            int countOfGroupByExpressions = this.GroupByExpressions.Count;
            for (int i = 0; i < countOfGroupByExpressions; i++)
            {
                ExpressionNode exp = this.GroupByExpressions[i];
                yield return exp.Eval(data, this.ExpressionContext);
            }
        }
    }

    [DebuggerDisplay("{this.Name} (DetailMemberExpression)")]
    internal class DetailMemberExpression : MemberExpression
    {
        /// <summary>
        /// Counter per expression instance: each detail child gets the next integer as its key, so
        /// children of this expression never share a key.
        /// </summary>
        int hash;

        public DetailMemberExpression(string name, object expressionContext)
            : base(name, expressionContext) { }

        protected override DataMember GetMember(DataMember parent, int slot, IDataObject data)
        {
            // Never looks up an existing child, so every data object gets its own member.
            return parent.CreateChild(slot, this.Name, new Key(this.hash++), DataMemberSlot.CreateSlots(this.Children), this.CreateAggregates(), false);
        }
    }

    [DebuggerDisplay("{this.Name} (StaticMemberExpression)")]
    internal class StaticMemberExpression : MemberExpression
    {
        public StaticMemberExpression(string name, object expressionContext)
            : base(name, expressionContext) { }

        protected override DataMember GetMember(DataMember parent, int slot, IDataObject data)
        {
			// GetMember reuses the Key.All child in the slot when present, so it creates at most
			// one such child per slot.
			Key key = Key.All;
            DataMember result = parent.FindChildAtSlot(slot, key);
            if (result == null)
            {
                result = parent.CreateChild(slot, this.Name, key, DataMemberSlot.CreateSlots(this.Children), this.CreateAggregates(), true);
            }

            return result;
        }

        /// <summary>
        /// Builds a static branch for one data object. It creates a child without looking for an
        /// existing one, stores the object, and recurses into static child expressions, using each
        /// child's position in Children as its slot. Non-static children are skipped, so the branch
        /// ends at the first dynamic or detail level.
        /// </summary>
        public void AcceptEmpty(DataMember parent, int slot, IDataObject data)
        {
            var member = parent.CreateChild(slot, this.Name, Key.All, DataMemberSlot.CreateSlots(this.Children), this.CreateAggregates(), true);
            member.Accept(data, this.ExpressionContext);
            for (int i = 0; i < this.Children.Count; i++)
            {
                var children = this.Children[i] as StaticMemberExpression;
                if (children != null)
                {
                    children.AcceptEmpty(member, i, data);
                }
            }
        }
    }
}
