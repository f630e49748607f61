using System;
using System.Text;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// An import node for future version of the parser.
    /// A reference to an identifier.
    /// </summary>
    internal class NameNode : ExpressionNode
    {
        public const bool IgnoreCase = true;
        private string name;
        private ExpressionNode node;

        /// <summary>
        /// Gets the <see cref="T:Telerik.Reporting.Expressions.ExpressionNode"/> if instance is relative.
        /// </summary>
        public ExpressionNode Node
        {
            get { return node; }
        }

        /// <summary>
        /// Gets the name of the node.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="T:Telerik.Reporting.Expressions.ExpressionNode"/> contains a semantic value only.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is const; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsConst
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NameNode"/> class.
        /// </summary>
        /// <param name="name">The name of the node.</param>
        public NameNode(string name):this(null, name)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NameNode"/> class.
        /// </summary>
        /// <param name="node">The semantic related node.</param>
        /// <param name="name">The name of the node.</param>
        public NameNode(ExpressionNode node, string name)
        {
            this.name = ParseName(name);
            this.node = node;
        }

        public override object Eval(object data, object context)
        {
            // The context is preferred over the data as the first place to look for the name.
            object dataSource = context ?? data;
            if (null != node)
            {
                // For a qualified name such as a.b, the name is looked up on the value of the
                // preceding node instead.
                dataSource = node.Eval(data, context);
            }

            object value;
            if (TryGetValue(name, dataSource, context, out value))
            {
                return value;
            }

            // Not defined in the report instance. Follow default resolving process.
            if (null == node && TryGetValue(name, data, context, out value))
            {
                return value;
            }

            throw InvalidExpressionException.UndefinedObject(name);
        }

        public static bool TryGetValue(string name, object data, object context, out object value)
        {
            value = null;

            // A null source resolves every name to null and never fails, so members of a null
            // object evaluate to null.
            if (data == null)
            {
                return true;
            }

            IValueObject valueObject = data as IValueObject;
            if (valueObject != null)
            {
                if (valueObject.TryGetValue(name, out value))
                {
                    return true;
                }
            }
            else
            {
                // Objects that are not value scopes are read through the context's property
                // evaluator, if it provides one.
                IPropertyEvaluator evaluator = context as IPropertyEvaluator;
                if (evaluator != null && evaluator.TryGetValue(name, data, out value))
                {
                    return true;
                }
            }

            return false;
        }

        // Use when debugging expression
        public override string ToString()
        {
            return "Identifier(" + this.Name + ")";
        }

        /// <summary>
        /// Implements EqualsNode() operation without check on dynamic type.
        /// </summary>
        protected override bool EqualsOverride(object obj)
        {
            NameNode rhs = (NameNode)obj;

            // Names compare without case, matching the case-insensitive scopes. The qualifying
            // nodes are compared with Equals.
            return String.Compare(name, rhs.name, IgnoreCase) == 0 && object.Equals(this.node, rhs.node);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        protected override int GetHashCodeOverride()
        {
            int result = 17;
            result = result * 23 + (null == node ? 0 : node.GetHashCode());
            // Upper-casing keeps the hash consistent with the case-insensitive Equals.
            result = result * 23 + this.Name.ToUpper().GetHashCode();
            return result;
        }

        internal static string ParseName(string name)
        {
            // An empty name throws IndexOutOfRangeException when charArray[0] is read.
            char[] charArray = name.ToCharArray();
            char escapeChar = '\0';
            string specialCharacters = String.Empty;

            if ('`' == charArray[0])
            {
                escapeChar = '\\';
                specialCharacters = "`";
            }
            else if ('[' == charArray[0])
            {
                escapeChar = '\\';
                specialCharacters = "[]\\";
            }

            if (escapeChar != '\0')
            {
                StringBuilder stringBuilder = new StringBuilder();

                // Drops the first and last characters, the delimiters. For example, [a\]b] becomes
                // a]b.
                for (int cur = 1, last = charArray.Length - 1; cur < last; cur++)
                {
                    // A backslash is dropped only when a special character follows it. It is kept
                    // when it sits just before the closing delimiter.
                    if (escapeChar != charArray[cur] ||
                        cur + 1 >= last || specialCharacters.IndexOf(charArray[cur + 1]) < 0)
                    {
                        stringBuilder.Append(charArray[cur]);
                    }
                }

                return stringBuilder.ToString();
            }

            return name;
        }
    }
}
