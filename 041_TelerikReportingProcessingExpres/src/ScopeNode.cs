using System;

using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Base class for nodes which process scope expression.
    /// </summary>
    internal abstract class ScopeNode:ExpressionNode
    {
        /// <summary>
        /// Gets an expression which value identifies a scope.
        /// </summary>
        public ExpressionNode Scope { get; private set; }

        /// <summary>
        /// Gets an expression which should be evaluated in the scope.
        /// </summary>
        public ExpressionNode Expression { get; private set; }

        /// <summary>
        /// Gets a value indicating whether a node represents a constant expression.
        /// </summary>
        public override bool IsConst { get { return false; } }

        /// <summary>
        /// Initializes a new instance of a <see cref="ScopeNode"/>.
        /// </summary>
        /// <param name="scope">Represents a name which identifies an <see cref="IHierarchicalData"/></param>
        /// <param name="expression">Represents value to evaluate in context of <see cref="IHierarchicalData"/> instance </param>
        protected ScopeNode(string scope, ExpressionNode expression)
            : this(new ConstNode(scope), expression)
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="ScopeNode"/>.
        /// </summary>
        /// <param name="scope">Represents a name which identifies an <see cref="IHierarchicalData"/></param>
        /// <param name="expression">Represents value to evaluate in context of <see cref="IHierarchicalData"/> instance </param>
        protected ScopeNode(ExpressionNode scope, ExpressionNode expression)
        {
            this.Scope = scope;
            this.Expression = expression;
        }

        /// <summary>
        /// Finds the <see cref="IHierarchicalData"/> object that is identified by given name.
        /// </summary>
        /// <param name="data">Context of evaluated expression.</param>
        /// <returns>The instance of <see cref="IHierarchicalData"/> object that is 
        /// identified by given name.</returns>
        protected IHierarchicalData EvalScope(IHierarchicalData data, object context)
        {
            // A scope value that is not a string is treated like an empty name, so the default
            // scope is used.
            string scopeName = this.Scope.Eval(data, context) as string;

            IHierarchicalData scope = null;

            if (string.IsNullOrEmpty(scopeName))
            {
                scope = GetDefaultScope(data);
            }
            else
            {
                scope = FindScope(data, scopeName);
            }

            if (scope == null)
                throw new InvalidExpressionException(String.Format("Invalid scope: '{0}'", scopeName));

            return scope;
        }

        /// <summary>
        /// The default scope is the first ancestor only. With no ancestors it returns null and
        /// EvalScope throws.
        /// </summary>
        private static IHierarchicalData GetDefaultScope(IHierarchicalData obj)
        {
            foreach (IHierarchicalData parent in obj.Ancestors)
            {
                return parent;
            }
            return null;
        }

        /// <summary>
        /// Matches the names ignoring case, checking the node itself before its ancestors. The
        /// search is depth first and returns the first match found.
        /// </summary>
        private static IHierarchicalData FindScope(IHierarchicalData obj, string scopeName)
        {
            if (String.Compare(scopeName, obj.Name, true) == 0)
            {
                return obj;
            }
            foreach (IHierarchicalData ancestor in obj.Ancestors)
            {
                IHierarchicalData value = FindScope(ancestor, scopeName);
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }

        #region Cached node methods

        /// <summary>
        /// The cast assumes the base class only calls this with an object of the same type.
        /// Children are compared by value with Equals.
        /// </summary>
        protected override bool EqualsOverride(object obj)
        {
            ScopeNode other = (ScopeNode)obj;
            return object.Equals(this.Scope, other.Scope) &&
                   object.Equals(this.Expression, other.Expression);
        }

        protected override int GetHashCodeOverride()
        {
            unchecked
            {
                int hash = 17;
                // A null child adds 0, so a node with a null Scope still hashes. For example, with
                // both children null the hash is 17*23*23 = 8993.
                hash = (hash * 23) + (null == this.Scope ? 0 : this.Scope.GetHashCode());
                hash = (hash * 23) + (null == this.Expression ? 0 : this.Expression.GetHashCode());
                return hash;
            }
        }

        #endregion
    }
}
