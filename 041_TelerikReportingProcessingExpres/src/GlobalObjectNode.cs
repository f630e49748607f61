using System;

using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Base class for dynamic and static object nodes (for example "Parameters" and "Fields").
    /// </summary>
    internal abstract class GlobalObjectNode : ExpressionNode
    {
        /// <summary>
        /// Filled only when NameExpression is const, so a dynamic name is evaluated on every call.
        /// </summary>
        String nameCache;

        /// <summary>
        /// Gets the name of built-in object that is represented by derived class.
        /// </summary>
        protected abstract string GetObjectName();

        /// <summary>
        /// Gets the expression which evaluates the name of built-in object that is represented by 
        /// derived class instance.
        /// </summary>
        public ExpressionNode NameExpression { get; private set; }

        /// <summary>
        /// Initializes a new instance of a <see cref="GlobalObjectNode"/>.
        /// </summary>
        /// <param name="name">Name of the field/parameter.</param>
        protected GlobalObjectNode(string name)
            :this(new ConstNode(name))
        {
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="GlobalObjectNode"/>.
        /// </summary>
        /// <param name="name">The expression which will evaluate final name.</param>
        protected GlobalObjectNode(ExpressionNode name)
        {
            this.NameExpression = name;
        }

        /// <summary>
        /// Gets a value indicating whether a node represents a constant expression.
        /// </summary>
        public override bool IsConst { get { return false; } }

        /// <summary>
        /// Gets the name of the field or parameter.
        /// </summary>
        /// <param name="data">The context of evaluation.</param>
        /// <returns>The name of the field or parameter which is the value of the NameExpression.</returns>
        public string GetName(Object data, Object context)
        {
            if (this.nameCache == null)
            {
                // String.Concat turns a null value into an empty string, so the result is never
                // null.
                string result = String.Concat(this.NameExpression.Eval(data, context));
                if (this.NameExpression.IsConst)
                {
                    this.nameCache = result;
                }
                return result;
            }
            return this.nameCache;
        }

        #region Cached node methods

        protected override bool EqualsOverride(object obj)
        {
            return object.Equals(this.NameExpression, ((GlobalObjectNode)obj).NameExpression);
        }

        protected override int GetHashCodeOverride()
        {
            unchecked
            {
                // 391 is 17*23, the same seed pattern ScopeNode uses. Including the object name
                // makes Fields and Parameters nodes with the same name hash differently.
                int hash = 391 + this.GetObjectName().GetHashCode();
                hash = ((hash * 23) + this.NameExpression.GetHashCode());

                return hash;
            }
        }

        #endregion

        public override string ToString()
        {
            return String.Format("{0}({1})", this.GetObjectName(), this.NameExpression);
        }
    }
}
