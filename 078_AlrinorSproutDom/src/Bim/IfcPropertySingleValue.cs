using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.Bim {
    [Serializable()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(IfcPropertySingleValueMetadata))]
    public sealed class IfcPropertySingleValue : IfcQuantity, IIfcPropertySingleValue, IEquatable<IIfcProperty>, IEquatable<IIfcQuantity>, IEquatable<IIfcPropertySingleValue>, IEquatable<IfcPropertySingleValue> {
        
        private static readonly EqualsBuilder<IfcPropertySingleValue> EqualsBuilder;

        private static readonly HashCodeBuilder<IfcPropertySingleValue> HashCodeBuilder;
          
        

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="IfcPropertySingleValue"/> class.
        /// </summary>
        public IfcPropertySingleValue() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="IfcPropertySingleValue"/> class.
        /// </summary>
        /// <param name="other">
        /// the object to clone from.
        /// </param>
        /// <exception cref="DomainObjectException">
        /// if other is <see cref="DomainObject.ReadOnly" /> and this instance is not.
        /// </exception>
        public IfcPropertySingleValue(IfcPropertySingleValue other) {
            this.CloneFrom(other);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The PhysicalQuantity conveys as a value tuple with unit.
        /// </summary>
        public IfcPhysicalQuantity PhysicalQuantity {
            get => this.physicalQuantity; 
            set {
                this.ThrowIfReadOnly();
                this.physicalQuantity = value;
            }
        }
	    
        [DataMember(Name= "pq")]
        private IfcPhysicalQuantity physicalQuantity;
        #endregion
        
        #region Methods
        
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// <c>true</c> if the current object is equal to the other parameter; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IfcPropertySingleValue other) {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to the current <see cref="System.Object"/>; otherwise, <c>false</c>.
        /// </returns>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="System.Object"/>. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
            => this.Equals(obj as IfcPropertySingleValue);
        
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// <c>true</c> if the current object is equal to the other parameter; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IIfcPropertySingleValue other) => IfcPropertySingleValueMetadata.AreEqual(this, other);
        
        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="System.Object"/>.
        /// </returns>
        /// <seealso cref="Object.Equals(Object)"/>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Set <see cref="DomainObject.ReadOnly" /> for this instance.
        /// </summary>
        public new IfcPropertySingleValue AsReadOnly() {
            MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Set <see cref="DomainObject.Constant" /> for this instance.
        /// </summary>
        /// <returns>This domain object.</returns>
        public IfcPropertySingleValue AsConstant() {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable clone of this instance.
        /// </summary>
        /// <returns>A new writable instance of <see cref="IfcPropertySingleValue" />.</returns><seealso cref="object.MemberwiseClone()" />
        public IfcPropertySingleValue CreateWritableClone()
            => new IfcPropertySingleValue(this);
        #endregion

        #region Schema Metadata

        static IfcPropertySingleValue() {
            EqualsBuilder = new EqualsBuilder<IfcPropertySingleValue>()
                .Include(x => x.PhysicalQuantity)
                .Compile();

            HashCodeBuilder = new HashCodeBuilder<IfcPropertySingleValue>()
                .Include(x => x.PhysicalQuantity)
                .Compile();
        }
        #endregion

    }
}
