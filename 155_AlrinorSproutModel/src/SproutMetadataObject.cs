using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Model
{
    /// <summary>
    /// Base description of a model type: its interface, its properties by name, and equality by
    /// interface.
    /// </summary>
    public abstract class SproutMetadataObject
    {
        #region Creation & Cleanup

        /// <summary>
        /// Always returns true with null metadata, so callers must check the out value and not only
        /// the result.
        /// </summary>
        public bool TryGetProperty<T, TProperty>(Expression<Func<T, TProperty>> propertyLambda, out IPropertyMetadata propertyMetadata)
        {
            propertyMetadata = null;
            return true;
        }

        #endregion

        #region data and utilities
        public abstract Type InterfaceType { get; }

        public virtual Type BareType { get; }

        public virtual Type DomType { get; }

        /// <summary>
        /// Keyed by property name.
        /// </summary>
        public abstract IDictionary<string, IPropertyMetadata> Properties { get; }

        public abstract bool AreInterfaceEqual(object a, object b);
        #endregion

        /// <summary>
        /// Always returns null for any source and column name.
        /// </summary>
        public string ValidateProperty(object source, string columnName)
        {
            return default(string);
        }
    }
}
