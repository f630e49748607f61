namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Linq.Expressions;

    /// <summary>
    /// Reads member names from lambda expressions such as () => this.Name or x => x.Name.
    /// </summary>
    public static partial class ExpressionUtils
    {
        public static string GetPropertyName<TProperty>(Expression<Func<TProperty>> propertyLambda)
        {
            return GetPropertyName((LambdaExpression)propertyLambda);
        }

        public static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda)
        {
            return GetPropertyName((LambdaExpression)propertyLambda);
        }

        /// <summary>
        /// The name of the member the body reads, looking through a conversion; an
        /// ArgumentException for any other body.
        /// </summary>
        public static string GetPropertyName(LambdaExpression propertyLambda)
        {
            if (propertyLambda == null)
            {
                throw new ArgumentNullException(nameof(propertyLambda));
            }

            var body = propertyLambda.Body is UnaryExpression unary ? unary.Operand : propertyLambda.Body;
            if (body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new ArgumentException("The expression does not read a member: " + propertyLambda, nameof(propertyLambda));
        }
    }
}
