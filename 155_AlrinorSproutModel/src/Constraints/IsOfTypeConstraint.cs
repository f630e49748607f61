using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing the condition that a value is of a given type.
    /// </summary>
    [SuppressMessage(
         "Microsoft.Maintainability",
         "CA1506:AvoidExcessiveClassCoupling",
         Justification = "Handled in .ncover file.")]
    [System.CLSCompliant(false)]
    public class IsOfTypeConstraint : ICheckableConstraint<object>
    {
        /// <summary>
        /// Gets a message denoting what this constraint validates.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the <see cref="Type" /> of the value that is checked against.
        /// </summary>
        /// <value>The type.</value>
        public Type Type { get;private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsOfTypeConstraint" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public IsOfTypeConstraint(Type type)
        {
            this.Type = type;
            // A null type fails here when Name is read.
            this.Message = String.Format(CultureInfo.CurrentUICulture, "Value must be of type {0}", type.Name);
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint and
        /// throws an exception if it does not.
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <param name="type">The type.</param>
        /// <exception cref="System.ArgumentException">Thrown if the constraint is not satisfied.</exception>
        public static void ThrowIfNotSatisfied(object item, Type type)
        {
            // The null check must come before IsSatisfiedInternal, which calls a method on the
            // type.
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (!IsSatisfiedInternal(item, type))
            {
                // The actual type name comes from GetSafeTypeName because the item may be null.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Value must be of type {0} (is {1})", type.Name, Diagnostics.GetSafeTypeName(item)));
            }
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        public bool IsSatisfied(object item)
        {
            // The type is known to be non-null, because the constructor dereferenced it.
            return IsSatisfiedInternal(item, Type);
        }

        /// <summary>
        /// Returns a <see cref="String" /> that represents this constraint.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return "x is " + Type.Name;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Passing a null type is not possible and checked in the .ThrowIfNotSatisfied()")]
        private static bool IsSatisfiedInternal(object item, Type type)
        {
            // A null item is never an instance of any type, so null always fails this constraint.
            // Instances of derived types and implementing types pass.
            return type.IsInstanceOfType(item);
        }
    }
}
