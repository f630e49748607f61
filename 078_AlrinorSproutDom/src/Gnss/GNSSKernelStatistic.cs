#pragma warning disable 1591
#pragma warning disable 0169
#pragma warning disable 0649
#pragma warning disable 1570

namespace Alrinor.Sprout.Dom.Gnss {
		using Alrinor.Sprout.Model;
		using System;
		using System.Runtime.Serialization;
	
		[Serializable]
		[Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(GNSSKernelStatisticMetadata))]
		[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public sealed class GNSSKernelStatistic : DomainObject, IGNSSKernelStatistic, IMetadataProvider, IEquatable<IGNSSKernelStatistic>, IEquatable<GNSSKernelStatistic> {

    		private static Alrinor.Sprout.Utility.EqualsBuilder<GNSSKernelStatistic> EqualsBuilder;
    		private static Alrinor.Sprout.Utility.HashCodeBuilder<GNSSKernelStatistic> HashCodeBuilder;

    		[DataMember(Name="uo")]    
    		private long numberOfUsedObservations;
    
    		[DataMember(Name="ce")]    
    		private long numberOfCommonEpochs;
    
    		[DataMember(Name="ue")]    
    		private long numberOfUsedEpochs;
    
    		[DataMember(Name="ua")]    
    		private long numberOfUnknownAmbiguities;
    
    		[DataMember(Name="uc")]    
    		private long numberOfUnknownCoordinates;
    
    		[DataMember(Name="dsp")]    
    		private long numberOfDifferentialStaticPoints;
    
    		[DataMember(Name="dkp")]    
    		private long numberOfDifferentialKinematicPoints;
    
    		[DataMember(Name="fp")]    
    		private long numberOfAmbiguityFixedPoints;
    
    		[DataMember(Name="nsp")]    
    		private long numberOfNavigatedStaticPoints;
    
    		[DataMember(Name="nkp")]    
    		private long numberOfNavigatedKinematicPoints;
    
    		[DataMember(Name="e")]    
    		private long numberOfEvents;
    
    		[DataMember(Name="ttp")]    
    		private long numberOfTimeTaggedPoints;
    
    		[DataMember(Name="ap")]    
    		private long numberOfAutomaticPoints;
    
    		[DataMember(Name="fce")]    
    		private Alrinor.Sprout.Math.Units.GPSTime firstCommonEpoch;
    
    		[DataMember(Name="lce")]    
    		private Alrinor.Sprout.Math.Units.GPSTime lastCommonEpoch;
    
    		[DataMember(Name="pst")]    
    		private System.DateTime processingStartTime;
    
    		[DataMember(Name="pd")]    
    		private System.TimeSpan processingDuration;

    		static GNSSKernelStatistic() {
    			EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<GNSSKernelStatistic>()
    				.Include(x => x.NumberOfUsedObservations)
    				.Include(x => x.NumberOfCommonEpochs)
    				.Include(x => x.NumberOfUsedEpochs)
    				.Include(x => x.NumberOfUnknownAmbiguities)
    				.Include(x => x.NumberOfUnknownCoordinates)
    				.Include(x => x.NumberOfDifferentialStaticPoints)
    				.Include(x => x.NumberOfDifferentialKinematicPoints)
    				.Include(x => x.NumberOfAmbiguityFixedPoints)
    				.Include(x => x.NumberOfNavigatedStaticPoints)
    				.Include(x => x.NumberOfNavigatedKinematicPoints)
    				.Include(x => x.NumberOfEvents)
    				.Include(x => x.NumberOfTimeTaggedPoints)
    				.Include(x => x.NumberOfAutomaticPoints)
    				.Include(x => x.FirstCommonEpoch)
    				.Include(x => x.LastCommonEpoch)
    				.Include(x => x.ProcessingStartTime)
    				.Include(x => x.ProcessingDuration)
    				.Compile();

    			HashCodeBuilder = new Alrinor.Sprout.Utility.HashCodeBuilder<GNSSKernelStatistic>()
    				.Include(x => x.NumberOfUsedObservations)
    				.Include(x => x.NumberOfCommonEpochs)
    				.Include(x => x.NumberOfUsedEpochs)
    				.Include(x => x.NumberOfUnknownAmbiguities)
    				.Include(x => x.NumberOfUnknownCoordinates)
    				.Include(x => x.NumberOfDifferentialStaticPoints)
    				.Include(x => x.NumberOfDifferentialKinematicPoints)
    				.Include(x => x.NumberOfAmbiguityFixedPoints)
    				.Include(x => x.NumberOfNavigatedStaticPoints)
    				.Include(x => x.NumberOfNavigatedKinematicPoints)
    				.Include(x => x.NumberOfEvents)
    				.Include(x => x.NumberOfTimeTaggedPoints)
    				.Include(x => x.NumberOfAutomaticPoints)
    				.Include(x => x.FirstCommonEpoch)
    				.Include(x => x.LastCommonEpoch)
    				.Include(x => x.ProcessingStartTime)
    				.Include(x => x.ProcessingDuration)
    				.Compile();
    		}

    		public GNSSKernelStatistic() {
    		}

    		public GNSSKernelStatistic(GNSSKernelStatistic other) {
    			CloneFrom(other);
    		}
    
    		public long NumberOfUsedObservations {
    			get { return numberOfUsedObservations; }
    			set { ThrowIfReadOnly(); numberOfUsedObservations = value; }
    		}
    
    		public long NumberOfCommonEpochs {
    			get { return numberOfCommonEpochs; }
    			set { ThrowIfReadOnly(); numberOfCommonEpochs = value; }
    		}
    
    		public long NumberOfUsedEpochs {
    			get { return numberOfUsedEpochs; }
    			set { ThrowIfReadOnly(); numberOfUsedEpochs = value; }
    		}
    
    		public long NumberOfUnknownAmbiguities {
    			get { return numberOfUnknownAmbiguities; }
    			set { ThrowIfReadOnly(); numberOfUnknownAmbiguities = value; }
    		}
    
    		public long NumberOfUnknownCoordinates {
    			get { return numberOfUnknownCoordinates; }
    			set { ThrowIfReadOnly(); numberOfUnknownCoordinates = value; }
    		}
    
    		public long NumberOfDifferentialStaticPoints {
    			get { return numberOfDifferentialStaticPoints; }
    			set { ThrowIfReadOnly(); numberOfDifferentialStaticPoints = value; }
    		}
    
    		public long NumberOfDifferentialKinematicPoints {
    			get { return numberOfDifferentialKinematicPoints; }
    			set { ThrowIfReadOnly(); numberOfDifferentialKinematicPoints = value; }
    		}
    
    		public long NumberOfAmbiguityFixedPoints {
    			get { return numberOfAmbiguityFixedPoints; }
    			set { ThrowIfReadOnly(); numberOfAmbiguityFixedPoints = value; }
    		}
    
    		public long NumberOfNavigatedStaticPoints {
    			get { return numberOfNavigatedStaticPoints; }
    			set { ThrowIfReadOnly(); numberOfNavigatedStaticPoints = value; }
    		}
    
    		public long NumberOfNavigatedKinematicPoints {
    			get { return numberOfNavigatedKinematicPoints; }
    			set { ThrowIfReadOnly(); numberOfNavigatedKinematicPoints = value; }
    		}
    
    		public long NumberOfEvents {
    			get { return numberOfEvents; }
    			set { ThrowIfReadOnly(); numberOfEvents = value; }
    		}
    
    		public long NumberOfTimeTaggedPoints {
    			get { return numberOfTimeTaggedPoints; }
    			set { ThrowIfReadOnly(); numberOfTimeTaggedPoints = value; }
    		}
    
    		public long NumberOfAutomaticPoints {
    			get { return numberOfAutomaticPoints; }
    			set { ThrowIfReadOnly(); numberOfAutomaticPoints = value; }
    		}
    
    		public Alrinor.Sprout.Math.Units.GPSTime FirstCommonEpoch {
    			get { return firstCommonEpoch; }
    			set { ThrowIfReadOnly(); firstCommonEpoch = value; }
    		}
    
    		public Alrinor.Sprout.Math.Units.GPSTime LastCommonEpoch {
    			get { return lastCommonEpoch; }
    			set { ThrowIfReadOnly(); lastCommonEpoch = value; }
    		}
    
    		public System.DateTime ProcessingStartTime {
    			get { return processingStartTime; }
    			set { ThrowIfReadOnly(); processingStartTime = value; }
    		}
    
    		public System.TimeSpan ProcessingDuration {
    			get { return processingDuration; }
    			set { ThrowIfReadOnly(); processingDuration = value; }
    		}

    		public bool Equals(GNSSKernelStatistic other) {
    			if ((object)other == null) {
    				return false;
    			}
    			if (other.GetType() != GetType()) {
    				return false;
    			}
    			return EqualsBuilder.AreEqual(this, other);
    		}

    		public override bool Equals(object obj) {
    			return Equals(obj as GNSSKernelStatistic);
    		}

    		public bool Equals(IGNSSKernelStatistic other) {
    			return GNSSKernelStatisticMetadata.AreEqual(this, other);
    		}

    		public override int GetHashCode() {
    			return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
    		}

    		public GNSSKernelStatistic AsReadOnly() {
    			MakeReadOnly();
    			return this;
    		}

    		public GNSSKernelStatistic AsConstant() {
    			MakeConstant();
    			return this;
    		}

    		public GNSSKernelStatistic CreateWritableClone() {
    			return new GNSSKernelStatistic(this);
    		}
    
    }
}
