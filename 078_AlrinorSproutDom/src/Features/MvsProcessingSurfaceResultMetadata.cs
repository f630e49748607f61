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
	 * Mvs processing surface result
	 */
		[Serializable]
		[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
		public sealed class MvsProcessingSurfaceResultMetadata : MetadataObject
		{
			private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
			private static EqualsBuilder<IMvsProcessingSurfaceResult> EqualsBuilder;

			static MvsProcessingSurfaceResultMetadata()
			{
				EqualsBuilder = new EqualsBuilder<IMvsProcessingSurfaceResult>().Compile();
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
				get { return typeof(MvsProcessingSurfaceResult); }
			}

			public override Type InterfaceType
			{
				get { return typeof(IMvsProcessingSurfaceResult); }
			}

			public static bool AreEqual(IMvsProcessingSurfaceResult a, IMvsProcessingSurfaceResult b)
			{
				return EqualsBuilder.AreInterfaceEqual(a, b);
			}

			public override bool AreInterfaceEqual(object a, object b)
			{
				return AreEqual(a as IMvsProcessingSurfaceResult, b as IMvsProcessingSurfaceResult);
			}

			private static Dictionary<string, IPropertyMetadata> CreateProperties()
			{
				return
					new Dictionary<string, IPropertyMetadata>
					{
						{ "Result", new PropertyMetadata<IMvsProcessingSurfaceResult, string>("Result", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
					};
			}
		}
}
