#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;

namespace Alrinor.Sprout.Dom.Infrastructure
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class HorizontalAlignmentSegmentMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties =
			new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());

		public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

		private static readonly EqualsBuilder<IHorizontalAlignmentSegment> EqualsBuilder = new EqualsBuilder<IHorizontalAlignmentSegment>()
				.Include(x => x.DeltaStartDistanceAlong)
				.Include(x => x.TangentialContinuity)
				.Include(x => x.Geometry)
				.Compile();

		public override Type DomType { get { return typeof(HorizontalAlignmentSegment); } }

		public override Type InterfaceType { get { return typeof(IHorizontalAlignmentSegment); } }

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{ "DeltaStartDistanceAlong", new PropertyMetadata<IHorizontalAlignmentSegment, Double>("DeltaStartDistanceAlong", new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) },
				{ "TangentialContinuity", new PropertyMetadata<IHorizontalAlignmentSegment, Boolean>("TangentialContinuity", null, CheckedConstraints<Boolean>.Empty, EnforcedConstraints<Boolean>.Empty, false) },
				{ "Geometry", new PropertyMetadata<IHorizontalAlignmentSegment, IHorizontalCurveSegment>("Geometry", null, CheckedConstraints<IHorizontalCurveSegment>.Empty, EnforcedConstraints<IHorizontalCurveSegment>.Empty, false) }
			};
		}
	
		public static bool AreEqual(IHorizontalAlignmentSegment a, IHorizontalAlignmentSegment b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IHorizontalAlignmentSegment, b as IHorizontalAlignmentSegment);
		}
	}
}

#pragma warning restore 1591
