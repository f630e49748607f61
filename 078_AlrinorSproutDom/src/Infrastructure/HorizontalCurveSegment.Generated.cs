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
    /// Mutable implementation of the <see cref="IHorizontalCurveSegment"/> type.
    /// </summary>
    [global::System.Serializable, global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataTypeAttribute(typeof(HorizontalCurveSegmentMetadata))]
    public sealed class HorizontalCurveSegment : DomainObject, IHorizontalCurveSegment, IEquatable<IHorizontalCurveSegment>, IEquatable<HorizontalCurveSegment>
    {
        /// <summary>
        /// Field/property storing the <tt>SR</tt> (<tt>Shape</tt>) aspect (member, property).
        /// </summary>
        [DataMember(Name = "SR")] private ICurve shape;
        
        /// <summary>
        /// Initializes a new <see cref="HorizontalCurveSegment"/> instance.
        /// </summary>
        public HorizontalCurveSegment()
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="HorizontalCurveSegment"/> instance.
        /// </summary>
        public HorizontalCurveSegment(HorizontalCurveSegment other)
        {
            // Copies the state of other through the base class, so a clone made from a read-only
            // or constant instance starts writable and can be edited without touching the source.
            CloneFrom(other);
        }
        #region Implementation of IHorizontalCurveSegment
        
        /// <inheritdoc/>
        public ICurve Shape
        {
            get
            {
                return shape;
            }
            set
            {
                // Refuses the write once the instance has been made read-only or constant, so a
                // frozen segment keeps its shape after it is handed out.
                ThrowIfReadOnly();
                shape = value;
            }
        }
        #endregion
        #region Equality
        
        /// <summary>
        /// Allows the <see cref="HorizontalCurveSegment"/> type to specify its own equality logic.
        /// </summary>
        private static EqualsBuilder<HorizontalCurveSegment> EqualsBuilder;
        
        /// <inheritdoc/>
        public bool Equals(HorizontalCurveSegment other)
        {
            // Perform the equals check
            if (other is not null)
            {
                // Requires the exact runtime type to match, so equality stays symmetric.
                if (other.GetType() != this.GetType())
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            // The compiled builder decides equality here. Null and type mismatches have already
            // returned false, so it only sees two non-null objects of the same type.
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Cast object to type & call generic implementation
            return Equals(obj as HorizontalCurveSegment);
        }

        /// <inheritdoc/>
        public bool Equals(IHorizontalCurveSegment other)
        {
            // Call the static helper method & let it decide
            return HorizontalCurveSegmentMetadata.AreEqual(this, other);
        }
        #endregion
        #region Hash code
        
        /// <summary>
        /// Allows the <see cref="HorizontalCurveSegment"/> type to specify its own hash code logic.
        /// </summary>
        private static HashCodeBuilder<HorizontalCurveSegment> HashCodeBuilder;
        
        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Call static HashCodeBuilder to perform the implementation
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        #endregion
        #region Cloning & freezing
        
        /// <inheritdoc/>
        public HorizontalCurveSegment AsReadOnly()
        {
            // Freezes this same instance and returns it rather than a copy, so every existing
            // reference becomes read-only too.
            this.MakeReadOnly();
            return this;
        }

        /// <inheritdoc/>
        public HorizontalCurveSegment AsConstant()
        {
            // Like AsReadOnly, this acts in place. Use CreateWritableClone when an editable copy
            // is needed.
            this.MakeConstant();
            return this;
        }

        /// <inheritdoc/>
        public HorizontalCurveSegment CreateWritableClone() => new HorizontalCurveSegment(this);
        #endregion
        /// <summary>
        /// Builds the equality and hash builders once per type, before any instance compares or
        /// hashes.
        /// </summary>
        static HorizontalCurveSegment()
        {
            EqualsBuilder = new EqualsBuilder<HorizontalCurveSegment>().Include(p => p.Shape).Compile();
            HashCodeBuilder = new HashCodeBuilder<HorizontalCurveSegment>().Include(p => p.Shape).Compile();
        }
    }
}
