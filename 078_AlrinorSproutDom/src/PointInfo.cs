/*
 * Holds a note and four annotation strings as a serializable domain object whose setters call
 * ThrowIfReadOnly before assigning. Equality and hashing use builders compiled once in the static
 * constructor over the same five properties. AsReadOnly and AsConstant switch the inherited state
 * and return the same instance, while the copy constructor and CreateWritableClone build a new
 * instance filled through CloneFrom.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [Serializable, GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT"), MetadataType(typeof(PointInfoMetadata))]
    public sealed partial class PointInfo : DomainObject, IPointInfo, IMetadataProvider, IEquatable<IPointInfo>, IEquatable<PointInfo>
    {
        private static readonly EqualsBuilder<PointInfo> EqualsBuilder;
        private static readonly HashCodeBuilder<PointInfo> HashCodeBuilder;

        /// <summary>
        /// Short data member names set the serialized keys, so changing a Name changes the key
        /// written out and expected back on deserialization.
        /// </summary>
        [DataMember(Name = "n")]
        private string note;

        [DataMember(Name = "a1")]
        private string annotation1;

        [DataMember(Name = "a2")]
        private string annotation2;

        [DataMember(Name = "a3")]
        private string annotation3;

        [DataMember(Name = "a4")]
        private string annotation4;

        public PointInfo()
        {
        }

        public string Note
        {
            get { return this.note; }
            set
            {
                // The check runs before the write, so if it throws the field keeps its old value.
                ThrowIfReadOnly();
                note = value;
            }
        }

        public string Annotation1
        {
            get { return this.annotation1; }
            set
            {
                ThrowIfReadOnly();
                annotation1 = value;
            }
        }

        public string Annotation2
        {
            get { return this.annotation2; }
            set
            {
                ThrowIfReadOnly();
                annotation2 = value;
            }
        }

        public string Annotation3
        {
            get { return this.annotation3; }
            set
            {
                ThrowIfReadOnly();
                annotation3 = value;
            }
        }

        public string Annotation4
        {
            get { return this.annotation4; }
            set
            {
                ThrowIfReadOnly();
                annotation4 = value;
            }
        }

        public bool Equals(PointInfo other)
        {
            if (other == null)
                return false;

            // The exact runtime type must match before the properties are compared; since the
            // class is sealed, any non-null PointInfo passes, and the result rests on the five
            // compiled comparisons.
            return other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// An argument that is not a PointInfo becomes null through the as cast and so compares
        /// unequal.
        /// </summary>
        public override bool Equals(object obj) { return Equals(obj as PointInfo); }
        public bool Equals(IPointInfo other) { return PointInfoMetadata.AreEqual(this, other); }
        /// <summary>
        /// Seeding with the type's hash matches the type check in Equals, and the builder then
        /// folds in the same five properties.
        /// </summary>
        public override int GetHashCode() { return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode()); }

        /// <summary>
        /// Returns this rather than a copy, so every holder of the reference sees the switched
        /// state.
        /// </summary>
        public PointInfo AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public PointInfo AsConstant()
        {
            MakeConstant();
            return this;
        }

        public PointInfo(PointInfo other)
            : this()
        {
            // The this() chain runs first, and CloneFrom then fills the new instance from other.
            this.CloneFrom(other);
        }

        public PointInfo CreateWritableClone()
        {
            return new PointInfo(this);
        }

        static PointInfo()
        {
            // Keep both property lists identical when adding a field, so instances that compare
            // equal also produce equal hash codes.
            EqualsBuilder = new EqualsBuilder<PointInfo>()
                .Include(x => x.Note)
                .Include(x => x.Annotation1)
                .Include(x => x.Annotation2)
                .Include(x => x.Annotation3)
                .Include(x => x.Annotation4)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<PointInfo>()
                .Include(x => x.Note)
                .Include(x => x.Annotation1)
                .Include(x => x.Annotation2)
                .Include(x => x.Annotation3)
                .Include(x => x.Annotation4)
                .Compile();
        }
    }
}
