// This is generated code (Sprout Code Gen). All changes to this file will be lost when regenerated.

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// An entity that contains other groupable entities.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(GroupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class Group : Groupable, IGroup, IMetadataProvider, IEquatable<IGroup>, IEquatable<Group>
    {
        private static EqualsBuilder<Group> EqualsBuilder;
        private static HashCodeBuilder<Group> HashCodeBuilder;

        [DataMember(Name = "C")]
        private List<IGroupable> children;

        static Group()
        {
            EqualsBuilder = new EqualsBuilder<Group>().Compile();
            HashCodeBuilder = new HashCodeBuilder<Group>().Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class.
        /// </summary>
        public Group()
        {
            children = new List<IGroupable>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Group"/> class based on an existing instance.
        /// </summary>
        /// <param name="other">
        /// An existing instance to base this one on.
        /// </param>
        public Group(Group other)
        {
            children = new List<IGroupable>();
            CloneFrom(other);
        }

        /// <summary>
        /// Gets the children of this group.
        /// </summary>
        public List<IGroupable> Children
        {
            get { return children; }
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
        public bool Equals(Group other)
        {
            if (base.Equals(other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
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
            return Equals(obj as Group);
        }

        /// <summary>
        /// Determines whether this instance is interface equal to the specified <see cref="IGroup" />.
        /// </summary>
        /// <param name="other">The other interface instance to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if this instance is interface equal to the other instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IGroup other)
        {
            return GroupMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Marks this instance as read-only and returns it for use in a one-liner.
        /// </summary>
        /// <returns>
        /// This read-only instance.
        /// </returns>
        public Group AsReadOnly()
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
        public Group AsConstant()
        {
            this.MakeConstant();
            return this;
        }
    }
}
