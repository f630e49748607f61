namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Intermediate construction point of cross-section geometry.
    /// </summary>
    [MetadataType(typeof(CrossSectionPointMetadata))]
    [Serializable]
    [DebuggerDisplay("{Name} {X}/{Y}/{Z}")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CrossSectionPoint : Point3, IDomainObject, IContainsShape, ICrossSectionPoint, IEquatable<CrossSectionPoint>
    {
        /// <summary>Indicates that this object is set to be constant.</summary>
        [NonSerialized]
        private bool isConstant;

        /// <summary>Indicates whether the object has been set to be read-only.</summary>
        [NonSerialized]
        private bool isReadOnly;

        /// <summary>Name of point for reference.</summary>
        [DataMember(Name = "n")]
        private string name;

        /// <summary>Index for construction operation ID.</summary>
        [DataMember(Name = "cpi")]
        private int constructionPointIndex;

        /// <summary>Suceeding cross-section point connections.</summary>
        [DataMember(Name = "PC")]
        private List<ICrossSectionPointConnection> connections;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CrossSectionPoint" /> class.
        /// </summary>
        /// <param name="other">An instance to use as template for initialization.</param>
        public CrossSectionPoint(Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionPoint other)
            : this((Alrinor.Sprout.Dom.Infrastructure.Road.CrossSectionPoint)other)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance has been set to be constant.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is constant; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool IsConstant
        {
            get { return this.isConstant; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid according to the metadata.
        /// </summary>
        public bool IsDeepValid
        {
            get { return DomainObject.IsEntityDeepValid(this); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has been set to be read-only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read-only; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
        }
        
        /// <summary>
        /// Gets a value indicating whether this instance is valid according to the metadata.
        /// </summary>
        public bool IsValid
        {
            get { return DomainObject.IsEntityValid(this); }
        }

        /// <summary>
        /// Gets the metadata object for this instance.
        /// </summary>
        public MetadataObject Metadata
        {
            get { return TypeMetadataProvider.Instance.GetMetadataForType(this); }
        }

        /// <summary>
        /// Gets the shape contained by this instance.
        /// </summary>
        IShape IContainsShape.Shape
        {
            get { return this; }
        }

        /// <summary>Makes this object constant.</summary>
        public void MakeConstant()
        {
            this.isConstant = true;
        }

        /// <summary>Makes this object read-only.</summary>
        public void MakeReadOnly()
        {
            this.isReadOnly = true;
        }

        /// <summary>Returns a <see cref="System.String" /> that represents this instance.</summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "Name=\"{0}(@{1})\"", this.Name, base.ToString());
        }

        /// <summary>
        /// Returns a constant instance of this one.
        /// </summary>
        /// <returns>Constant instance of this.</returns>
        IDomainObject IDomainObject.AsConstant()
        {
            return this.AsConstant();
        }

        /// <summary>
        /// Returns a read-only instance of this one.
        /// </summary>
        /// <returns>Read-only instance of this.</returns>
        IDomainObject IDomainObject.AsReadOnly()
        {
            return this.AsReadOnly();
        }

        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        /// <returns>writable clone.</returns>
        IDomainObject IDomainObject.CreateWritableClone()
        {
            return CloneFactoryExtensions.Clone(this);
        }

        /// <summary>Clones the specified other.</summary>
        /// <param name="other">The other.</param>
        private void CloneFrom(CrossSectionPoint other)
        {
            CloneFactory.Default.CloneFrom(new CloningContext(), this, other);
        }

        /// <summary>
        /// Throws a <see cref="NotSupportedException"/> if this instance is read-only.
        /// </summary>
        private void ThrowIfReadOnly()
        {
            if (this.IsReadOnly)
            {
                throw new NotSupportedException(Properties.Resources.TheObjectIsReadOnly);
            }
        }

        /// <summary>Initializes a new instance of the <see cref = "CrossSectionPoint" /> class.</summary>
        public CrossSectionPoint()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "CrossSectionPoint" /> class.
        /// </summary>
        /// <param name="other">An instance to use as template for initialization.</param>
        public CrossSectionPoint(CrossSectionPoint other)
        {
            this.CloneFrom(other);
        }
        
        /// <summary>Gets or sets name of point for reference.</summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                this.ThrowIfReadOnly();
                this.name = value;
            }
        }

        /// <summary>Gets or sets index for construction operation ID.</summary>
        public int ConstructionPointIndex
        {
            get { return this.constructionPointIndex; }
            set
            {
                this.ThrowIfReadOnly();
                this.constructionPointIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets suceeding cross-section point connections.
        /// </summary>
        /// <value>The connections.</value>
        public List<ICrossSectionPointConnection> Connections
        {
            get { return this.connections; }
            set
            {
                this.ThrowIfReadOnly();
                this.connections = value;
            }
        }

        /// <summary>
        /// Gets or sets the marks of the point in its section.
        /// </summary>
        public CrossSectionPointFlags Flags { get; set; }

        /// <summary>
        /// Checks for equivalence with another object.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// <c>true</c> if the objects are considered equal
        /// (though not necessarily the same instance), otherwise <c>false</c>.
        /// </returns>
        public bool Equals(CrossSectionPoint other)
        {
            if (base.Equals((IPoint3)other) && EqualsBuilder.AreEqual(this, other))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks for equivalence with another object.
        /// </summary>
        /// <param name="obj">The other.</param>
        /// <returns>
        /// <c>true</c> if the objects are considered equal
        /// (though not necessarily the same instance), otherwise <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as CrossSectionPoint);
        }

        /// <summary>
        /// Checks for equivalence with another interface object.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// <c>true</c> if the objects are considered equal
        /// (though not necessarily the same instance), otherwise <c>false</c>.
        /// </returns>
        public bool Equals(ICrossSectionPoint other)
        {
            return CrossSectionPointMetadata.AreEqual(this, other);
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
        /// Makes this instance read-only and returns it.
        /// </summary>
        /// <returns>read-only instance.</returns>
        public CrossSectionPoint AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Makes this instance constant and returns it.
        /// </summary>
        /// <returns>constant instance.</returns>
        public CrossSectionPoint AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        /// <returns>writable clone.</returns>
        public CrossSectionPoint CreateWritableClone()
        {
            return new CrossSectionPoint(this);
        }

        /// <summary>Builder for equals-comparison.</summary>
        private static EqualsBuilder<CrossSectionPoint> EqualsBuilder = 
            new EqualsBuilder<CrossSectionPoint>()
                .Include(_ => _.Name)
                .Include(_ => _.ConstructionPointIndex)
            .Compile();

        /// <summary>Builder for hashing.</summary>
        private static HashCodeBuilder<CrossSectionPoint> HashCodeBuilder = 
            new HashCodeBuilder<CrossSectionPoint>()
                .Include(_ => _.Name)
                .Include(_ => _.ConstructionPointIndex)
            .Compile();
    }
}
