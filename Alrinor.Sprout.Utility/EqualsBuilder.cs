namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// Compares two instances of T member by member, over the members that were included. Two
    /// nulls are equal, a null and a non-null are not; with no member included, any two non-null
    /// instances are equal.
    /// </summary>
    public sealed class EqualsBuilder<T>
    {
        private readonly List<Func<T, T, bool>> members = new List<Func<T, T, bool>>();

        public EqualsBuilder<T> Include<TProperty>(Expression<Func<T, TProperty>> member)
        {
            if (member == null)
            {
                throw new ArgumentNullException(nameof(member));
            }

            var getter = member.Compile();
            this.members.Add((a, b) => BuilderMembers.ValuesEqual(getter(a), getter(b)));
            return this;
        }

        /// <summary>
        /// The values are compared after rounding to the given number of decimal digits.
        /// </summary>
        public EqualsBuilder<T> IncludeWithPrecision(Expression<Func<T, double>> member, int digits)
        {
            if (member == null)
            {
                throw new ArgumentNullException(nameof(member));
            }

            var getter = member.Compile();
            this.members.Add((a, b) => BuilderMembers.Round(getter(a), digits).Equals(BuilderMembers.Round(getter(b), digits)));
            return this;
        }

        public EqualsBuilder<T> IncludeAllPublic(bool includeInherited = true)
        {
            foreach (var property in BuilderMembers.PublicProperties(typeof(T), includeInherited))
            {
                var p = property;
                this.members.Add((a, b) => BuilderMembers.ValuesEqual(p.GetValue(a, null), p.GetValue(b, null)));
            }

            return this;
        }

        /// <summary>
        /// Members are ready as soon as they are included; kept so that definitions read as one
        /// chain.
        /// </summary>
        public EqualsBuilder<T> Compile()
        {
            return this;
        }

        public bool AreEqual(T a, T b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            foreach (var member in this.members)
            {
                if (!member(a, b))
                {
                    return false;
                }
            }

            return true;
        }

        public bool AreInterfaceEqual(T a, T b)
        {
            return this.AreEqual(a, b);
        }

        public bool Equals(T a, T b)
        {
            return this.AreEqual(a, b);
        }

        public bool GetResult(T a, T b)
        {
            return this.AreEqual(a, b);
        }

        public bool Build(T a, T b)
        {
            return this.AreEqual(a, b);
        }
    }
}
