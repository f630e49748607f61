using System;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx {
    [Serializable]
    [MetadataTypeAttribute(typeof(TrfSetFileImportOptionsMetadata))]
    public sealed class TrfSetFileImportOptions : SproutDomainObject, ITrfSetFileImportOptions, IEquatable<TrfSetFileImportOptions> {
        private static readonly ToStringBuilder<TrfSetFileImportOptions> ToStringBuilder = new ToStringBuilder<TrfSetFileImportOptions>();
        private static readonly EqualsBuilder<TrfSetFileImportOptions> EqualsBuilder = new EqualsBuilder<TrfSetFileImportOptions>();
        private static readonly HashCodeBuilder<TrfSetFileImportOptions> HashCodeBuilder = new HashCodeBuilder<TrfSetFileImportOptions>();

        /*==================================================*/
        /// <summary>
        /// Initializes a new instance of the <see cref="TrfSetFileImportOptions" /> class.
        /// </summary>
        public TrfSetFileImportOptions() {
            // These builders are static, so each new instance compiles them again.
            ToStringBuilder.IncludeAllPublic().Compile();
            EqualsBuilder.IncludeAllPublic(false).Compile();
            HashCodeBuilder.IncludeAllPublic(false).Compile();
        } // Ctor

        /*==================================================*/
        /// <summary>String representation of this instance</summary>
        public sealed override string ToString() { return ToStringBuilder.Stringify(this); }

        /*==================================================*/
        /// <summary>Determines if this instance is equal to another.</summary>
        /// <param name="other">The other to compare.</param>
        /// <returns>true if is equal; otherwise false.</returns>
        public bool Equals(ITrfSetFileImportOptions other) {
            return TrfSetFileImportOptionsMetadata.AreEqual(this, other);
        } // Equals

        /*==================================================*/
        /// <summary>
        /// Determines if the supplied object equals this instance.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>true if objects are equal; otherwise false.</returns>
        public sealed override bool Equals(object obj) { return Equals(obj as TrfSetFileImportOptions); }

        /*==================================================*/
        /// <summary>
        /// Determines if the supplied object equals this instance.
        /// </summary>
        /// <param name="other">The other to compare.</param>
        /// <returns>true if objects are equal; otherwise false.</returns>
        public bool Equals(TrfSetFileImportOptions other) {
            // The exact type check keeps equality symmetric; EqualsBuilder then compares the
            // public properties.
            return !ReferenceEquals(other, null) && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /*==================================================*/
        /// <summary>Computes the hashcode for this instance.</summary>
        /// <returns>The hashcode.</returns>
        public sealed override int GetHashCode() { return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode()); }
    }
}
