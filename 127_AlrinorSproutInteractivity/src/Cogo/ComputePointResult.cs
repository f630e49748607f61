/*
 * Holds one computed COGO point result together with the parameter that produced it and a shape
 * provider, under a string id. The point is read once at construction. Shapes are produced on
 * request by handing the stored parameter and result back to the provider.
 */
namespace Alrinor.Sprout.Interactivity.Cogo
{
	using System.Collections.Generic;
	using System.Linq;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Cogo.Applications;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Model;

	public sealed class ComputePointResult : Identifyable
	{
		private readonly string id;
		private readonly ICogoParameter parameter;
		private readonly ICogoPointResult pointResult;
		private readonly ITechnicalPoint point;
		private readonly ICogoShapeProvider<ICogoPointResult> shapeProvider;

		public ComputePointResult(string id, ICogoParameter parameter, ICogoPointResult pointResult, ICogoShapeProvider<ICogoPointResult> shapeFactory)
		{
			// Reading TechnicalPoint here requires a non-null pointResult, and Point returns this
			// captured value rather than re-reading the result.
			this.point = pointResult.TechnicalPoint;
			this.id = id;
			this.parameter = parameter;
			this.shapeProvider = shapeFactory;
			this.pointResult = pointResult;
		}

		public string Id
		{
			get
			{
				return this.id;
			}
		}

		public ITechnicalPoint Point
		{
			get
			{
				return this.point;
			}
		}

		public IList<LayeredStyledShape> GetShapes(ILayer cogoLayer, IPredefinedLayer overlayLayer)
		{
			var layeredStyledShapeContents = this.shapeProvider.GetResultShapes(this.parameter, this.pointResult);

			// A null sequence from the provider passes through as null; otherwise the shapes are
			// copied into a new list.
			return layeredStyledShapeContents?.ToList();
		}
	}
}
