/*
 * Holds a single string result as a domain object whose setter refuses changes once the object is
 * locked. Equality against the concrete class runs an exact-type check and then a static builder,
 * equality against the interface is handed to the metadata class, and the hash is seeded with the
 * runtime type's hash. AsReadOnly and AsConstant lock this same instance and return it for
 * chaining, while the copy constructor and CreateWritableClone build a separate object through
 * CloneFrom.
 */
namespace Alrinor.Sprout.Dom.Adjustment
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Adjustment;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(AdjustedTPSTraverseResultMetadata))]
    public sealed partial class AdjustedTPSTraverseResult : DomainObject, IAdjustedTPSTraverseResult, IMetadataProvider, IEquatable<IAdjustedTPSTraverseResult>, IEquatable<AdjustedTPSTraverseResult>
    {
        public AdjustedTPSTraverseResult()
        {
        }

        public bool Equals(AdjustedTPSTraverseResult other)
        {
            if ((other == null) || (other.GetType() != base.GetType()))
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }

        public override bool Equals(object obj)
        {
            // Any argument that is not this class casts to null, so the typed overload returns
            // false for it.
            return this.Equals(obj as AdjustedTPSTraverseResult);
        }

        public bool Equals(IAdjustedTPSTraverseResult other)
        {
            return AdjustedTPSTraverseResultMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetType().GetHashCode());
        }

        /// <summary>
        /// Locks this instance and returns it rather than a copy, so every holder of the reference
        /// sees the change.
        /// </summary>
        public AdjustedTPSTraverseResult AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        public AdjustedTPSTraverseResult AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        public AdjustedTPSTraverseResult(AdjustedTPSTraverseResult other)
            : this()
        {
            this.CloneFrom(other);
        }

        public AdjustedTPSTraverseResult CreateWritableClone()
        {
            return new AdjustedTPSTraverseResult(this);
        }

        [DataMember(Name="r")]
        private string result;

        public string Result
        {
            get
            {
                return this.result;
            }
            set
            {
                // The check runs before the assignment, so a locked object keeps its old value
                // when the call throws.
                base.ThrowIfReadOnly();
                this.result = value;
            }
        }
        private static EqualsBuilder<AdjustedTPSTraverseResult> EqualsBuilder;
        private static HashCodeBuilder<AdjustedTPSTraverseResult> HashCodeBuilder;
    }
}
