using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[Alrinor.Sprout.Model.MetadataType(typeof(GNSSProcessingConfigurationMetadata))]
	[System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSProcessingConfiguration : DomainObject, IGNSSProcessingConfiguration, IMetadataProvider, IEquatable<IGNSSProcessingConfiguration>, IEquatable<GNSSProcessingConfiguration>
	{
		private static readonly EqualsBuilder<GNSSProcessingConfiguration> EqualsBuilder;
		private static readonly HashCodeBuilder<GNSSProcessingConfiguration> HashCodeBuilder;

		static GNSSProcessingConfiguration()
		{
			EqualsBuilder = new EqualsBuilder<GNSSProcessingConfiguration> ().Compile ();
			HashCodeBuilder = new HashCodeBuilder<GNSSProcessingConfiguration> ().Compile ();
		}

		public GNSSProcessingConfiguration()
		{
		}

		public GNSSProcessingConfiguration(GNSSProcessingConfiguration other)
		{
			this.CloneFrom(other);
		}

		[DataMember(Name = "ps")]
		private Dictionary<string, ProcessingTool> processingSelection = new Dictionary<string, ProcessingTool>();

		[DataMember(Name = "e")]
		private Dictionary<string, List<GNSSExclusionWindow>> exclusion;

		[DataMember(Name = "se")]
		private Dictionary<string, Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>>> satelliteExclusion;

		public Dictionary<string, ProcessingTool> ProcessingSelection { get { return this.processingSelection; } private set { ThrowIfReadOnly (); this.processingSelection = value; } }

		public Dictionary<string, List<GNSSExclusionWindow>> Exclusion { get { return this.exclusion; } set { ThrowIfReadOnly (); this.exclusion = value; } }

		public Dictionary<string, Dictionary<GNSSSatelliteId, List<GNSSExclusionWindow>>> SatelliteExclusion { get { return this.satelliteExclusion; } set { ThrowIfReadOnly (); this.satelliteExclusion = value; } }

		public bool Equals (GNSSProcessingConfiguration other)
		{
			return (other != null && other.GetType () == this.GetType ()) && EqualsBuilder.AreEqual (this, other);
		}

		public override bool Equals (object obj)
		{
			return this.Equals (obj as GNSSProcessingConfiguration);
		}

		public bool Equals (IGNSSProcessingConfiguration other)
		{
			return GNSSProcessingConfigurationMetadata.AreEqual(this, other);
		}

		public override int GetHashCode ()
		{
			return HashCodeBuilder.ComputeHashCode(this, this.GetType ().GetHashCode ());
		}

		public  GNSSProcessingConfiguration AsReadOnly ()
		{
			this.MakeReadOnly ();
			return this;
		}

		public  GNSSProcessingConfiguration AsConstant ()
		{
			this.MakeConstant ();
			return this;
		}

		public  GNSSProcessingConfiguration CreateWritableClone ()
		{
			return new GNSSProcessingConfiguration (this);
		}
	}
}
