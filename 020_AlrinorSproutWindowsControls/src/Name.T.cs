namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Linq.Expressions;

    /// <summary>
    /// Names a member of <typeparamref name="T"/> from a lambda, so that dependency properties are
    /// registered under the name of the property they back.
    /// </summary>
    internal static class Name<T>
    {
        public static string Property<TProperty>(Expression<Func<T, TProperty>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            var member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("Expected a member access.", nameof(property));
            }

            return member.Member.Name;
        }
    }
}
