using System;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Tps
{ 
	/// <summary>
	/// Instrument settings and its firmware
	/// </summary>
	[Serializable]
	[MetadataType(typeof(TPSInstrumentInfoMetadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class TPSInstrumentInfo : 
		Entity,
		ITPSInstrumentInfo
	{
		/// <summary>Equality comparison expression builder for instances of type TPSInstrumentInfo.</summary>
		private static EqualsBuilder<TPSInstrumentInfo> EqualsBuilder;

		/// <summary>Hash code computation expression builder for instances of type TPSInstrumentInfo.</summary>
		private static HashCodeBuilder<TPSInstrumentInfo> HashCodeBuilder;

		[DataMember(Name = "dt")]
		private DateTime created;

		[DataMember(Name = "m")]
		private string manufacturer;

		[DataMember(Name = "n")]
		private string name;

		[DataMember(Name = "t")]
		private string type;

		[DataMember(Name = "f")]
		private string family;

		[DataMember(Name = "sn")]
		private string serialNumber;

		[DataMember(Name = "fv")]
		private VersionInfo firmwareVersion;

		[DataMember(Name = "edmsn")]
		private string eDMSerialNumber;

		[DataMember(Name = "edmfv")]
		private VersionInfo eDMFirmwareVersion;

		[DataMember(Name = "atrfv")]
		private VersionInfo aTRFirmwareVersion;

		[DataMember(Name = "psfv")]
		private VersionInfo powerSearchFirmwareVersion;

		[DataMember(Name = "haa")]
		private double horizontalAngleAccuracy;

		[DataMember(Name = "vaa")]
		private double verticalAngleAccuracy;
    
		/// <summary>
		/// Creates a new instance of class <see cref="TPSInstrumentInfo"/>.
		/// </summary>
		public TPSInstrumentInfo()
		{
        
			
			this.horizontalAngleAccuracy = System.Double.NaN;		  
				
			this.verticalAngleAccuracy = System.Double.NaN;		  
		}
    
		/// <summary>
		/// Creates a new instance of class <see cref="TPSInstrumentInfo"/>.
		/// </summary>
		/// <param name="other">The source instance.</param>
		public TPSInstrumentInfo(TPSInstrumentInfo other)
		{
        
			
			this.horizontalAngleAccuracy = System.Double.NaN;		  
				
			this.verticalAngleAccuracy = System.Double.NaN;		  
			CloneFrom(other);
		}

		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.Created" />.
		/// </summary>
		public DateTime Created
		{
			get { return this.created; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.created = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.Manufacturer" />.
		/// </summary>
		public string Manufacturer
		{
			get { return this.manufacturer; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.manufacturer = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.Name" />.
		/// </summary>
		public string Name
		{
			get { return this.name; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.name = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.Type" />.
		/// </summary>
		public string Type
		{
			get { return this.type; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.type = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.Family" />.
		/// </summary>
		public string Family
		{
			get { return this.family; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.family = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.SerialNumber" />.
		/// </summary>
		public string SerialNumber
		{
			get { return this.serialNumber; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.serialNumber = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.FirmwareVersion" />.
		/// </summary>
		public VersionInfo FirmwareVersion
		{
			get { return this.firmwareVersion; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.firmwareVersion = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.EDMSerialNumber" />.
		/// </summary>
		public string EDMSerialNumber
		{
			get { return this.eDMSerialNumber; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.eDMSerialNumber = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.EDMFirmwareVersion" />.
		/// </summary>
		public VersionInfo EDMFirmwareVersion
		{
			get { return this.eDMFirmwareVersion; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.eDMFirmwareVersion = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.ATRFirmwareVersion" />.
		/// </summary>
		public VersionInfo ATRFirmwareVersion
		{
			get { return this.aTRFirmwareVersion; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.aTRFirmwareVersion = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.PowerSearchFirmwareVersion" />.
		/// </summary>
		public VersionInfo PowerSearchFirmwareVersion
		{
			get { return this.powerSearchFirmwareVersion; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.powerSearchFirmwareVersion = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.HorizontalAngleAccuracy" />.
		/// </summary>
		public double HorizontalAngleAccuracy
		{
			get { return this.horizontalAngleAccuracy; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.horizontalAngleAccuracy = value;
			  			
			}
		}
    
		/// <summary>
		/// Gets or sets the value of <see cref="ITPSInstrumentInfo.VerticalAngleAccuracy" />.
		/// </summary>
		public double VerticalAngleAccuracy
		{
			get { return this.verticalAngleAccuracy; }

			set
			{
				
				this.ThrowIfReadOnly();
			  
					this.verticalAngleAccuracy = value;
			  			
			}
		}
		#region Value Equality

		/// <summary>
		/// Determines whether the specified <see cref="TPSInstrumentInfo" /> is equal to the current instance.
		/// </summary>
		public bool Equals(TPSInstrumentInfo other)
		{
			if (!base.Equals((Entity)other))
			{
				return false;
			}
		
			return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current instance.
		/// </summary>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as TPSInstrumentInfo);
		}
        
		/// <summary>
		/// Determines whether the specified <see cref="ITPSInstrumentInfo" /> is equal to the current instance.
		/// </summary>
		public bool Equals(ITPSInstrumentInfo other)
		{
			return TPSInstrumentInfoMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
		}

		#endregion
        
		#region ICloneable<> Members and Related

		/// <summary>
		/// Returns this instance in a read-only state.
		/// </summary>
		public TPSInstrumentInfo AsReadOnly()
		{
			MakeReadOnly();

			return this;
		}
    
		/// <summary>
		/// Returns this instance as a constant.
		/// </summary>
		public TPSInstrumentInfo AsConstant()
		{
			MakeConstant();

			return this;
		}

		/// <summary>
		/// Returns a read-write clone of this instance.
		/// </summary>
		public TPSInstrumentInfo CreateWritableClone()
		{
			return new TPSInstrumentInfo(this);
		}

		#endregion
    
		#region EqualsBuilder and HashCodeBuilder Initializations
        
		static TPSInstrumentInfo()
		{
			HashCodeBuilder = new global::Alrinor.Sprout.Utility.HashCodeBuilder<TPSInstrumentInfo>()
				.Include(p => (System.DateTime)p.Created)
				.Include(p => (System.String)p.Manufacturer)
				.Include(p => (System.String)p.Name)
				.Include(p => (System.String)p.Type)
				.Include(p => (System.String)p.Family)
				.Include(p => (System.String)p.SerialNumber)
				.Include(p => (VersionInfo)p.FirmwareVersion)
				.Include(p => (System.String)p.EDMSerialNumber)
				.Include(p => (VersionInfo)p.EDMFirmwareVersion)
				.Include(p => (VersionInfo)p.ATRFirmwareVersion)
				.Include(p => (VersionInfo)p.PowerSearchFirmwareVersion)
				.Include(p => (System.Double)p.HorizontalAngleAccuracy)
				.Include(p => (System.Double)p.VerticalAngleAccuracy)
				.Compile();
			EqualsBuilder = new global::Alrinor.Sprout.Utility.EqualsBuilder<TPSInstrumentInfo>()
				.Include(p => p.Created)
				.Include(p => p.Manufacturer)
				.Include(p => p.Name)
				.Include(p => p.Type)
				.Include(p => p.Family)
				.Include(p => p.SerialNumber)
				.Include(p => p.FirmwareVersion)
				.Include(p => p.EDMSerialNumber)
				.Include(p => p.EDMFirmwareVersion)
				.Include(p => p.ATRFirmwareVersion)
				.Include(p => p.PowerSearchFirmwareVersion)
				.Include(p => p.HorizontalAngleAccuracy)
				.Include(p => p.VerticalAngleAccuracy)
				.Compile();
		}
		#endregion
	}
}
