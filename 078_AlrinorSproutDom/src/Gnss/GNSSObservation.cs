namespace Alrinor.Sprout.Dom.Gnss
{
  using Alrinor.Sprout.Model;
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.Runtime.Serialization;
  using Utility;
    		/// <summary>
		/// Class GNSSObservation.
		/// </summary>
		[Serializable]
		[MetadataType(typeof (GNSSObservationMetadata))]
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public sealed partial class GNSSObservation: DomainObject, IGNSSObservation, IMetadataProvider, IEquatable<IGNSSObservation>, IEquatable<GNSSObservation>
		{
					        		/// <summary>
			/// The equals builder
			/// </summary>
			private static EqualsBuilder<GNSSObservation> EqualsBuilder;

								        		/// <summary>
			/// The hash code builder
			/// </summary>
			private static HashCodeBuilder<GNSSObservation> HashCodeBuilder;

					
								[ DataMember( Name = "e" ) ]
				private Alrinor.Sprout.Math.Units.GPSTime epoch;
								[ DataMember( Name = "ok" ) ]
				private OccupationKind occupationKind;
								[ DataMember( Name = "dcu" ) ]
				private int dopplerCalculationUnit;
								[ DataMember( Name = "co" ) ]
				private double clockOffset;
								[ DataMember( Name = "dk" ) ]
				private DataKind dataKind;
								[ DataMember( Name = "ts" ) ]
				private TimeStatus timeStatus;
								[ DataMember( Name = "O" ) ]
				private List<IGNSSSatelliteObservation> satelliteObservations;
				        		/// <summary>
		/// Initializes a new instance of the <see cref="GNSSObservation"/> class.
		/// </summary>
		public GNSSObservation( ) : base( )
		{
		}

					
		       
		public Alrinor.Sprout.Math.Units.GPSTime Epoch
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
		       
		public OccupationKind OccupationKind
	    {
	        get
	        {
	            return this.occupationKind;
	        }
	        set
	        {
				ThrowIfReadOnly();
				this.occupationKind = value;
	        }
	    }
		       
		public int DopplerCalculationUnit
	    {
	        get
	        {
	            return this.dopplerCalculationUnit;
	        }
	        set
	        {
				ThrowIfReadOnly();
				this.dopplerCalculationUnit = value;
	        }
	    }
		       
		public double ClockOffset
	    {
	        get
	        {
	            return this.clockOffset;
	        }
	        set
	        {
				ThrowIfReadOnly();
				this.clockOffset = value;
	        }
	    }
		       
		public DataKind DataKind
	    {
	        get
	        {
	            return this.dataKind;
	        }
	        set
	        {
				ThrowIfReadOnly();
				this.dataKind = value;
	        }
	    }
		       
		public TimeStatus TimeStatus
	    {
	        get
	        {
	            return this.timeStatus;
	        }
	        set
	        {
				ThrowIfReadOnly();
				this.timeStatus = value;
	        }
	    }
		       
		public List<IGNSSSatelliteObservation> SatelliteObservations
	    {
	        get
	        {
	            return this.satelliteObservations;
	        }
	        set
	        {
		ThrowIfReadOnly();
		    this.satelliteObservations = value;
	        }
	    }
	    		/// <summary>
		/// Determines whether the specified <see cref="GNSSObservation" />, 
		/// is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="GNSSObservation" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="GNSSObservation" />,
		/// is equal to this instance; otherwise, <c>false</c>.</returns>
		public bool Equals(GNSSObservation other)
		{
			if ((object) other == null)
			{
				return false;
			}

			if (other.GetType() != GetType())
			{
				return false;
			}

			return EqualsBuilder.AreEqual(this, other);
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" /> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			return this.Equals(obj as GNSSObservation);
		}

		public bool Equals(IGNSSObservation other)
		{
			return GNSSObservationMetadata.AreEqual(this, other);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
		}

		/// <summary>
		/// Transforms this instance into a read-only one. (This instance is returned for convenience.)
		/// </summary>
		/// <returns>This instance transformed into read-only. (This instance is returned for convenience.)</returns>
		public GNSSObservation AsReadOnly()
		{
			MakeReadOnly();
			return this;
		}

		public GNSSObservation(GNSSObservation other)
		    : this()
		{
		    this.CloneFrom(other);
		}

		/// <summary>
		/// Transforms this instance into a read-only constant. (This instance is returned for convenience.)
		/// </summary>
		/// <returns>This instance transformed into read-only constant. (This instance is returned for convenience.)</returns>
		public GNSSObservation AsConstant()
		{
			MakeConstant();
			return this;
		}
		
		public GNSSObservation CreateWritableClone() => new GNSSObservation( this );
	}
}
