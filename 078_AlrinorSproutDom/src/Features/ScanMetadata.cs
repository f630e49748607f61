using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Dom.Scanning;
using System.Linq.Expressions;
using DateTime = System.DateTime;

namespace Alrinor.Sprout.Dom.Features
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class ScanMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IScan> EqualsBuilder;

		static ScanMetadata()
        {
			EqualsBuilder = new EqualsBuilder<IScan>().Include((Expression<Func<IScan, string>>)((IScan o) => o.Description)).Include((Expression<Func<IScan, DateTime>>)((IScan o) => o.StartDateTime))
				.Include((Expression<Func<IScan, DateTime>>)((IScan o) => o.EndDateTime))
				.Include((Expression<Func<IScan, ISetup>>)((IScan o) => o.Setup))
				.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType => typeof(Scan);

		public override Type InterfaceType => typeof(IScan);

		public static bool AreEqual(IScan a, IScan b)
        {
			if (!EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return false;
			}
			return FeatureMetadata.AreEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
        {
			return AreEqual(a as IScan, b as IScan);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(FeatureMetadata))) { 
				{
					"Description",
					(IPropertyMetadata)new PropertyMetadata<IScan, string>("Description", (MeasureBase)null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false)
				},
				{
					"StartDateTime",
					(IPropertyMetadata)new PropertyMetadata<IScan, DateTime>("StartDateTime", (MeasureBase)new Model.Measures.DateTime(default(DateTimeFormat)), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false)
				},
				{
					"EndDateTime",
					(IPropertyMetadata)new PropertyMetadata<IScan, DateTime>("EndDateTime", (MeasureBase)new Model.Measures.DateTime(default(DateTimeFormat)), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false)
				},
				{
					"Setup",
					(IPropertyMetadata)new PropertyMetadata<IScan, ISetup>("Setup", (MeasureBase)null, CheckedConstraints<ISetup>.Empty, EnforcedConstraints<ISetup>.Empty, false)
				},
				{
					"Parameters",
					(IPropertyMetadata)new PropertyMetadata<IScan, IScanParameters>("Parameters", (MeasureBase)null, CheckedConstraints<IScanParameters>.Empty, EnforcedConstraints<IScanParameters>.Empty, false)
				},
				{
					"MvsProcessingResult",
					(IPropertyMetadata)new PropertyMetadata<IScan, IMvsProcessingScanResult>("MvsProcessingResult", (MeasureBase)null, CheckedConstraints<IMvsProcessingScanResult>.Empty, EnforcedConstraints<IMvsProcessingScanResult>.Empty, false)
				}
			};
		}

		public ScanMetadata()
		{
		}
	}
}
