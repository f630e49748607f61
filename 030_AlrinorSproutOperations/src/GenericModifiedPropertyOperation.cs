using System;

using Alrinor.Sprout.Model;

using NLog;

namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// base class that is used to 
    /// wrap a modification to an entity
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    internal abstract class GenericModifiedPropertyOperation<T> : ModifiedPropertyOperation
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GenericModifiedPropertyOperation{T}"/> class.
        /// </summary>
        /// <param name="entityId">UUID of the modified entity.</param>
        /// <param name="modifiedProperty">The modified property
        /// encapsulating old and new value of the property that has changed
        /// within the entity.</param>
        /// <param name="operationContext">The operation context this
        /// operation is used to perform an action on.</param>
        /// <exception cref="ArgumentException">Parameter name:
        /// modifiedProperty. The old or new value does not match the
        /// type of the property or is not valid.</exception>
        /// <exception cref="ArgumentNullException">modifiedProperty.</exception>
        protected GenericModifiedPropertyOperation(
            string entityId,
            ModifiedProperty modifiedProperty,
              OperationContext operationContext)
            : base(entityId, modifiedProperty, operationContext)
        {
        }

        #endregion Construction and Destructions

        #region Interface

        /// <summary>
        /// Gets the new value.
        /// </summary>
        protected T NewValue
        {
            // Unboxing cast: if T is a value type and NewValue is null, this throws
            // NullReferenceException; a value of another type throws InvalidCastException.
            get { return (T)ModifiedProperty.NewValue; }
            // Writes through to the shared ModifiedProperty, so the change is visible to anything
            // else holding that instance.
            set { ModifiedProperty.NewValue = value; }
        }

        /// <summary>
        /// Gets the old value.
        /// </summary>
        protected T OldValue
        {
            // Same cast rules as NewValue; there is no setter, so the old value stays as
            // constructed.
            get { return (T)ModifiedProperty.OldValue; }
        }

        #endregion Interface
    }
}
