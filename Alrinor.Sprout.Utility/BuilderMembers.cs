namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// Member lookup and value rules shared by EqualsBuilder, HashCodeBuilder and ToStringBuilder.
    /// </summary>
    internal static class BuilderMembers
    {
        /// <summary>
        /// The public readable, non-indexed properties of the type; for an interface, those of the
        /// interfaces it extends too, unless only declared ones are asked for.
        /// </summary>
        public static IEnumerable<PropertyInfo> PublicProperties(Type type, bool includeInherited)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public;
            if (!includeInherited)
            {
                flags |= BindingFlags.DeclaredOnly;
            }

            IEnumerable<PropertyInfo> properties = type.GetProperties(flags);
            if (type.IsInterface && includeInherited)
            {
                properties = properties.Concat(type.GetInterfaces().SelectMany(i => i.GetProperties(flags)));
            }

            return properties
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name)
                .Select(g => g.First())
                .ToList();
        }

        public static string MemberName(LambdaExpression member)
        {
            var body = member.Body is UnaryExpression unary ? unary.Operand : member.Body;
            return body is MemberExpression memberExpression ? memberExpression.Member.Name : body.ToString();
        }

        /// <summary>
        /// Equal by their own Equals; two sequences (other than strings) are equal when their
        /// elements are, in order.
        /// </summary>
        public static bool ValuesEqual(object x, object y)
        {
            if (Equals(x, y))
            {
                return true;
            }

            if (x is IEnumerable a && y is IEnumerable b && !(x is string) && !(y is string))
            {
                return a.Cast<object>().SequenceEqual(b.Cast<object>(), ValueComparer.Instance);
            }

            return false;
        }

        /// <summary>
        /// A hash agreeing with ValuesEqual: sequences hash by their elements; null hashes to 0.
        /// </summary>
        public static int ValueHash(object value)
        {
            if (value == null)
            {
                return 0;
            }

            if (value is IEnumerable sequence && !(value is string))
            {
                var hash = 19;
                foreach (var item in sequence)
                {
                    hash = unchecked((hash * 31) + ValueHash(item));
                }

                return hash;
            }

            return value.GetHashCode();
        }

        public static double Round(double value, int digits)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? value : System.Math.Round(value, digits);
        }

        private sealed class ValueComparer : IEqualityComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public new bool Equals(object x, object y)
            {
                return ValuesEqual(x, y);
            }

            public int GetHashCode(object obj)
            {
                return ValueHash(obj);
            }
        }
    }
}
