using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Bim
{
    /// <summary>
    /// Base domain object carrying a name and a description.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(IfcRootMetadata))]
    public abstract class IfcRoot : DomainObject, IIfcRoot, IEquatable<IIfcRoot>, IEquatable<IfcRoot>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IfcRoot"/> class.
        /// </summary>
        protected IfcRoot()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="IfcRoot" /> class.
        /// </summary>
        protected IfcRoot(IfcRoot other)
        {
            this.CloneFrom(other);
        }
        
        /// <summary>
        /// Gets or sets the name of the concept.
        /// </summary>
        public String Name        {
            get { return name; }
            set {
                this.ThrowIfReadOnly();
                name = value; } }
        /// <summary>
        /// Gets or sets the description of the concept.
        /// </summary>
        public String Description        {
            get { return description; }
            set {
                this.ThrowIfReadOnly();
                description = value; } }

        /// <summary>
        /// Checks for equality among <see cref="IfcRoot" /> classes.
        /// </summary>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        /// <param name="other">Other class.</param>
        public bool Equals(IfcRoot other)
        {
            if (other == null)
                return false;
            if (other.GetType() != this.GetType())
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Checks for equality among <see cref="IfcRoot" /> classes.
        /// </summary>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        /// <param name="obj">Another object.</param>
        public override bool Equals(object obj)
        {
            return Equals(obj as IfcRoot);
        }

        /// <summary>
        /// Checks for equality among <see cref="IfcRoot" /> classes.
        /// </summary>
        /// <returns><c>true</c> if equal; otherwise, <c>false</c>.</returns>
        /// <param name="other">Other class.</param>
        public bool Equals(IIfcRoot other)
        {
            return IfcRootMetadata.AreEqual(this, other);
        }

        static IfcRoot()
        {
            HashCodeBuilder = new HashCodeBuilder<IfcRoot>()
                .Include(ifcRoot => ifcRoot.Name)
                .Include(ifcRoot => ifcRoot.Description)
                .Compile();

            EqualsBuilder = new EqualsBuilder<IfcRoot>()
                .Include(ifcThing => ifcThing.Name)
                .Include(ifcThing => ifcThing.Description)
                .Compile();
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        [DataMember(Name = "n")] String name;
        [DataMember(Name = "d")] String description;

        private static EqualsBuilder<IfcRoot> EqualsBuilder;
        private static HashCodeBuilder<IfcRoot> HashCodeBuilder;
    }
}
