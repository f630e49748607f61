namespace Alrinor.Sprout.Dom.Scanning {
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataTypeAttribute(typeof(ScanDefinitionPointMetadata))]
    public sealed class ScanDefinitionPoint : DomainObject, IScanDefinitionPoint, IMetadataProvider, IEquatable<IScanDefinitionPoint>, IEquatable<ScanDefinitionPoint> {
        
        private static EqualsBuilder<ScanDefinitionPoint> EqualsBuilder = new EqualsBuilder<ScanDefinitionPoint>()
            .Include<double>(p => p.HorizontalAngle)
            .Include<double>(p => p.VerticalAngle)
            .Include<double>(p => p.Distance)
            .Compile();
        
        private static HashCodeBuilder<ScanDefinitionPoint> HashCodeBuilder = new HashCodeBuilder<ScanDefinitionPoint>()
            .Include<double>(p => p.HorizontalAngle)
            .Include<double>(p => p.VerticalAngle)
            .Include<double>(p => p.Distance)
            .Compile();
        
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public ScanDefinitionPoint() {
            this.horizontalAngle = double.NaN;
            this.verticalAngle = double.NaN;
            this.distance = double.NaN;
        }
        
        /// <summary>
        /// Creates a clone of an existing instance.
        /// </summary>
        /// <param name="other">The source instance to clone.</param>
        public ScanDefinitionPoint(ScanDefinitionPoint other) {
            this.horizontalAngle = double.NaN;
            this.verticalAngle = double.NaN;
            this.distance = double.NaN;
            this.CloneFrom(other);
        }

        [DataMemberAttribute(Name="ha")]
        private double horizontalAngle;
        
        /// <summary>
        /// Gets the value of the HorizontalAngle property.
        /// <summary>
        /// <value>The new value of the HorizontalAngle property.</value>
        public double HorizontalAngle {
            get {
                return this.horizontalAngle;
            }
            set {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, 0, 6.283185307179586);
                this.horizontalAngle = value;
            }
        }

        [DataMemberAttribute(Name="va")]
        private double verticalAngle;
        
        /// <summary>
        /// Gets the value of the VerticalAngle property.
        /// <summary>
        /// <value>The new value of the VerticalAngle property.</value>
        public double VerticalAngle {
            get {
                return this.verticalAngle;
            }
            set {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, 0, 6.283185307179586);
                this.verticalAngle = value;
            }
        }

        [DataMemberAttribute(Name="dst")]
        private double distance;
        
        /// <summary>
        /// Gets the value of the Distance property.
        /// <summary>
        /// <value>The new value of the Distance property.</value>
        public double Distance {
            get {
                return this.distance;
            }
            set {
                this.ThrowIfReadOnly();
                Alrinor.Sprout.Model.Constraints.PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.distance = value;
            }
        }
        
        /// <summary>
        /// Indicates whether the current object is equal to another object of its type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ScanDefinitionPoint other) {
            if (object.ReferenceEquals(other, null)) {
                return false;
            }
            if ((other.GetType() != this.GetType())) {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Indicates whether the current object is equal to another object of its type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare with this object.</param>
        public override bool Equals(object obj) {
            return this.Equals((obj as ScanDefinitionPoint));
        }
        
        /// <summary>
        /// Indicates whether the current object is equal to another object of type IScanDefinitionPoint.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(IScanDefinitionPoint other) {
            return ScanDefinitionPointMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Gets a hash code based on the contents of this instance.
        /// </summary>
        /// <returns>
        /// A hash code based on all significant properties of the instance.
        /// </returns>
        public override int GetHashCode() {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        
        /// <summary>
        /// Makes this instance read-only.
        /// </summary>
        /// <returns>
        /// Returns this instance.
        /// </returns>
        public ScanDefinitionPoint AsReadOnly() {
            this.MakeReadOnly();
            return this;
        }
        
        /// <summary>
        /// Makes this instance constant.
        /// </summary>
        /// <returns>
        /// Returns this instance.
        /// </returns>
        public ScanDefinitionPoint AsConstant() {
            this.MakeConstant();
            return this;
        }
        
        /// <summary>
        /// Creates a writable clone of the instance.
        /// </summary>
        /// <returns>
        /// Writable clone of the instance.
        /// </returns>
        public ScanDefinitionPoint CreateWritableClone() {
            return new ScanDefinitionPoint(this);
        }
    }
}
