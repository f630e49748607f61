using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level
{
	///<summary>Metadata type for setup</summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed partial class LevelSetupMetadata: MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<ILevelSetup> EqualsBuilder;
		static LevelSetupMetadata()
		{
			EqualsBuilder = new EqualsBuilder<ILevelSetup>()
				.Include(s => s.StationId)
				.Include(s => s.IsCompleted)
				.Include(s => s.InstrumentInfo)
				.Include(s => s.Result)
				.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		///<summary>Dictionary containing all properties and methods metadata</summary>
		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

		public override Type DomType { get { return typeof(LevelSetup); } }

		public override Type InterfaceType { get { return typeof(ILevelSetup); } }

		public override Type BareType { get { return typeof(LevelSetup); } }
		public static bool AreEqual(ILevelSetup a, ILevelSetup b)
		{
			if (EqualsBuilder.AreInterfaceEqual(a, b) == false)
				return false;

			return SetupMetadata.AreEqual(a, b);
		}
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as ILevelSetup, b as ILevelSetup);
		}
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(ISetup)))
			{
				[c23562] = new PropertyMetadata<ILevelSetup, String>(c23562, null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false),
				[c23584] = new PropertyMetadata<ILevelSetup, Boolean>(c23584, null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false),
				[c11730] = new PropertyMetadata<ILevelSetup, ILevelInstrumentInfo>(c11730, null, CheckedConstraints<ILevelInstrumentInfo>.Empty, EnforcedConstraints<ILevelInstrumentInfo>.Empty, false),
				[c7354] = new PropertyMetadata<ILevelSetup, List<ILevelMeasurement>>(c7354, null, CheckedConstraints<List<ILevelMeasurement>>.Empty, EnforcedConstraints<List<ILevelMeasurement>>.Empty, false),
				[c16186] = new PropertyMetadata<ILevelSetup, ILevelSetupResult>(c16186, null, CheckedConstraints<ILevelSetupResult>.Empty, EnforcedConstraints<ILevelSetupResult>.Empty, false),
			};
		}
	}
}
