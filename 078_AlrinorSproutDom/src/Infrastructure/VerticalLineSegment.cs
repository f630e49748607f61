namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    #region Generated

    /// <summary>
    /// Defines the data integrity policy for VerticalLineSegment.
    /// </summary>
    [Serializable]
    [MetadataTypeAttribute(typeof(VerticalLineSegmentMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class VerticalLineSegment : VerticalCurveSegment, IVerticalLineSegment, IEquatable<IVerticalLineSegment>, IEquatable<VerticalLineSegment>
    {
        private static readonly EqualsBuilder<VerticalLineSegment> EqualsBuilder;
        private static readonly HashCodeBuilder<VerticalLineSegment> HashCodeBuilder;

        static VerticalLineSegment()
        {
            EqualsBuilder = new EqualsBuilder<VerticalLineSegment>().Compile();
            HashCodeBuilder = new HashCodeBuilder<VerticalLineSegment>().Compile();
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        public VerticalLineSegment()
        {
        }

        #region DomainObject Overrides
        /// <summary>
        /// Evaluate equality.
        /// </summary>
        /// <param name="other">other.</param>
        /// <returns>true if equal.</returns>
        public bool Equals(VerticalLineSegment other)
        {
            if (base.Equals(other) is false)
            {
                return false;
            }
            else
            {
                return VerticalLineSegment.EqualsBuilder.AreEqual(this, other);
            }
        }

        /// <summary>
        /// Evaluate equality.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>true if equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as VerticalLineSegment);
        }

        /// <summary>
        /// Evaluate equality.
        /// </summary>
        /// <param name="other">The interface.</param>
        /// <returns>true if equal.</returns>
        public bool Equals(IVerticalLineSegment other)
        {
            return VerticalLineSegmentMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Gets the hash code for the instance.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Put this instance into a ReadOnly state.
        /// </summary>
        /// <returns>This in a ReadOnly state.</returns>
        public VerticalLineSegment AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Put this instance into a Constant state.
        /// </summary>
        /// <returns>This in a Constant state.</returns>
        public VerticalLineSegment AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Create a writable clone.
        /// </summary>
        /// <returns>A writable clone.</returns>
        public VerticalLineSegment CreateWritableClone()
        {
            return new VerticalLineSegment(this);
        }        

        /// <summary>
        /// Perform a clone with respect to the metadata.
        /// </summary>
        /// <param name="other">other.</param>
        public VerticalLineSegment(VerticalLineSegment other)
        {
            this.CloneFrom(other);
        }
        #endregion
    }

    #endregion
}
