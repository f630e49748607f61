using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class RoadLayerStakeoutResultMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		private static EqualsBuilder<IRoadLayerStakeoutResult> EqualsBuilder;

		static RoadLayerStakeoutResultMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IRoadLayerStakeoutResult>()
				.Include(x => x.DesignPosition)
				.Include(x => x.DeltaNorthing)
				.Include(x => x.DeltaEasting)
				.Include(x => x.DeltaHeight)
				.Include(x => x.SlopeDistance)
				.Include(x => x.VerticalDistance)
				.Include(x => x.HorizontalDistance)
				.Include(x => x.Azimuth)
				.Compile();
		}

		public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

		public override Type DomType => typeof(RoadLayerStakeoutResult);

		public override Type InterfaceType => typeof(IRoadLayerStakeoutResult);

		public static bool AreEqual(IRoadLayerStakeoutResult a, IRoadLayerStakeoutResult b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b)
				&& RoadStakeoutResultMetadata.AreEqual(a, b)
				&& RoadLayerSurveyResultMetadata.AreEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IRoadLayerStakeoutResult, b as IRoadLayerStakeoutResult);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] {typeof(RoadStakeoutResult), typeof(RoadLayerSurveyResult)}));
		}
	}
}
