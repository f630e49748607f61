/*
 * Static logical functions exposed to expressions, with their category, description and example
 * given as attributes.
 */
using System.ComponentModel;

namespace Telerik.Reporting.Expressions
{
    static class LogicalFunctions
    {
        [Function(Category="Logical", Description="Returns one of two objects, depending on the evaluation of an expression.")]
        [Example(@"=IIf(Fields.Income.Value >= 70000,""High"",""Low"")")]
        public static object IIf([Description("The expression. If the expression evaluates to True the second parameter is returned, if false the third parameter is returned. Both parameters are evaluated prior to the function execution.")]object expr, object truePart, object falsePart)
        {
            // Both branches arrive already evaluated, because FunctionNode evaluates every
            // argument before invoking, so this only chooses between two values.
            return DataStorageHelper.ToBoolean(expr) ? truePart : falsePart;
        }


        [Function(Category = "Logical", Description = "Replaces the NULL with the specified replacement value.")]
        public static object IsNull(object value, object defaultValue)
        {
            // Only a null reference is replaced.
            return null == value ? defaultValue : value;
        }
    }
}
