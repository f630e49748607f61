using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Gnss
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GNSSProcessingConfigurationMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static readonly EqualsBuilder<IGNSSProcessingConfiguration> EqualsBuilder;

		static GNSSProcessingConfigurationMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IGNSSProcessingConfiguration> ()
				.Compile ();
			
			properties = new Lazy<IDictionary<string, IPropertyMetadata>> (CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof (GNSSProcessingConfiguration); }
		}

		public override Type InterfaceType
		{
			get { return typeof (IGNSSProcessingConfiguration); }
		}

		public static bool AreEqual (IGNSSProcessingConfiguration a, IGNSSProcessingConfiguration b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual (object a, object b)
		{
			return AreEqual(a as IGNSSProcessingConfiguration, b as IGNSSProcessingConfiguration);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties ()
		{
			return new Dictionary<string, IPropertyMetadata> {
				{ "ProcessingSelection", new PropertyMetadata<IGNSSProcessingConfiguration, System.Collections.Generic.Dictionary<string, ProcessingTool>>("ProcessingSelection", null, CheckedConstraints<System.Collections.Generic.Dictionary<string, ProcessingTool>>.Empty, EnforcedConstraints<System.Collections.Generic.Dictionary<string, ProcessingTool>>.Empty, false) }, 
				{ "Exclusion", new PropertyMetadata<IGNSSProcessingConfiguration, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<GNSSExclusionWindow>>>("Exclusion", null, CheckedConstraints<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<GNSSExclusionWindow>>>.Empty, EnforcedConstraints<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<GNSSExclusionWindow>>>.Empty, false) }, 
				{ "SatelliteExclusion", new PropertyMetadata<IGNSSProcessingConfiguration, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<GNSSSatelliteId, System.Collections.Generic.List<GNSSExclusionWindow>>>>("SatelliteExclusion", null, CheckedConstraints<System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<GNSSSatelliteId, System.Collections.Generic.List<GNSSExclusionWindow>>>>.Empty, EnforcedConstraints<System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<GNSSSatelliteId, System.Collections.Generic.List<GNSSExclusionWindow>>>>.Empty, false) }};
		}
	}
}
