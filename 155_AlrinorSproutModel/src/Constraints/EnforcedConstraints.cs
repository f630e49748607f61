/*
 * Runs an ordered list of constraints over a value, each one seeing the previous one's output. The
 * typed entry point changes the value in place. The object entry point unboxes, enforces and
 * writes back only when the value is a T.
 */
namespace Alrinor.Sprout.Model.Constraints
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The constraints that bring a value of T into their range, applied in order. A value that is
    /// not a T is left as it is.
    /// </summary>
    public sealed class EnforcedConstraints<T> : IEnforcedConstraints<T>
    {
        /// <summary>
        /// A shared instance with no constraints, which callers use in place of null.
        /// </summary>
        public static readonly EnforcedConstraints<T> Empty = new EnforcedConstraints<T>();

        private readonly List<IEnforcableConstraint<T>> constraints;

        public EnforcedConstraints(params IEnforcableConstraint<T>[] constraints)
            : this((IEnumerable<IEnforcableConstraint<T>>)constraints)
        {
        }

        public EnforcedConstraints(IEnumerable<IEnforcableConstraint<T>> constraints)
        {
            // A null sequence becomes an empty list, and null entries are dropped, so EnforceAll
            // never meets a null constraint.
            this.constraints = constraints == null
                ? new List<IEnforcableConstraint<T>>()
                : constraints.Where(c => c != null).ToList();
        }

        public IEnumerable<IEnforcableConstraint<T>> Constraints => this.constraints;

        public void EnforceAll(ref T targetProperty)
        {
            foreach (var constraint in this.constraints)
            {
                constraint.Enforce(ref targetProperty);
            }
        }

        public void EnforceAll(ref object targetProperty)
        {
            // A null value is never a T, so null is left unchanged, as is a value of another type.
            if (this.constraints.Count == 0 || !(targetProperty is T))
            {
                return;
            }

            var value = (T)targetProperty;
            this.EnforceAll(ref value);
            // The write-back is needed because T was enforced in a local copy.
            targetProperty = value;
        }
    }
}
