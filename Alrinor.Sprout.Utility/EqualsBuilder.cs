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

        public EqualsBuilder()
        {
        }

        /// <summary>
        /// Includes the given members, as <see cref="Include{TProperty}"/> does one by one.
        /// </summary>
        public EqualsBuilder(params Expression<Func<T, object>>[] members)
        {
            foreach (var member in members)
            {
                this.Include(member);
            }
        }

        /// <summary>
        /// Includes all public properties; those of base types only when permitInherited.
        /// </summary>
        public EqualsBuilder(bool permitInherited, params bool[] options)
        {
            this.IncludeAllPublic(permitInherited);
        }

        /// <summary>
        /// The form that names the metadata that asks for the builder.
        /// </summary>
        public EqualsBuilder(object metadata, params Expression<Func<T, object>>[] members)
            : this(members)
        {
        }

        /// <summary>
        /// A new, empty builder.
        /// </summary>
        public static EqualsBuilder<T> Instance => new EqualsBuilder<T>();

        public EqualsBuilder<T> Include<TProperty>(string name, Expression<Func<T, TProperty>> member)
        {
            return this.Include(member);
        }

        public EqualsBuilder<T> HasInterfaceProperty<TProperty>(Expression<Func<T, TProperty>> member)
        {
            return this.Include(member);
        }

        public EqualsBuilder<T> Map<TProperty>(Expression<Func<T, TProperty>> member)
        {
            return this.Include(member);
        }

        public EqualsBuilder<T> AddProperty<TProperty>(string name, Expression<Func<T, TProperty>> member)
        {
            return this.Include(member);
        }

        public EqualsBuilder<T> Add<TProperty>(Func<T, TProperty> getter)
        {
            this.members.Add((a, b) => BuilderMembers.ValuesEqual(getter(a), getter(b)));
            return this;
        }

        public EqualsBuilder<T> AddMembers(Func<EqualsBuilder<T>, EqualsBuilder<T>> add)
        {
            return add(this);
        }

        /// <summary>
        /// Includes one member, as <see cref="Include{TProperty}"/> does (a chain of single-member calls).
        /// </summary>
        public EqualsBuilder<T> AddMembers<TProperty>(Expression<Func<T, TProperty>> member)
        {
            return this.Include(member);
        }

        /// <summary>
        /// Two instances are equal only where the given comparison says so.
        /// </summary>
        public EqualsBuilder<T> Compare(Func<T, T, bool> equals)
        {
            this.members.Add(equals);
            return this;
        }

        /// <summary>
        /// Includes the public properties of the interface that the metadata describes.
        /// </summary>
        public EqualsBuilder<T> GenerateFrom<TInterface>(object metadata)
        {
            foreach (var property in BuilderMembers.PublicProperties(typeof(TInterface), true))
            {
                var p = property;
                this.members.Add((a, b) => BuilderMembers.ValuesEqual(p.GetValue(a, null), p.GetValue(b, null)));
            }

            return this;
        }

        /// <summary>
        /// A builder for a derived type that compares as this one does.
        /// </summary>
        public EqualsBuilder<TDerived> CreateTypedEqualsBuilder<TDerived>()
            where TDerived : T
        {
            return new EqualsBuilder<TDerived>().Compare((a, b) => this.AreEqual(a, b));
        }

        public EqualsBuilder<T> CreateDelegate()
        {
            return this;
        }

        public EqualsBuilder<T> Compile<TMetadata>()
        {
            return this;
        }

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
        /// Equal when both values are the same object or equal by value; sequences compare item by
        /// item.
        /// </summary>
        public EqualsBuilder<T> AreEqualObjectsOrValueEqual<TProperty>(Expression<Func<T, TProperty>> member)
        {
            return this.Include(member);
        }

        public EqualsBuilder<T> AreSequenceEqual<TProperty>(Expression<Func<T, TProperty>> member)
        {
            return this.Include(member);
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

        /// <summary>
        /// The form with the value type named; the value is compared as a double.
        /// </summary>
        public EqualsBuilder<T> IncludeWithPrecision<TValue>(Expression<Func<T, double>> member, int digits)
        {
            return this.IncludeWithPrecision(member, digits);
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

        /// <summary>
        /// The form for untyped values: a value that is not a T is equal only to itself.
        /// </summary>
        public bool AreInterfaceEqual(object a, object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            return a is T x && b is T y && this.AreEqual(x, y);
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

        /// <summary>
        /// The form for an untyped other: one that is not a T is unequal.
        /// </summary>
        public bool Build(T a, object b)
        {
            return this.AreInterfaceEqual(a, b);
        }
    }
}
