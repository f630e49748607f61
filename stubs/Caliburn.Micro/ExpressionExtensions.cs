// Stands in for Caliburn.Micro: reads the member named by a property lambda.
using System.Linq.Expressions;
using System.Reflection;

namespace Caliburn.Micro
{
    public static class ExpressionExtensions
    {
        public static MemberInfo GetMemberInfo(this Expression expression)
        {
            var body = expression is LambdaExpression lambda ? lambda.Body : expression;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            return ((MemberExpression)body).Member;
        }
    }
}
