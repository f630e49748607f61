/*
 * Base for metadata types that re-exposes MetadataObject's property lookup and validation through
 * new members that only forward to the base, while subclasses must supply the interface type,
 * property map and interface equality test.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Model
{
    public abstract class SproutMetadataObject : MetadataObject
    {
        #region Creation & Cleanup

        /// <summary>
        /// Looks the property up as MetadataObject does.
        /// </summary>
        public new bool TryGetProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda, out IPropertyMetadata propertyMetadata)
        {
            // Because this member hides rather than overrides, a call through a MetadataObject
            // reference reaches the base version directly, with the same result.
            return base.TryGetProperty(propertyLambda, out propertyMetadata);
        }

        #endregion

        #region data and utilities
        public abstract override Type InterfaceType { get; }

        public override Type BareType { get; }

        public override Type DomType { get; }

        public abstract override IDictionary<string, IPropertyMetadata> Properties { get; }

        public abstract override bool AreInterfaceEqual(object a, object b);
        #endregion

        /// <summary>
        /// Validates as MetadataObject does.
        /// </summary>
        public new string ValidateProperty(object source, string columnName)
        {
            // Forwards unchanged, so validation results come entirely from the base
            // implementation.
            return base.ValidateProperty(source, columnName);
        }
    }
}
