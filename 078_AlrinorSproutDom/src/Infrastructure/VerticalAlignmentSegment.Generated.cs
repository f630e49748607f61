namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    
    /// <summary>
    /// Mutable implementation of the <see cref="IVerticalAlignmentSegment"/> type.
    /// </summary>
    [global::System.Serializable, global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataTypeAttribute(typeof(VerticalAlignmentSegmentMetadata))]
    public sealed class VerticalAlignmentSegment : DomainObject, IVerticalAlignmentSegment, IEquatable<IVerticalAlignmentSegment>, IEquatable<VerticalAlignmentSegment>
    {
        /// <summary>
        /// Field/property storing the <tt>tc</tt> (<tt>TangentialContinuity</tt>) aspect (member, property).
        /// </summary>
        [DataMember(Name = "tc")] private bool tangentialContinuity;
        
        /// <summary>
        /// Field/property storing the <tt>G</tt> (<tt>Geometry</tt>) aspect (member, property).
        /// </summary>
        [DataMember(Name = "G")] private IVerticalCurveSegment geometry;
        
        /// <summary>
        /// Initializes a new <see cref="VerticalAlignmentSegment"/> instance.
        /// </summary>
        public VerticalAlignmentSegment()
        {
            // Tangential continuity defaults to true, so a new segment is continuous unless a
            // caller turns it off.
            tangentialContinuity = true;
        }
        
        /// <summary>
        /// Initializes a new <see cref="VerticalAlignmentSegment"/> instance.
        /// </summary>
        public VerticalAlignmentSegment(VerticalAlignmentSegment other)
        {
            // Sets the same default as the parameterless constructor before copying.
            tangentialContinuity = true;
            // Copies the state of other through the base class. The resulting clone is writable
            // even when the source is read-only or constant.
            CloneFrom(other);
        }
        #region Implementation of IVerticalAlignmentSegment
        
        /// <inheritdoc/>
        public bool TangentialContinuity
        {
            get
            {
                return tangentialContinuity;
            }
            set
            {
                // Throws once the instance has been made read-only or constant, so a frozen flag
                // cannot change.
                ThrowIfReadOnly();
                tangentialContinuity = value;
            }
        }
        
        /// <inheritdoc/>
        public IVerticalCurveSegment Geometry
        {
            get
            {
                return geometry;
            }
            set
            {
                // Same freeze guard as TangentialContinuity, so the geometry reference cannot be
                // swapped on a frozen segment. The object it points to is not frozen by this
                // check.
                ThrowIfReadOnly();
                geometry = value;
            }
        }
        #endregion
        #region Equality
        
        /// <summary>
        /// Allows the <see cref="VerticalAlignmentSegment"/> type to specify its own equality logic.
        /// </summary>
        private static EqualsBuilder<VerticalAlignmentSegment> EqualsBuilder;
        
        /// <inheritdoc/>
        public bool Equals(VerticalAlignmentSegment other)
        {
            // Perform the equals check
            if (other is not null)
            {
                // Requires the exact runtime type, so equality stays symmetric.
                if (other.GetType() != this.GetType())
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // Both objects are non-null and of the same type here, so the builder compares
            // TangentialContinuity and then Geometry.
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Cast object to type & call generic implementation
            return Equals(obj as VerticalAlignmentSegment);
        }

        /// <inheritdoc/>
        public bool Equals(IVerticalAlignmentSegment other)
        {
            // Call the static helper method & let it decide
            return VerticalAlignmentSegmentMetadata.AreEqual(this, other);
        }
        #endregion
        #region Hash code
        
        /// <summary>
        /// Allows the <see cref="VerticalAlignmentSegment"/> type to specify its own hash code logic.
        /// </summary>
        private static HashCodeBuilder<VerticalAlignmentSegment> HashCodeBuilder;
        
        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Call static HashCodeBuilder to perform the implementation
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        #endregion
        #region Cloning & freezing
        
        /// <inheritdoc/>
        public VerticalAlignmentSegment AsReadOnly()
        {
            // Freezes in place and returns this instance, so every holder of the reference sees it
            // as read-only.
            this.MakeReadOnly();
            return this;
        }

        /// <inheritdoc/>
        public VerticalAlignmentSegment AsConstant()
        {
            // Acts in place like AsReadOnly. Use CreateWritableClone to get a separate copy that
            // can still be edited.
            this.MakeConstant();
            return this;
        }

        /// <inheritdoc/>
        public VerticalAlignmentSegment CreateWritableClone() => new VerticalAlignmentSegment(this);
        #endregion
        /// <summary>
        /// Builds the equality and hash builders once per type, before any instance is compared or
        /// hashed.
        /// </summary>
        static VerticalAlignmentSegment()
        {
            // Two segments are equal only when both the continuity flag and the geometry compare
            // equal.
            EqualsBuilder = new EqualsBuilder<VerticalAlignmentSegment>().Include<bool>(p => p.TangentialContinuity).Include<IVerticalCurveSegment>(p => p.Geometry).Compile();
            // Hashing includes the same two properties as equality. Keep the two lists identical
            // so that equal segments always produce equal hash codes.
            HashCodeBuilder = new HashCodeBuilder<VerticalAlignmentSegment>().Include<bool>(p => p.TangentialContinuity).Include<IVerticalCurveSegment>(p => p.Geometry).Compile();
        }
    }
}
