using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Resolves a report parameter by name from the "Parameters" object held by the context.
    /// </summary>
    internal class ParametersNode : GlobalObjectNode
    {
        /// <summary>
        /// Expression built-in members 
        /// </summary>
        public const string ParametersObject = "Parameters";

        /// <summary>
        /// Inializes a new instance of the <see cref="ParametersNode"/> class.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        public ParametersNode(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Inializes a new instance of the <see cref="ParametersNode"/> class.
        /// </summary>
        /// <param name="name">The expression which will evaluate the parameter name.</param>
        public ParametersNode(ExpressionNode name)
            : base(name)
        {
        }

        /// <summary>
        /// Gets a value indicating whether a node represents a constant expression.
        /// </summary>
        public override bool IsConst { get { return this.NameExpression.IsConst; } }

        /// <summary>
        /// Gets the parameter value for given context.
        /// </summary>
        /// <param name="data">The context for evaluation.</param>
        /// <returns>The value of the parameter for given context.</returns>
        public override object Eval(object data, object context)
        {
            // A name that is not a string, including null, is rejected before lookup.
            string name = this.NameExpression.Eval(data, context) as string;
            if (name == null)
                throw new InvalidExpressionException("Parameters node expects valid Name.");

            object parameters;
            ((IValueObject)context).TryGetValue(ParametersObject, out parameters);

            object value;
            if (((IValueObject)parameters).TryGetValue(name, out value))
            {
                return value;
            }

            throw InvalidExpressionException.UndefinedObject(name);
        }

        protected override string GetObjectName()
        {
            return ParametersObject;
        }
    }
}
