using System;

using Telerik.Reporting.Expressions;

namespace Telerik.Reporting.Processing.Expressions
{
    /// <summary>
    /// Resolves a field value. A dotted name walks nested members one segment at a time.
    /// </summary>
    internal class FieldsNode : GlobalObjectNode
    {
        /// <summary>
        /// Membership from built-in object Fields 
        /// </summary>
        public const string FieldsObject = "Fields";

        /// <summary>
        /// Inializes a new instance of the <see cref="FieldsNode"/> class.
        /// </summary>
        /// <param name="name">The name of the field.</param>
        public FieldsNode(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Inializes a new instance of the <see cref="FieldsNode"/> class.
        /// </summary>
        /// <param name="name">The expression which will evaluate the field name.</param>
        public FieldsNode(ExpressionNode name)
            : base(name)
        {
        }

        /// <summary>
        /// Gets the field value for given context.
        /// </summary>
        /// <param name="data">The context for evaluation.</param>
        /// <returns>The value of the field for given context.</returns>
        public override object Eval(object data, object context)
        {
            // With no data row the field evaluates to null instead of throwing.
            if (data == null)
                return null;

            string name = this.GetName(data, context);
            
            // For example "A.B" looks up A on the row, then B on the value of A. Any missing
            // segment throws an undefined-object error.
            foreach (string s in name.Split('.'))
            {
                data = GetValue(s, data, context);
            }
            return data;
        }

        private static Object GetValue(String name, Object data, Object context)
        {
            Object value;
            if (NameNode.TryGetValue(name, data, context, out value))
            {
                return value;
            }
            throw InvalidExpressionException.UndefinedObject(name);
        }
        
        protected override string GetObjectName()
        {
            return FieldsObject;
        }
    }
}
