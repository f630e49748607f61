namespace Alrinor.Sprout.Dom.Coding
{
	#region Using Directives

    using System;
	using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
	using System.Runtime.Serialization;
	using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

	#endregion

    [Serializable]
    [MetadataType(typeof(CodeAttributeMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class CodeAttribute : DomainObject, ICodeAttribute, IMetadataProvider, IEquatable<ICodeAttribute>, IEquatable<CodeAttribute>
	{
		private static EqualsBuilder<CodeAttribute> EqualsBuilder;

        private static HashCodeBuilder<CodeAttribute> HashCodeBuilder;

		#region Constructors

		static CodeAttribute ()
		{
			var target = Expression.Parameter (typeof (CodeAttribute), "target");

			EqualsBuilder = new EqualsBuilder<CodeAttribute> ()
				.Include (Expression.Lambda<Func<CodeAttribute, System.String>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_Name")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, System.String>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_Description")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, CodeAttributeKind>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_AttributeKind")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, CodeAttributeType>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_AttributeType")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, CodeAttributePhysicalQuantity>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_PhysicalQuantity")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, CodeAttributeRegion>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_ValueRegion")), target))
				.Compile ();

			HashCodeBuilder = new HashCodeBuilder<CodeAttribute> ()
				.Include (Expression.Lambda<Func<CodeAttribute, System.String>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_Name")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, System.String>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_Description")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, CodeAttributeKind>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_AttributeKind")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, CodeAttributeType>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_AttributeType")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, CodeAttributePhysicalQuantity>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_PhysicalQuantity")), target))
				.Include (Expression.Lambda<Func<CodeAttribute, CodeAttributeRegion>>(Expression.Property (target, typeof (CodeAttribute).GetMethod("get_ValueRegion")), target))
				.Compile ();
		}

        public CodeAttribute (string name)
        {
            if (String.IsNullOrEmpty (name))
                throw new ArgumentNullException ("name");

            this.name = name;
            this.attributeType = CodeAttributeType.Text;
        }

        public CodeAttribute (string name, CodeAttributeType attributeType)
        {
            if (String.IsNullOrEmpty (name))
                throw new ArgumentNullException ("name");

            this.name = name;
            this.attributeType = attributeType;
        } 

		public CodeAttribute ()
		{
            this.attributeType = CodeAttributeType.Text;
		}

		public CodeAttribute (CodeAttribute other)
		{
            this.attributeType = CodeAttributeType.Text;
			base.CloneFrom (other);
		}

		#endregion

		#region State

		[DataMember (Name="n")]
		private  System.String name;
        /// <summary>
        /// Name
        /// </summary>
		public System.String Name 
		{
			get
			{
				return this.name;
			}
			set
			{
	            ThrowIfReadOnly();
				// value may not be null.
				NotNullConstraint.ThrowIfNotSatisfied (value);
				// value may not be empty.
				NotEmptyConstraint.ThrowIfNotSatisfied (value);
				this.name = value;				
			}
		}

		[DataMember (Name="d")]
		private  System.String description;
        /// <summary>
        /// Description.
        /// </summary>
		public System.String Description 
		{
			get
			{
				return this.description;
			}
			set
			{
	            ThrowIfReadOnly();                
				this.description = value;				
			}
		}

		[DataMember (Name="ak")]
		private  CodeAttributeKind attributeKind;
        /// <summary>
        /// Attribute kind.
        /// </summary>
		public CodeAttributeKind AttributeKind 
		{
			get
			{
				return this.attributeKind;
			}
			set
			{
	            ThrowIfReadOnly();                
				this.attributeKind = value;				
			}
		}

		[DataMember (Name="at")]
		private  CodeAttributeType attributeType;
        /// <summary>
        /// Attribute type.
        /// </summary>
		public CodeAttributeType AttributeType 
		{
			get
			{
				return this.attributeType;
			}
			set
			{
	            ThrowIfReadOnly();                
				this.attributeType = value;				
			}
		}

		[DataMember (Name="pq")]
		private  CodeAttributePhysicalQuantity physicalQuantity;
        /// <summary>
        /// Physical quantity.
        /// </summary>
		public CodeAttributePhysicalQuantity PhysicalQuantity 
		{
			get
			{
				return this.physicalQuantity;
			}
			set
			{
	            ThrowIfReadOnly();                
				this.physicalQuantity = value;				
			}
		}

		[DataMember (Name="m")]
		private  Alrinor.Sprout.Model.Measures.MeasureBase measure;
        /// <summary>
        /// Measure.
        /// </summary>
		public Alrinor.Sprout.Model.Measures.MeasureBase Measure 
		{
			get
			{
				return this.measure;
			}
			set
			{
	            ThrowIfReadOnly();                
				this.measure = value;				
			}
		}

		[DataMember (Name="vr")]
		private  CodeAttributeRegion valueRegion;
        /// <summary>
        /// Value region.
        /// </summary>
		public CodeAttributeRegion ValueRegion 
		{
			get
			{
				return this.valueRegion;
			}
			set
			{
	            ThrowIfReadOnly();                
				this.valueRegion = value;				
			}
		}

		[DataMember (Name="dv")]
		private  System.Object defaultValue;
        /// <summary>
        /// Default value.
        /// </summary>
		public System.Object DefaultValue 
		{
			get
			{
				return this.defaultValue;
			}
			set
			{
	            ThrowIfReadOnly();
				this.defaultValue = value;				
			}
		}

		[DataMember (Name="rf")]
		private  System.Object rangeFrom;
        /// <summary>
        /// Range from.
        /// </summary>
		public System.Object RangeFrom 
		{
			get
			{
				return this.rangeFrom;
			}
			set
			{
	            ThrowIfReadOnly();
				this.rangeFrom = value;				
			}
		}

		[DataMember (Name="rt")]
		private  System.Object rangeTo;
        /// <summary>
        /// Range to.
        /// </summary>
		public System.Object RangeTo 
		{
			get
			{
				return this.rangeTo;
			}
			set
			{
	            ThrowIfReadOnly();                
				this.rangeTo = value;				
			}
		}

		[DataMember (Name="cl")]
		private  System.Collections.Generic.List<System.Object> choicelist;
        /// <summary>
        /// Choice list.
        /// </summary>
		public System.Collections.Generic.List<System.Object> Choicelist 
		{
			get
			{
				return this.choicelist;
			}
			set
			{
	            ThrowIfReadOnly();                
				this.choicelist = value;				
			}
		}

		#endregion

		#region Equality

		public bool Equals (CodeAttribute other) 
        {
            return other != null && GetType () == other.GetType () && EqualsBuilder.AreEqual (this, other);
		}

		public override bool Equals(object obj)
		{
			return Equals (obj as CodeAttribute);
		}

        public bool Equals (ICodeAttribute other)
        {
            return CodeAttributeMetadata.AreEqual (this, other);
        }

		public override int GetHashCode ()
		{
			return HashCodeBuilder.ComputeHashCode (this, GetType ().GetHashCode ());
		}

		#endregion

		public CodeAttribute AsReadOnly ()
		{
			MakeReadOnly();
			return this;		
		}

		public CodeAttribute AsConstant ()
		{
			MakeConstant();
			return this;
		}

		public CodeAttribute CreateWritableClone ()
		{
			return new CodeAttribute (this);
		}
	}
}
