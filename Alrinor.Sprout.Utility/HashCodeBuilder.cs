/*
 * Builds a hash code for instances of T from an ordered list of per-member hash delegates.
 * Include, IncludeWithPrecision, IncludeAllPublic and Compare each append one or more delegates,
 * and every entry point ends in ComputeHashCode, which folds the delegates' results into a seed in
 * the order they were added. A builder keeps working as members are added, so include every member
 * before relying on hashes that are already stored. Several methods only pass through to others or
 * return the builder itself.
 */
namespace Alrinor.Sprout.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    /// <summary>
    /// Hashes an instance of T over the included members, so that instances equal by an
    /// EqualsBuilder over the same members hash alike.
    /// </summary>
    public sealed class HashCodeBuilder<T>
    {
        /// <summary>
        /// Seed used by GetResult, Build and GetHashCode.
        /// </summary>
        private const int DefaultSeed = 17;

        /// <summary>
        /// One delegate per included member, kept in the order it was added; that order is part of
        /// the hash, so including A then B differs from including B then A.
        /// </summary>
        private readonly List<Func<T, int>> members = new List<Func<T, int>>();

        public HashCodeBuilder()
        {
        }

        /// <summary>
        /// Includes the given members, as <see cref="Include{TProperty}"/> does one by one.
        /// </summary>
        public HashCodeBuilder(params Expression<Func<T, object>>[] members)
        {
            foreach (var member in members)
            {
                this.Include(member);
            }
        }

        /// <summary>
        /// Hashes all public properties; those of base types only when permitInherited.
        /// </summary>
        public HashCodeBuilder(bool permitInherited, params bool[] options)
        {
            this.IncludeAllPublic(permitInherited);
        }

        public HashCodeBuilder<T> AddProperty<TProperty>(string name, Expression<Func<T, TProperty>> member)
        {
            return this.Include(member);
        }

        /// <summary>
        /// Appends a raw hash delegate as one more member; it is called with the non-null instance
        /// and its result is folded in like any other member.
        /// </summary>
        public HashCodeBuilder<T> Compare(Func<T, int> hash)
        {
            this.members.Add(hash);
            return this;
        }

        /// <summary>
        /// A builder for a derived type that hashes as this one does.
        /// </summary>
        public HashCodeBuilder<TDerived> CreateTypedHashCodeBuilder<TDerived>()
            where TDerived : T
        {
            // The derived builder holds one member that calls back into this builder, so members
            // added here later also change its results. For a non-null o it returns 17 * 31 +
            // GetResult(o), that is 527 + GetResult(o) (unchecked), not GetResult(o) itself.
            return new HashCodeBuilder<TDerived>().Compare(o => this.GetResult(o));
        }

        public HashCodeBuilder<T> CreateDelegate()
        {
            // Returns the same builder; there is nothing to build, because members are compiled as
            // they are included.
            return this;
        }

        public HashCodeBuilder<T> Include<TProperty>(Expression<Func<T, TProperty>> member)
        {
            if (member == null)
            {
                throw new ArgumentNullException(nameof(member));
            }

            // The expression is compiled once, here, not on each hash. An exception the getter
            // throws, such as a NullReferenceException from a chain like o => o.A.B with A null,
            // comes out of ComputeHashCode.
            var getter = member.Compile();
            this.members.Add(o => BuilderMembers.ValueHash(getter(o)));
            return this;
        }

        public HashCodeBuilder<T> IncludeWithPrecision(Expression<Func<T, double>> member, int digits)
        {
            if (member == null)
            {
                throw new ArgumentNullException(nameof(member));
            }

            var getter = member.Compile();
            // Hashes whatever BuilderMembers.Round returns for the value and digit count, so
            // values that Round maps to the same result hash alike.
            this.members.Add(o => BuilderMembers.Round(getter(o), digits).GetHashCode());
            return this;
        }

        public HashCodeBuilder<T> IncludeWithPrecision<TValue>(Expression<Func<T, double>> member, int digits)
        {
            return this.IncludeWithPrecision(member, digits);
        }

        public HashCodeBuilder<T> IncludeAllPublic(bool includeInherited = true)
        {
            // Adds one reflection-based delegate per property, in the order PublicProperties
            // yields them; each hash reads the property through reflection again.
            foreach (var property in BuilderMembers.PublicProperties(typeof(T), includeInherited))
            {
                var p = property;
                this.members.Add(o => BuilderMembers.ValueHash(p.GetValue(o, null)));
            }

            return this;
        }

        public HashCodeBuilder<T> Compile()
        {
            // Returns the same builder; the delegates are already compiled.
            return this;
        }

        /// <summary>
        /// A null instance hashes to the seed.
        /// </summary>
        public int ComputeHashCode(T obj, int seed)
        {
            // Fold: hash = hash * 31 + member, unchecked so overflow wraps. With seed 17 and two
            // members giving 5 and 7: 17 * 31 + 5 = 532, then 532 * 31 + 7 = 16499. With no
            // members every instance, null or not, gets the seed.
            var hash = seed;
            if (ReferenceEquals(obj, null))
            {
                // The members are never called for a null instance, so member delegates need not
                // handle null.
                return hash;
            }

            foreach (var member in this.members)
            {
                hash = unchecked((hash * 31) + member(obj));
            }

            return hash;
        }

        /// <summary>
        /// GetResult, Build and GetHashCode all compute the same value: ComputeHashCode with seed
        /// 17.
        /// </summary>
        public int GetResult(T obj)
        {
            return this.ComputeHashCode(obj, DefaultSeed);
        }

        public int Build(T obj)
        {
            return this.ComputeHashCode(obj, DefaultSeed);
        }

        public int GetHashCode(T obj)
        {
            return this.ComputeHashCode(obj, DefaultSeed);
        }
    }
}
