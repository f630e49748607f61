namespace Alrinor.Sprout.Dom.Bim
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    ///<summary>
    ///Sprout extension for Metadata based on Express Schema IFC and defined entity IfcQuantitySet
    ///</summary>
    [Serializable]
    [MetadataType(typeof(IfcQuantitySetMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class IfcQuantitySet : IfcRoot, IIfcQuantitySet, IEquatable<IfcQuantitySet>
    {
        #region Private Fields

        private static EqualsBuilder<IfcQuantitySet> EqualsBuilder;

        private static HashCodeBuilder<IfcQuantitySet> HashCodeBuilder;

        [DataMember(Name = "Q")]
        private List<IIfcQuantity> quantities;

        #endregion

        #region Constructors and Destructors

        static IfcQuantitySet()
        {
            EqualsBuilder = new EqualsBuilder<IfcQuantitySet>()
                .Include(q => q.Quantities)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<IfcQuantitySet>().Compile();
        }

        public IfcQuantitySet() : base() { }

        public IfcQuantitySet(IfcQuantitySet other) : base()
        {
            this.CloneFrom(other);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The ordered list of quantities of this set.
        /// </summary>
        public List<IIfcQuantity> Quantities
        {
            get { return this.quantities; }
            set
            {
                ThrowIfReadOnly();
                this.quantities = value;
            }
        }

        #endregion

        #region Explicit IEquatable Implementation

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type and exactly the same type of the current object.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <c>false</c>.</returns>
        public bool Equals(IfcQuantitySet other)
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
            return this.Equals(obj as IfcQuantitySet);
        }

        #endregion

        #region Explicit IIfcQuantitySet Implementation

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><c>true</c> if the current object is equal to the <paramref name="other" /> parameter; otherwise, <c>false</c>.</returns>
        public bool Equals(IIfcQuantitySet other)
        {
            return IfcQuantitySetMetadata.AreEqual(this, other);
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
        public IfcQuantitySet AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Makes this instance constant and returns a reference of itself.
        /// </summary>
        public IfcQuantitySet AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Always returns a new instance of the current type.
        /// </summary>
        /// <returns>Returns a new instance of the current type.</returns>
        public IfcQuantitySet CreateWritableClone()
        {
            return new IfcQuantitySet(this);
        }

        #endregion

    }
}
