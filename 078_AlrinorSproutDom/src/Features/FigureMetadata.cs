using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;

namespace Alrinor.Sprout.Dom.Features
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class FigureMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IFigure> EqualsBuilder;

		static FigureMetadata()
        {
			EqualsBuilder = new EqualsBuilder<IFigure>().Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
		public override Type DomType => typeof(Figure);

		public override Type InterfaceType => typeof(IFigure);

		public static bool AreEqual(IFigure a, IFigure b)
        {
			if (!EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return false;
			}
			return FeatureMetadata.AreEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
        {
			return AreEqual(a as IFigure, b as IFigure);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(FeatureMetadata)));
		}

		public FigureMetadata()
		{
		}
	}
}
