namespace Alrinor.Sprout.Dom.Gnss
{
	using System;
	using System.CodeDom.Compiler;
	using System.Linq.Expressions;
	using System.Runtime.Serialization;
	using Alrinor.Sprout.Math.Units;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;

	/// <summary>
	/// Instances of this class hold processing error data and may be used in error reports.
	/// </summary>

	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable()]
	[MetadataType(typeof(GNSSProcessingErrorMetadata))]
	public sealed class GNSSProcessingError : DomainObject, IGNSSProcessingError, IMetadataProvider, IEquatable<IGNSSProcessingError>, IEquatable<GNSSProcessingError>
	{
		public GNSSProcessingError() : base()
		{
		}

		public GNSSProcessingError(GNSSProcessingError other) : base()
		{
			CloneFrom(other);
		}
		/// <summary>
		/// GPS time when error occured.
		/// </summary>
		public GPSTime Epoch
		{
			get
			{
				return this.epoch;
			}
			set
			{
				ThrowIfReadOnly();
				this.epoch = value;
			}
		}
		

		/// <summary>
		/// Time since epoch for which error is valid.
		/// </summary>
		public TimeSpan Validity
		{
			get
			{
				return this.validity;
			}
			set
			{
				ThrowIfReadOnly();
				this.validity = value;
			}
		}
		

		/// <summary>
		/// Type of error.
		/// </summary>
		public int Error
		{
			get
			{
				return this.error;
			}
			set
			{
				ThrowIfReadOnly();
				this.error = value;
			}
		}
		

		/// <summary>
		/// Reason of error.
		/// </summary>
		public int Reason
		{
			get
			{
				return this.reason;
			}
			set
			{
				ThrowIfReadOnly();
				this.reason = value;
			}
		}
		

		/// <summary>
		/// ID of GNSS satellite, if the error affceted a single satellite only (e.g. SIS Satellite Invalid).
		/// </summary>
		public GNSSSatelliteId? SatelliteId
		{
			get
			{
				return this.satelliteId;
			}
			set
			{
				ThrowIfReadOnly();
				this.satelliteId = value;
			}
		}
		

		/// <summary>
		/// Instrument related configuration for which error occured.
		/// </summary>
		public IGNSSInstrumentSetup Setup
		{
			get
			{
				return this.setup;
			}
			set
			{
				ThrowIfReadOnly();
				this.setup = value;
			}
		}
		

		/// <summary>
		/// The backing field for the property <see cref="Epoch"/>.
		/// </summary>
		[DataMember(Name = "e")]
		private GPSTime epoch;
		/// <summary>
		/// The backing field for the property <see cref="Validity"/>.
		/// </summary>
		[DataMember(Name = "v")]
		private TimeSpan validity;
		/// <summary>
		/// The backing field for the property <see cref="Error"/>.
		/// </summary>
		[DataMember(Name = "er")]
		private int error;
		/// <summary>
		/// The backing field for the property <see cref="Reason"/>.
		/// </summary>
		[DataMember(Name = "re")]
		private int reason;
		/// <summary>
		/// The backing field for the property <see cref="SatelliteId"/>.
		/// </summary>
		[DataMember(Name = "sid")]
		private GNSSSatelliteId? satelliteId;
		/// <summary>
		/// The backing field for the property <see cref="Setup"/>.
		/// </summary>
		[DataMember(Name = "s")]
		private IGNSSInstrumentSetup setup;

		private static EqualsBuilder<GNSSProcessingError> equalsBuilder;
		private static HashCodeBuilder<GNSSProcessingError> hashCodeBuilder;

		static GNSSProcessingError()
		{
			equalsBuilder = new EqualsBuilder<GNSSProcessingError>()
				.Include(x => x.Epoch)
				.Include(x => x.Validity)
				.Include(x => x.Error)
				.Include(x => x.Reason)
				.Include(x => x.SatelliteId)
				.Include(x => x.Setup)
				.Compile();

			hashCodeBuilder = new HashCodeBuilder<GNSSProcessingError>()
				.Include(x => x.Epoch)
				.Include(x => x.Validity)
				.Include(x => x.Error)
				.Include(x => x.Reason)
				.Include(x => x.SatelliteId)
				.Include(x => x.Setup)
				.Compile();
		}

		public bool Equals(GNSSProcessingError other)
		{
			if(other == null)
			{
				return false;
			}

			if(other.GetType() != this.GetType())
			{
				return false;
			}

			return equalsBuilder.AreEqual(this, other);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as GNSSProcessingError);
		}

		public bool Equals(IGNSSProcessingError other)
		{
			return GNSSProcessingErrorMetadata.AreEqual(this, other);
		}

		public override int GetHashCode()
		{
			return hashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
		}

		/// <summary>
		/// Puts this instance into read-only mode.
		/// </summary>
		public GNSSProcessingError AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		/// <summary>
		/// Puts this instance into constant mode.
		/// </summary>
		public GNSSProcessingError AsConstant()
		{
			MakeConstant();
			return this;
		}

		public GNSSProcessingError CreateWritableClone()
		{
			return new GNSSProcessingError(this);
		}
	}
}
