using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Dom.Gnss
{
    /// <summary>
    /// Represents GNSS antenna information.
    /// </summary>
	[Serializable]
	[MetadataType(typeof(GNSSAntennaInfoMetadata))]
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSAntennaInfo : DomainObject, IGNSSAntennaInfo, IMetadataProvider, System.IEquatable<IGNSSAntennaInfo>, System.IEquatable<GNSSAntennaInfo>
    {
        private static EqualsBuilder<GNSSAntennaInfo> EqualsBuilder;
        private static HashCodeBuilder<GNSSAntennaInfo> HashCodeBuilder;
        
        [DataMember(Name = "igsn")]
		private string iGSName;
        
        [DataMember(Name = "sn")]
		private string serialNumber;
        
        [DataMember(Name = "ho")]
		private double horizontalOffset;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaInfo" /> class.
        /// </summary>
        public GNSSAntennaInfo()
        {
			#pragma warning disable
			this.horizontalOffset = double.NaN;
			#pragma warning restore
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSAntennaInfo" /> class.
        /// </summary>
        /// <param name="other">An object to copy from.</param>
        public GNSSAntennaInfo(GNSSAntennaInfo other)
        {
			#pragma warning disable
			this.horizontalOffset = double.NaN;
			#pragma warning restore
            CloneFrom(other);
        }
        
        static GNSSAntennaInfo()
        {
            {
                EqualsBuilder<GNSSAntennaInfo> equals = new EqualsBuilder<GNSSAntennaInfo>();
                ParameterExpression obj = Expression.Parameter(typeof(GNSSAntennaInfo), "obj");
                equals = equals.Include<string>(Expression.Lambda<Func<GNSSAntennaInfo, string>>(Expression.Property(obj, typeof(GNSSAntennaInfo).GetMethod("get_IGSName")), obj));
                obj = Expression.Parameter(typeof(GNSSAntennaInfo), "obj");
                equals = equals.Include<string>(Expression.Lambda<Func<GNSSAntennaInfo, string>>(Expression.Property(obj, typeof(GNSSAntennaInfo).GetMethod("get_SerialNumber")), obj));
                obj = Expression.Parameter(typeof(GNSSAntennaInfo), "obj");
                EqualsBuilder = equals.Include<double>(Expression.Lambda<Func<GNSSAntennaInfo, double>>(Expression.Property(obj, typeof(GNSSAntennaInfo).GetMethod("get_HorizontalOffset")), obj)).Compile();
            }
            {
                HashCodeBuilder<GNSSAntennaInfo> getHashCode = new HashCodeBuilder<GNSSAntennaInfo>();
                ParameterExpression obj = Expression.Parameter(typeof(GNSSAntennaInfo), "obj");
                getHashCode = getHashCode.Include<string>(Expression.Lambda<Func<GNSSAntennaInfo, string>>(Expression.Property(obj, typeof(GNSSAntennaInfo).GetMethod("get_IGSName")), obj));
                obj = Expression.Parameter(typeof(GNSSAntennaInfo), "obj");
                getHashCode = getHashCode.Include<string>(Expression.Lambda<Func<GNSSAntennaInfo, string>>(Expression.Property(obj, typeof(GNSSAntennaInfo).GetMethod("get_SerialNumber")), obj));
                obj = Expression.Parameter(typeof(GNSSAntennaInfo), "obj");
                HashCodeBuilder = getHashCode.Include<double>(Expression.Lambda<Func<GNSSAntennaInfo, double>>(Expression.Property(obj, typeof(GNSSAntennaInfo).GetMethod("get_HorizontalOffset")), obj)).Compile();
            }
        }
        
        /// <summary>
        /// Gets or sets the IGSName.
        /// </summary>
        public string IGSName
        {
            get
            {
                return this.iGSName;
            }
            
            set
            {
                ThrowIfReadOnly();
                this.iGSName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the SerialNumber.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            
            set
            {
                ThrowIfReadOnly();
                this.serialNumber = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the HorizontalOffset.
        /// </summary>
        public double HorizontalOffset
        {
            get
            {
                return this.horizontalOffset;
            }
            
            set
            {
                ThrowIfReadOnly();
				StrictlyPositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.horizontalOffset = value;
            }
        }
        
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><c>true</c> if the other parameter is equal to this object; otherwise, <c>false</c>.</returns>
        public bool Equals(GNSSAntennaInfo other)
        {
            if (other is null)
                return false;
            if (other.GetType() != GetType())
                return false;
            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as GNSSAntennaInfo);
        }
        
        /// <summary>
        /// Determines if the specified <see cref="IGNSSAntennaInfo" /> is equal to the current object.
        /// </summary>
        /// <param name="other">The <see cref="IGNSSAntennaInfo" /> to compare with the current object.</param>
        /// <returns><c>true</c> if the specified <see cref="IGNSSAntennaInfo" /> is equal to the current object; otherwise, <c>false</c>.</returns>
        public bool Equals(IGNSSAntennaInfo other)
        {
            return GNSSAntennaInfoMetadata.AreEqual(this, other);
        }
        
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }
        
        /// <summary>
        /// Converts this object and any containing objects to read-only versions.
        /// </summary>
        /// <returns>A converted object to read-only version.</returns>
        public GNSSAntennaInfo AsReadOnly()
        {
            MakeReadOnly();
            
            return this;
        }
        
        /// <summary>
        /// Converts this object and any containing objects to constant versions.
        /// </summary>
        /// <returns>A converted object to a constant version.</returns>
        public GNSSAntennaInfo AsConstant()
        {
            MakeConstant();
            
            return this;
        }
        
        /// <summary>
        /// Creates a writable copy of this object.
        /// </summary>
        /// <returns>A newly created object that is a copy.</returns>
        public GNSSAntennaInfo CreateWritableClone()
        {
            return new GNSSAntennaInfo(this);
        }
    }
}
