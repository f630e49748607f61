using System;
using System.Collections.Generic;

using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Evaluates RowNumber or ColumnNumber by moving the evaluation row to an ancestor before the
    /// running value is computed.
    /// </summary>
    internal class LeafNumberNode : RunningValueNode
    {
        /// <summary>
        /// Membership from built-in object RunningValue 
        /// </summary>
        public const string RowNumber = "RowNumber";

        /// <summary>
        /// Membership from built-in object RunningValue 
        /// </summary>
        public const string ColumnNumber = "ColumnNumber";

        /// <summary>
        /// Gets the <see cref="IHierarchicalData"/> axis number name.
        /// </summary>
        public string AxisNumberName { get; private set; }

        /// <summary>
        /// Initializes a new instance of a <see cref="LeafNumberNode"/>.
        /// </summary>
        /// <param name="scope">Represents a name which identifies an <see cref="IHierarchicalData"/></param>
        /// <param name="expression">Represents value to evaluate in context of <see cref="IHierarchicalData"/> instance </param>
        public LeafNumberNode(string scope, string axisNumberName, ExpressionNode expression):base(scope, expression)
        {
            this.AxisNumberName = axisNumberName;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="LeafNumberNode"/>.
        /// </summary>
        /// <param name="scope">Represents a name which identifies an <see cref="IHierarchicalData"/></param>
        /// <param name="expression">Represents value to evaluate in context of <see cref="IHierarchicalData"/> instance </param>
        public LeafNumberNode(ExpressionNode scopeExpression, string axisNumberName, ExpressionNode expression)
            : base(scopeExpression, expression)
        {
            this.AxisNumberName = axisNumberName;
        }

        /// <summary>
        /// Evaluates an expression that is specified from child node for given context.
        /// </summary>
        /// <param name="data">The context for evaluation.</param>
        /// <returns>The evaluated value of the expression.</returns>
        public override object Eval(Object row, object context)
        {
            IHierarchicalData data = (IHierarchicalData)row;

            // With two or more ancestors, RowNumber uses the second ancestor and ColumnNumber uses
            // the first. With fewer ancestors the row is used unchanged.
            List<IHierarchicalData> ancestors = new List<IHierarchicalData>(data.Ancestors);
            if (ancestors.Count > 1)
            {
                data = ancestors[1];

                // This check is case sensitive, while EqualsOverride compares names ignoring case.
                // So "columnnumber" takes the row path.
                if (this.AxisNumberName == ColumnNumber)
                    data = ancestors[0];
            }

            return base.Eval(data, context);
        }

        #region Cached node methods

        protected override bool EqualsOverride(object obj)
        {
            return base.EqualsOverride(obj) &&
                (0 == String.Compare(((LeafNumberNode)obj).AxisNumberName, this.AxisNumberName, StringComparison.OrdinalIgnoreCase));
        }

        protected override int GetHashCodeOverride()
        {
            // This throws when AxisNumberName is null. The hash is case sensitive, but equality
            // ignores case.
            return base.GetHashCodeOverride() * 23 + this.AxisNumberName.GetHashCode();
        }

        #endregion
    }
}
