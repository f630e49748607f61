namespace Alrinor.Sprout.Dom.Bim
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    ///<summary>
    ///Sprout extension for Metadata based on Express Schema IFC and defined entity IfcPropertySet
    ///</summary>
    [Serializable]
    [MetadataType(typeof(IfcPropertySetMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class IfcPropertySet : IfcRoot, IIfcPropertySet, IEquatable<IfcPropertySet>
    {
        #region Private Fields

        private static EqualsBuilder<IfcPropertySet> EqualsBuilder;

        private static HashCodeBuilder<IfcPropertySet> HashCodeBuilder;

        [DataMember(Name = "P")]
        private List<IIfcProperty> properties;

        #endregion

        #region Constructors and Destructors

        static IfcPropertySet()
        {
            EqualsBuilder = new EqualsBuilder<IfcPropertySet>()
                .Include(p => p.Properties)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<IfcPropertySet>().Compile();
        }

        public IfcPropertySet() : base() { }

        public IfcPropertySet(IfcPropertySet other) : base()
        {
            this.CloneFrom(other);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The ordered list of properties of this set.
        /// </summary>
        public List<IIfcProperty> Properties
        {
            get { return this.properties; }
            set
            {
                ThrowIfReadOnly();
                this.properties = value;
            }
        }

        #endregion

        #region Explicit IEquatable Implementation

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type and exactly the same type of the current object.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <c>false</c>.</returns>
        public bool Equals(IfcPropertySet other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        #endregion

        #region Override Methods: Object class

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the <paramref name="obj" /> parameter; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as IfcPropertySet);
        }

        #endregion

        #region Explicit IIfcPropertySet Implementation

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <c>false</c>.</returns>
        public bool Equals(IIfcPropertySet other)
        {
            return IfcPropertySetMetadata.AreEqual(this, other);
        }

        #endregion


        #region Override Methods: Object class

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        #endregion

        #region Other Public Members

        /// <summary>
        /// Makes this instance read-only and returns a reference of itself.
        /// </summary>
        /// <returns>A reference of this instance.</returns>
        public IfcPropertySet AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance constant and returns a reference of itself.
        /// </summary>
        public IfcPropertySet AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Always returns a new instance of the current type.
        /// </summary>
        /// <returns>Returns a new instance of the current type.</returns>
        public IfcPropertySet CreateWritableClone()
        {
            return new IfcPropertySet(this);
        }

        #endregion

    }
}
