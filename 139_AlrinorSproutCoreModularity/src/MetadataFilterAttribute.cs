/*
 * Abstract base for attributes that narrow an import's exports by one metadata key and value.
 * Subclasses supply the rule in GetFiltered, and AllowMultiple lets several filters stack on one
 * import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

namespace Alrinor.Sprout.Core.Modularity
{
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = true)]
    public abstract class MetadataFilterAttribute : Attribute, IMetadataFilter
    {
        /// <summary>
        /// Key and value are set only in the constructor, so they stay fixed for the attribute's
        /// lifetime.
        /// </summary>
        private readonly string key;
        private readonly object value;

        protected MetadataFilterAttribute(string key, object value)
        {
            this.key = key;
            this.value = value;
        }
        
        public string Key
        {
            get
            {
                return this.key;
            }
        }

        public object Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// Receives the candidate exports and returns those that pass. This base does not check for
        /// a null key or value.
        /// </summary>
        public abstract IEnumerable<Export> GetFiltered(IEnumerable<Export> exports);
    }
}
