namespace Alrinor.Sprout.Model.Constraints
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The constraints a value of T is checked against; a value satisfies them when it satisfies
    /// each one. A value that is not a T (a null for a value type included) satisfies none.
    /// </summary>
    public sealed class CheckedConstraints<T> : ICheckedConstraints<T>
    {
        public static readonly CheckedConstraints<T> Empty = new CheckedConstraints<T>();

        private readonly List<ICheckableConstraint<T>> constraints;

        public CheckedConstraints(params ICheckableConstraint<T>[] constraints)
            : this((IEnumerable<ICheckableConstraint<T>>)constraints)
        {
        }

        public CheckedConstraints(IEnumerable<ICheckableConstraint<T>> constraints)
        {
            this.constraints = constraints == null
                ? new List<ICheckableConstraint<T>>()
                : constraints.Where(c => c != null).ToList();
        }

        public IEnumerable<ICheckableConstraint<T>> Constraints => this.constraints;

        /// <summary>
        /// The messages of all constraints, one per line.
        /// </summary>
        public string Message => string.Join(Environment.NewLine, this.constraints.Select(c => c.Message));

        public IEnumerable<object> UntypedConstraints => this.constraints.Cast<object>();

        public bool AreSatisfied(object targetProperty)
        {
            if (this.constraints.Count == 0)
            {
                return true;
            }

            if (!(targetProperty is T) && !(targetProperty == null && default(T) == null))
            {
                return false;
            }

            var value = (T)targetProperty;
            return this.constraints.All(c => c.IsSatisfied(value));
        }
    }
}
