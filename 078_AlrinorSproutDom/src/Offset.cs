// This is generated code (Sprout Code Gen). All changes to this file will be lost when regenerated.

using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// A horizontal and vertical offset.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(OffsetMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class Offset : DomainObject, IOffset, IMetadataProvider, IEquatable<IOffset>, IEquatable<Offset>
    {
        private static EqualsBuilder<Offset> EqualsBuilder;
        private static HashCodeBuilder<Offset> HashCodeBuilder;

        [DataMember(Name = "u")]
        private double up;

        [DataMember(Name = "r")]
        private double right;

        [DataMember(Name = "l")]
        private double length;

        /// <summary>
        /// Initializes a new instance of the <see cref="Offset"/> class.
        /// </summary>
        public Offset()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Offset"/> class based on an existing instance.
        /// </summary>
        /// <param name="other">
        /// An existing instance to base this one on.
        /// </param>
        public Offset(Offset other)
        {
            CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the vertical component of the offset.
        /// </summary>
        public double Up
        {
            get { return up; }

            set
            {
                ThrowIfReadOnly();

                up = value;
            }
        }

        /// <summary>
        /// Gets or sets the horizontal component of the offset.
        /// Positive is right.
        /// </summary>
        public double Right
        {
            get { return right; }

            set
            {
                ThrowIfReadOnly();

                right = value;
            }
        }

        /// <summary>
        /// Gets or sets the calculated length of the offset.
        /// </summary>
        public double Length
        {
            get { return length; }

            set
            {
                ThrowIfReadOnly();

                length = value;
            }
        }

        /// <summary>
        /// Determines whether this instance is equal another object of the same type.
        /// </summary>
        /// <returns>
        /// true if this instance is equal to the other; otherwise false.
        /// </returns>
        /// <param name="other">
        /// The other instance to compare to this one.
        /// </param>
        public bool Equals(Offset other)
        {
            if (other == null)
            {
                return false;
            }

            if (!ReferenceEquals(other.GetType(), GetType()))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as Offset);
        }

        /// <summary>
        /// Determines whether this instance is interface equal to the specified <see cref="IOffset" />.
        /// </summary>
        /// <param name="other">The other interface instance to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if this instance is interface equal to the other instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IOffset other)
        {
            return OffsetMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        /// <summary>
        /// Marks this instance as read-only and returns it for use in a one-liner.
        /// </summary>
        /// <returns>
        /// This read-only instance.
        /// </returns>
        public Offset AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Marks this instance as a constant and returns it for use in a one-liner.
        /// </summary>
        /// <returns>
        /// This read-only instance.
        /// </returns>
        public Offset AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a new instance with the same values as this one, but in the default writable state.
        /// </summary>
        /// <returns>
        /// A writable instance.
        /// </returns>
        public Offset CreateWritableClone()
        {
            return new Offset(this);
        }

        static Offset()
        {
            HashCodeBuilder = new HashCodeBuilder<Offset>()
                .Include(owner => owner.Up)
                .Include(owner => owner.Right)
                .Include(owner => owner.Length)
                .Compile();

            EqualsBuilder = new EqualsBuilder<Offset>()
                .Include(owner => owner.Up)
                .Include(owner => owner.Right)
                .Include(owner => owner.Length)
                .Compile();
        }
    }
}
