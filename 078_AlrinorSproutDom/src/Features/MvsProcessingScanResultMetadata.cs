using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
	/**
	 * Mvs processign scan result
	 */
		[Serializable]
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public sealed class MvsProcessingScanResultMetadata : MetadataObject
		{
			private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
			private static EqualsBuilder<IMvsProcessingScanResult> EqualsBuilder;

			static MvsProcessingScanResultMetadata()
			{
				EqualsBuilder = new EqualsBuilder<IMvsProcessingScanResult>().Compile();
				properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			}
			
			public override IDictionary<string, IPropertyMetadata> Properties
			{
				get
				{
					return properties.Value;
				}
			}

			public override Type DomType
			{
				get { return typeof(MvsProcessingScanResult); }
			}

			public override Type InterfaceType
			{
				get { return typeof(IMvsProcessingScanResult); }
			}

			public static bool AreEqual(IMvsProcessingScanResult a, IMvsProcessingScanResult b)
			{
				return EqualsBuilder.AreInterfaceEqual(a, b);
			}

			public override bool AreInterfaceEqual(object a, object b)
			{
				return AreEqual(a as IMvsProcessingScanResult, b as IMvsProcessingScanResult);
			}

			private static Dictionary<string, IPropertyMetadata> CreateProperties()
			{
				return
					new Dictionary<string, IPropertyMetadata>
					{
						{ "IsSparse", new PropertyMetadata<IMvsProcessingScanResult, bool>("IsSparse", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) }
						,{ "Result", new PropertyMetadata<IMvsProcessingScanResult, string>("Result", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
					};
			}
		}
}
