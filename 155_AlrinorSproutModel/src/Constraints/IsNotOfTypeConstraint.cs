using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// A constraint capturing the condition that a value is not of a given type.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Handled in .ncover file.")]
    [System.CLSCompliant(false)]
    public class IsNotOfTypeConstraint : ICheckableConstraint<object>
    {
        /// <summary>
        /// Gets a message denoting what this constraint validates.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get;private set; }

        /// <summary>
        /// Gets the <see cref="Type" /> of the value that is checked against.
        /// </summary>
        /// <value>The type.</value>
        public Type Type { get;private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IsNotOfTypeConstraint" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public IsNotOfTypeConstraint(Type type)
        {
            this.Type = type;
            // type.Name is read immediately, so a null type throws at construction.
            this.Message = String.Format(CultureInfo.CurrentUICulture, "Value must not be of type {0}", type.Name);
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
            // The type is checked first because IsSatisfiedInternal dereferences it. Without this
            // check a null type would surface as a NullReferenceException instead of an
            // ArgumentNullException.
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (!IsSatisfiedInternal(item, type))
            {
                // GetSafeTypeName is used to name the item's type in the message because the item
                // may be null here.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Value must not be of type {0} (is {1})", type.Name, Diagnostics.GetSafeTypeName(item)));
            }
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        public bool IsSatisfied(object item)
        {
            // The type was set in the constructor, which already required it to be non-null.
            return IsSatisfiedInternal(item, this.Type);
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
            // This is for diagnostics only.
            return "!(x is " + Type.Name + ")";
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Passing a null type is not possible and checked in the .ThrowIfNotSatisfied()")]
        private static bool IsSatisfiedInternal(object item, Type type)
        {
            // IsInstanceOfType returns false for a null item, so null always satisfies "not of
            // type". A subclass or an implementing type counts as "of type" and fails.
            return !type.IsInstanceOfType(item);
        }
    }
}
