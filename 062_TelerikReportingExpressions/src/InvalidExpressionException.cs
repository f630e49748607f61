/*
 * Builds the exception that the expression engine throws for parse and evaluation failures. Each
 * internal static helper returns a ready exception with a fixed message for one kind of failure,
 * and the caller throws it. The three constructors take a plain message, a composite format with
 * its arguments, or a message with the exception that caused it.
 */
using System;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// Thrown when an expression cannot be parsed or evaluated.
    /// </summary>
    [Serializable]
    public class InvalidExpressionException : Exception
    {
        public InvalidExpressionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// A call with only a string binds to the message constructor, and a call with a string and
        /// an Exception binds to the inner-exception one. So this formatting runs when
        /// non-Exception arguments follow the format, e.g. ("... at position {1}.", expression, 4).
        /// </summary>
        public InvalidExpressionException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }

        public InvalidExpressionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        internal static InvalidExpressionException UndefinedObject(string name)
        {
            return new InvalidExpressionException("The expression contains undefined object '{0}'.", name);
        }

        internal static InvalidExpressionException UndefinedFunction(string name)
        {
            return new InvalidExpressionException("The expression contains undefined function call {0}().", name);
        }

        internal static InvalidExpressionException ErrorInFunc(string name, Exception ex)
        {
            // Only one level is unwrapped: when ex wraps another exception, the wrapped one
            // supplies both the reported message and the inner exception.
            Exception cause = ex.InnerException ?? ex;
            return new InvalidExpressionException(string.Format("An error has occurred while executing function {0}(): {1}", name, cause.Message), cause);
        }

        internal static InvalidExpressionException TypeMismatch(string operation)
        {
            return new InvalidExpressionException("Type mismatch in the {0} operation.", operation);
        }

        internal static InvalidExpressionException ArgumentTypeNumeric(string function, int index)
        {
            return new InvalidExpressionException("Argument {1} of the {0}() function must be of numeric type.", function, index);
        }

        internal static InvalidExpressionException DatavalueConvertion(object value, Type type, Exception ex)
        {
            // The value is formatted with string.Format under the current culture, and the failed
            // conversion ex is kept as the inner exception.
            return new InvalidExpressionException(string.Format("Cannot convert value '{0}' to type {1}.", value, type), ex);
        }

        internal static InvalidExpressionException SqlConvertFailed(Type from, Type to)
        {
            return new InvalidExpressionException("Cannot convert a value of type {0} to {1}.", from, to);
        }

        internal static InvalidExpressionException SyntaxError(string expression, int position)
        {
            return new InvalidExpressionException("Syntax error in expression '{0}' at position {1}.", expression, position);
        }
    }
}
