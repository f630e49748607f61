using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[Serializable]
	public sealed class GpsAlmanacMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IGpsAlmanac> EqualsBuilder;

		static GpsAlmanacMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IGpsAlmanac>().Compile();
		}

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType => typeof(GpsAlmanac);

		public override Type InterfaceType => typeof(IGpsAlmanac);

		public static bool AreEqual(IGpsAlmanac a, IGpsAlmanac b)
		{
			if (!EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return false;
			}
			return GNSSAlmanacMetadata.AreEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGpsAlmanac, b as IGpsAlmanac);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGNSSAlmanac)));
		}

		public GpsAlmanacMetadata()
		{
		}
	}
}
