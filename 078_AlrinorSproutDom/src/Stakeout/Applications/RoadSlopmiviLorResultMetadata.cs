namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
	using System;
	using System.Collections.Generic;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;
	using System.CodeDom.Compiler;
	using System.Linq.Expressions;

	/// <summary>
	/// Provides metadata information about the <see cref="RoadSlopmiviLorResult"/> type.
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class RoadSlopmiviLorResultMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

		private static EqualsBuilder<IRoadSlopmiviLorResult> EqualsBuilder;

		static RoadSlopmiviLorResultMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IRoadSlopmiviLorResult>().Include(o => o.SlopeTask).Include(o => o.Ratio).Include(o => o.SlopeRatio).Include(o => o.DeltaHeightSecondLine).Include(o => o.DeltaHeightSlope).Include(o => o.DeltaHeightHinge).Include(o => o.OffsetHinge).Include(o => o.OffsetSlope).Include(o => o.OffsetSecondLine).Include(o => o.SlopeDistanceHinge).Include(o => o.PerpendicularOffset).Include(o => o.TravellerHeight).Include(o => o.SlopeType).Include(o => o.SlopeManualDesign).Include(o => o.DeltaNorthing).Include(o => o.DeltaEasting).Include(o => o.DeltaHeight).Include(o => o.SlopeDistance).Include(o => o.VerticalDistance).Include(o => o.HorizontalDistance).Include(o => o.Azimuth).Compile();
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
			get
			{
				return typeof(RoadSlopmiviLorResult);
			}
		}

		public override Type InterfaceType
		{
			get
			{
				return typeof(IRoadSlopmiviLorResult);
			}
		}

		public static Boolean AreEqual(IRoadSlopmiviLorResult a, IRoadSlopmiviLorResult b)
		{
			if (EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return RoadSurveyResultMetadata.AreEqual(a, b);
			}

			return false;
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IRoadSlopmiviLorResult, b as IRoadSlopmiviLorResult);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(RoadSurveyResult) }))
					{
						{ "SlopeTask", new PropertyMetadata<IRoadSlopmiviLorResult, String>("SlopeTask", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
						{ "Ratio", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("Ratio", new Percentage(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "SlopeRatio", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("SlopeRatio", new Percentage(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "DeltaHeightSecondLine", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("DeltaHeightSecondLine", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "DeltaHeightSlope", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("DeltaHeightSlope", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "DeltaHeightHinge", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("DeltaHeightHinge", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "OffsetHinge", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("OffsetHinge", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "OffsetSlope", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("OffsetSlope", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "OffsetSecondLine", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("OffsetSecondLine", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "SlopeDistanceHinge", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("SlopeDistanceHinge", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "PerpendicularOffset", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("PerpendicularOffset", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "TravellerHeight", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("TravellerHeight", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "SlopeType", new PropertyMetadata<IRoadSlopmiviLorResult, SlopeAndDirectionKind>("SlopeType", null, CheckedConstraints<SlopeAndDirectionKind>.Empty, EnforcedConstraints<SlopeAndDirectionKind>.Empty, false) },
						{ "SlopeManualDesign", new PropertyMetadata<IRoadSlopmiviLorResult, String>("SlopeManualDesign", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
						{ "DeltaNorthing", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("DeltaNorthing", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "DeltaEasting", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("DeltaEasting", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "DeltaHeight", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("DeltaHeight", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "SlopeDistance", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("SlopeDistance", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "VerticalDistance", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("VerticalDistance", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "HorizontalDistance", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("HorizontalDistance", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
						{ "Azimuth", new PropertyMetadata<IRoadSlopmiviLorResult, Double>("Azimuth", new Angle(true), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }
					};
		}
	}
}
