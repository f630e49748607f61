namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Math.Units;

    [Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataTypeAttribute(typeof(AsciiTemplateMetadata))]
	public abstract class AsciiTemplate : Entity, IAsciiTemplate, IMetadataProvider, IEquatable<IAsciiTemplate>, IEquatable<AsciiTemplate>
	{
		#region Fields

		[DataMemberAttribute(Name = "n")]
		private string name;
		[DataMemberAttribute(Name = "gd")]
		private GeodeticDatumKind geodeticDatumKind;
		[DataMemberAttribute(Name = "csk")]
		private CoordinateSystemKind coordinateSystemKind;
		[DataMemberAttribute(Name = "hk")]
		private HeightKind heightKind;
		[DataMemberAttribute(Name = "lu")]
		private LinearUnit linearUnit;
		[DataMemberAttribute(Name = "llu")]
		private AngularUnit latLongUnit;
		[DataMemberAttribute(Name = "dk")]
		private DMSKind dmsKind;
		[DataMemberAttribute(Name = "as")]
		private string attributeInnerSeparator;
		[DataMemberAttribute(Name = "ats")]
		private string attributeSeparator;
		[DataMemberAttribute(Name = "d")]
		private string delimiter;

		#endregion

		#region Constructors 

        /// <summary>
        /// Creates a new instance of the <see cref="AsciiTemplate"/> class.
        /// </summary>
		protected AsciiTemplate()
		{
		}

        /// <summary>
        /// Creates a new instance of the <see cref="AsciiTemplate"/> class
        /// cloned from an existing instance.
        /// </summary>
		protected AsciiTemplate(AsciiTemplate other)
		{
            CloneFrom(other);
        }

		#endregion

		#region Properties 
		/// <summary>
		/// Gets or sets the Name property.
		/// </summary>
		public string Name
		{
			get => name;
            set
            {
				this.ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);
                name = value;
            }
		}
		/// <summary>
		/// Gets or sets the GeodeticDatumKind property.
		/// </summary>
		public GeodeticDatumKind GeodeticDatumKind
		{
			get => geodeticDatumKind;
            set
            {
				this.ThrowIfReadOnly();
                geodeticDatumKind = value;
            }
		}
		/// <summary>
		/// Gets or sets the CoordinateSystemKind property.
		/// </summary>
		public CoordinateSystemKind CoordinateSystemKind
		{
			get => coordinateSystemKind;
            set
            {
				this.ThrowIfReadOnly();
                coordinateSystemKind = value;
            }
		}
		/// <summary>
		/// Gets or sets the HeightKind property.
		/// </summary>
		public HeightKind HeightKind
		{
			get => heightKind;
            set
            {
				this.ThrowIfReadOnly();
                heightKind = value;
            }
		}
		/// <summary>
		/// Gets or sets the LinearUnit property.
		/// </summary>
		public LinearUnit LinearUnit
		{
			get => linearUnit;
            set
            {
				this.ThrowIfReadOnly();
                linearUnit = value;
            }
		}
		/// <summary>
		/// Gets or sets the LatLongUnit property.
		/// </summary>
		public AngularUnit LatLongUnit
		{
			get => latLongUnit;
            set
            {
				this.ThrowIfReadOnly();
                latLongUnit = value;
            }
		}
		/// <summary>
		/// Gets or sets the DmsKind property.
		/// </summary>
		public DMSKind DmsKind
		{
			get => dmsKind;
            set
            {
				this.ThrowIfReadOnly();
                dmsKind = value;
            }
		}
		/// <summary>
		/// Gets or sets the AttributeInnerSeparator property.
		/// </summary>
		public string AttributeInnerSeparator
		{
			get => attributeInnerSeparator;
            set
            {
				this.ThrowIfReadOnly();
                attributeInnerSeparator = value;
            }
		}
		/// <summary>
		/// Gets or sets the AttributeSeparator property.
		/// </summary>
		public string AttributeSeparator
		{
			get => attributeSeparator;
            set
            {
				this.ThrowIfReadOnly();
                attributeSeparator = value;
            }
		}
		/// <summary>
		/// Gets or sets the Delimiter property.
		/// </summary>
		public string Delimiter
		{
			get => delimiter;
            set
            {
				this.ThrowIfReadOnly();
				NotNullConstraint.ThrowIfNotSatisfied(value);
                delimiter = value;
            }
		}
		#endregion
		
		#region IEquatable<AsciiTemplate> Members

		private static readonly EqualsBuilder<AsciiTemplate>
			EqualsBuilder = new EqualsBuilder<AsciiTemplate>().Include(c => c.Name)
			.Include(c => c.GeodeticDatumKind)
			.Include(c => c.CoordinateSystemKind)
			.Include(c => c.HeightKind)
			.Include(c => c.LinearUnit)
			.Include(c => c.LatLongUnit)
			.Include(c => c.DmsKind)
			.Include(c => c.AttributeInnerSeparator)
			.Include(c => c.AttributeSeparator)
			.Include(c => c.Delimiter)
		.Compile();

        /// <summary>
        /// Determines whether the specified <see cref="AsciiTemplate" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="AsciiTemplate" /> to compare with this instance.</param>
        public bool Equals(AsciiTemplate other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        public override bool Equals(object obj)
        {
           return Equals(obj as AsciiTemplate);
        }

		#endregion
		
		#region IEquatable<IAsciiTemplate> Members
        /// <summary>
        /// Determines whether the specified <see cref="IAsciiTemplate" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="IAsciiTemplate" /> to compare with this instance.</param>
		public bool Equals(IAsciiTemplate other)
		{
		    return AsciiTemplateMetadata.AreEqual(this, other);
		}

		#endregion	
		
		#region GetHashCode implementation 
		
		private static readonly HashCodeBuilder<AsciiTemplate> 
			HashCodeBuilder = new HashCodeBuilder<AsciiTemplate>().Include(c => c.Name)
			.Include(c => c.GeodeticDatumKind)
			.Include(c => c.CoordinateSystemKind)
			.Include(c => c.HeightKind)
			.Include(c => c.LinearUnit)
			.Include(c => c.LatLongUnit)
			.Include(c => c.DmsKind)
			.Include(c => c.AttributeInnerSeparator)
			.Include(c => c.AttributeSeparator)
			.Include(c => c.Delimiter)
		        .Compile();
		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		public override int GetHashCode()
		{
		    return HashCodeBuilder
		        .ComputeHashCode(this, base.GetHashCode());
		}
		#endregion
	}
}
