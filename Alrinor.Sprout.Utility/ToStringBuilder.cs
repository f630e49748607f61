/*
 * Writes an instance of T as its runtime type name followed by "Member=value" pairs in braces.
 * Members are added as named getters, either from expressions or from public properties, and
 * Stringify calls them in the order they were added. A getter that throws produces a placeholder
 * instead of failing the whole string.
 */
namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;

    /// <summary>
    /// Describes an instance of T as TypeName{Member=value, ...} over the included members.
    /// </summary>
    public sealed class ToStringBuilder<T>
    {
        /// <summary>
        /// Label and boxed getter per member, in the order they were included; duplicates are kept
        /// and printed twice.
        /// </summary>
        private readonly List<KeyValuePair<string, Func<T, object>>> members = new List<KeyValuePair<string, Func<T, object>>>();

        public ToStringBuilder<T> Include<TProperty>(Expression<Func<T, TProperty>> member)
        {
            if (member == null)
            {
                throw new ArgumentNullException(nameof(member));
            }

            var getter = member.Compile();
            // The label comes from BuilderMembers.MemberName on the expression. The getter is
            // compiled once, here.
            this.members.Add(new KeyValuePair<string, Func<T, object>>(BuilderMembers.MemberName(member), o => getter(o)));
            return this;
        }

        public ToStringBuilder<T> IncludeAllPublic(bool includeInherited = true)
        {
            foreach (var property in BuilderMembers.PublicProperties(typeof(T), includeInherited))
            {
                var p = property;
                // The label is the property's own name, and the value is read through reflection
                // on each call.
                this.members.Add(new KeyValuePair<string, Func<T, object>>(p.Name, o => p.GetValue(o, null)));
            }

            return this;
        }

        public ToStringBuilder<T> Compile()
        {
            // Returns the same builder; the getters are already compiled.
            return this;
        }

        /// <summary>
        /// A member whose getter throws is written with the exception's type instead of a value.
        /// </summary>
        public string Stringify(T obj)
        {
            if (ReferenceEquals(obj, null))
            {
                // A null instance is written as the text "null", without calling any getter.
                return "null";
            }

            var parts = this.members.Select(m => m.Key + "=" + Format(m.Value, obj));
            // The runtime type is used, so a derived instance shows its own name, and a generic
            // type shows its arity, as in "List`1". For example, members Id = 5 and Name = "a" on
            // a Person give "Person{Id=5, Name=a}"; no members give "Person{}".
            return obj.GetType().Name + "{" + string.Join(", ", parts) + "}";
        }

        /// <summary>
        /// ToString, GetString and Build all return Stringify's result.
        /// </summary>
        public string ToString(T obj)
        {
            return this.Stringify(obj);
        }

        public string GetString(T obj)
        {
            return this.Stringify(obj);
        }

        public string Build(T obj)
        {
            return this.Stringify(obj);
        }

        private static string Format(Func<T, object> getter, T obj)
        {
            try
            {
                // Invariant culture keeps numbers stable across locales: 1.5 is written as "1.5".
                // A null value is written as an empty string, as in "Name=".
                return Convert.ToString(getter(obj), CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                // Any exception from the getter becomes its type name in angle brackets, for
                // example "<NullReferenceException>".
                return "<" + e.GetType().Name + ">";
            }
        }
    }
}
