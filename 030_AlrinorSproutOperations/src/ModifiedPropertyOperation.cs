using System;
using System.Globalization;
using System.Runtime.Serialization;

using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Operations
{
    [Serializable]
    public abstract class ModifiedPropertyOperation : Operation
    {
        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ModifiedPropertyOperation"/> class.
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
        protected ModifiedPropertyOperation(
          string entityId,
          ModifiedProperty modifiedProperty,
          OperationContext operationContext) : base(operationContext)
        {
            // The checks below dereference modifiedProperty, so null is rejected first.
            if (modifiedProperty == null)
                throw new ArgumentNullException("modifiedProperty");

            // Type checks apply only to metadata-provider properties; other properties accept any
            // value type here.
            if (modifiedProperty.Property.IsMetadataProvider)
            {
                MetadataObject property = (MetadataObject)TypeMetadataProvider.Instance.GetMetadataForType(
                    modifiedProperty.Property.PropertyType);

                // A null value always passes. A non-null value passes if it is an instance of
                // DomType, or of BareType when BareType is set.
                if (modifiedProperty.OldValue != null
                    && !property.DomType.IsInstanceOfType(modifiedProperty.OldValue)
                    && (property.BareType == null || !property.BareType.IsInstanceOfType(modifiedProperty.OldValue)))
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                        "The property value of type {0} has to be of type: {1}! ",
                        modifiedProperty.OldValue.GetType(), property.DomType), "modifiedProperty");
                }
                // Same rule as for the old value, applied to the new value.
                if (modifiedProperty.NewValue != null
                    && !property.DomType.IsInstanceOfType(modifiedProperty.NewValue)
                    && (property.BareType == null || !property.BareType.IsInstanceOfType(modifiedProperty.NewValue)))
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                        "The property value of type {0} has to be of type: {1}! ",
                        modifiedProperty.NewValue.GetType(), property.DomType), "modifiedProperty");
                }
            }

            // Validity is checked for domain objects even when the property is not a metadata
            // provider; non-domain values skip this check.
            var oldDomainObject = modifiedProperty.OldValue as IDomainObject;
            // The cast throws InvalidCastException if a domain object does not also implement
            // IMetadataProvider.
            if (oldDomainObject != null && !((IMetadataProvider)oldDomainObject).IsValid)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "The old property value {0} of type {1} is not valid! ",
                    modifiedProperty.OldValue, modifiedProperty.OldValue.GetType()), "modifiedProperty");
            }

            var newDomainObject = modifiedProperty.NewValue as IDomainObject;
            if (newDomainObject != null && !((IMetadataProvider)newDomainObject).IsValid)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "The new property value {0} of type {1} is not valid! ",
                    modifiedProperty.NewValue, modifiedProperty.NewValue.GetType()), "modifiedProperty");
            }

            // Fields are assigned only after every check passes, so a rejected property never
            // leaves a partly built operation.
            this.entityId = entityId;
            this.modifiedProperty = modifiedProperty;
        }

        #endregion Construction and Destruction

        #region Interface

        /// <summary>
        /// Gets the id of the entity that is modified.
        /// </summary>
        protected string EntityId
        {
            get
            {
                return entityId;
            }
        }

        /// <summary>
        /// Gets the modified property.
        /// </summary>
        protected ModifiedProperty ModifiedProperty
        {
            get
            {
                return modifiedProperty;
            }
        }

        #endregion Interface

        #region Fields

        /// <summary>
        /// UUID of the entity the wrapped property is a member of.
        /// </summary>
        [DataMember(Name = "eid")]
        private readonly string entityId;

        /// <summary>
        /// The modified property that is wrapped within this operation.
        /// </summary>
        [DataMember(Name = "mp")]
        private readonly ModifiedProperty modifiedProperty;

        #endregion Fields
    }
}
