using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Imaging
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class MultiScaleImageMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

		private static EqualsBuilder<IMultiScaleImage> EqualsBuilder;

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType => typeof(MultiScaleImage);

		public override Type InterfaceType => typeof(IMultiScaleImage);

		public static bool AreEqual(IMultiScaleImage a, IMultiScaleImage b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b) && ImageMetadata.AreEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IMultiScaleImage, b as IMultiScaleImage);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IImage)))
			{
				{
					"TileWidth",
					new PropertyMetadata<IMultiScaleImage, int>("TileWidth", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"TileHeight",
					new PropertyMetadata<IMultiScaleImage, int>("TileHeight", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"TileOverlap",
					new PropertyMetadata<IMultiScaleImage, int>("TileOverlap", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false)
				},
				{
					"ImageTiles",
					new PropertyMetadata<IMultiScaleImage, Dictionary<ImageTileId, string>>("ImageTiles", null, CheckedConstraints<Dictionary<ImageTileId, string>>.Empty, EnforcedConstraints<Dictionary<ImageTileId, string>>.Empty, false)
				}
			};
		}

		static MultiScaleImageMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IMultiScaleImage>()
				.Include(a => a.TileWidth)
				.Include(a => a.TileHeight)
				.Include(a => a.TileOverlap)
				.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}
	}
}
