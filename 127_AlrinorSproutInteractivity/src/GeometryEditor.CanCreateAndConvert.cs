/*
 * Guards that decide whether geometry-editing commands are enabled. Each argument-taking guard
 * casts the untyped command argument to its own parameter type and returns false on a mismatch,
 * then resolves the referenced feature through the project document context. The conversion guards
 * share one chain of checks: the feature must resolve, be a library object with a suitable curve
 * or polygon shape, and pass CanModifyShape. When a ray is supplied, the displayed shape is
 * hit-tested and only the hit segment's kind decides the answer. The cancel, close and finish
 * guards look only at CurrentShapeMutator.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using System.Linq;


namespace Alrinor.Sprout.Interactivity
{
	public sealed partial class GeometryEditor
	{
		/// <summary>
		/// Allowed with no existing feature (a fresh curve); an existing one must be a line
		/// library feature whose shape may be modified.
		/// </summary>
		bool CanBeginCreateCurve(object arg)
		{
			var beginCreateFeatureParameters = arg as BeginCreateFeatureParameters;
			if (beginCreateFeatureParameters == null)
				return false;
			var existingFeature = beginCreateFeatureParameters.ExistingFeature;
			if (existingFeature == null)
				return true;
			// The type is checked on the reference before the feature is resolved, so features
			// that are not lines are rejected without a resolve.
			if (!typeof(Line).IsAssignableFrom(existingFeature.ObjectType))
				return false;
			var documentContext = documentContextManager.GetProjectDocumentContext();
			var feature = existingFeature.GetObject(documentContext.Resolver);
			if (feature == null)
				return false;
			if (!feature.IsLibraryObject())
				return false;
			if (!CanModifyShape(feature.Shape))
				return false;
			return true;
		}

		/// <summary>
		/// Cancel is offered whenever a mutator exists, even if it cannot finish or close.
		/// </summary>
		bool CanCancelShapeEditing(object arg) => CurrentShapeMutator != null;

		/// <summary>
		/// The command argument is ignored.
		/// </summary>
		void CancelShapeEditing(object obj) => AbortEditing();

		bool CanCloseCurrentShape(object arg) => CurrentShapeMutator != null && CurrentShapeMutator.CanCloseShape;

		bool CanConvertToArc(object arg)
		{
			var parameters = arg as ConvertToArcParameters;
			if (parameters == null)
				return false;
			var documentContext = documentContextManager.GetProjectDocumentContext();
			var feature = parameters.Feature.GetObject(documentContext.Resolver);
			if (feature == null)
				return false;
			if (!feature.IsLibraryObject())
				return false;
			if (!(feature.Shape is ICurve) && !(feature.Shape is IFace))
				return false;
			if (!CanModifyShape(feature.Shape))
				return false;
			var midPoint = parameters.MidPoint.GetObject(documentContext.Resolver);
			if (midPoint == null)
				return false;
			// Only Curve and Polygon shapes are tried here; any other ICurve or IFace shape
			// reaches the final false.
			var curve = feature.Shape as Curve;
			var closedCurve = feature.Shape as Polygon;
			if (curve != null)
				return ShapeUtils.ConvertToArc((ICurve)feature.Shape, midPoint) != null;
			if (closedCurve != null)
				return ShapeUtils.ConvertToArc(closedCurve.OuterBoundaries.First(), midPoint) != null;
			return false;
		}

		bool CanConvertToLine(object arg)
		{
			var parameters = arg as ConvertToLineParameters;
			if (parameters == null)
				return false;
			var documentContext = documentContextManager.GetProjectDocumentContext();
			var feature = parameters.Feature.GetObject(documentContext.Resolver);
			if (feature == null)
				return false;
			if (!feature.IsLibraryObject())
				return false;
			if (!(feature.Shape is ICurve) && !(feature.Shape is Polygon))
				return false;
			// Shapes that are already line segment strips have nothing to convert.
			if (feature.Shape.AsLineSegmentStrip() != null)
				return false;
			if (!CanModifyShape(feature.Shape))
				return false;
			// Without a ray the whole shape is judged, and the checks above suffice.
			if (!parameters.Ray.HasValue)
				return true;
			var closedCurve = feature.Shape as Polygon;
			var openCurve = feature.Shape as Polyline;
			// Neither a polygon nor a polyline: only a shape that is itself a Spline qualifies.
			if (closedCurve == null && openCurve == null)
				return feature.Shape is Spline;
			var shape = ProjectDisplayManager.ShapeManager.GetShapes(feature).FirstOrDefault();
			if (shape == null)
				return false;
			int curveIndex = 0, segmentIndex = 0;
			// segmentIndex selects the hit segment; for a polygon it indexes the first outer
			// boundary.
			if (!ShapeUtils.GetIntersectedShapePosition(shape, parameters.Ray.Value, out curveIndex, out segmentIndex))
				return false;
			// For example, a ray hitting segment 2 of a polyline enables the command only if
			// element 2 is a Spline.
			if (openCurve != null)
				return openCurve[segmentIndex] is Spline;
			return closedCurve.OuterBoundaries.First()[segmentIndex] is Spline;
		}

		bool CanConvertToSpline(object arg)
		{
			var parameters = arg as ConvertToSplineParameters;
			if (parameters == null)
				return false;
			var documentContext = documentContextManager.GetProjectDocumentContext();
			var feature = parameters.Feature.GetObject(documentContext.Resolver);
			if (feature == null)
				return false;
			if (!feature.IsLibraryObject())
				return false;
			if (!(feature.Shape is ICurve) && !(feature.Shape is Polygon))
				return false;
			// Spline shapes are rejected outright, the counterpart of the line-strip rejection in
			// CanConvertToLine.
			if (feature.Shape is Spline)
				return false;
			if (!CanModifyShape(feature.Shape))
				return false;
			if (!parameters.Ray.HasValue)
				return true;
			var openCurve = feature.Shape as Polyline;
			var closedCurve = feature.Shape as Polygon;
			if (openCurve == null && closedCurve == null)
				return feature.Shape.AsLineSegmentStrip() != null;
			var shape = ProjectDisplayManager.ShapeManager.GetShapes(feature).FirstOrDefault();
			if (shape == null)
				return false;
			int curveIndex = 0, segmentIndex = 0;
			if (!ShapeUtils.GetIntersectedShapePosition(shape, parameters.Ray.Value, out curveIndex, out segmentIndex))
				return false;
			if (openCurve != null)
				return openCurve[segmentIndex].AsLineSegmentStrip() != null;
			return closedCurve.OuterBoundaries.First()[segmentIndex].AsLineSegmentStrip() != null;
		}

		bool CanFinishShapeEditing(object arg)
		{
			// No mutator means no edit is in progress, so there is nothing to finish.
			if (CurrentShapeMutator == null)
				return false;
			return CurrentShapeMutator.CanFinish;
		}
	}
}
