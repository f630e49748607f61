/*
 * Command handlers on the geometry editor that rewrite a feature's shape or merge several
 * features, recording each change through the project document's history. Converting to a line or
 * spline either rebuilds the whole shape from its vertices or, when a ray is given, converts only
 * the segment the ray hits. Joining resolves the referenced features, lets TryJoinFeatures compute
 * the result, then deletes the absorbed features and modifies the survivors in one history step.
 * Every handler returns silently when its parameter has the wrong type or a lookup or conversion
 * yields nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Implements the general document editing behaviour.
    /// </summary>
    public sealed partial class GeometryEditor
    {
        #region Private Methods

        #region Commands

        /// <summary>
        /// Without a ray, the vertices from GetConversionVertices become a straight-segment strip
        /// for a Line, or the only ring of a new polygon for an Area; any other feature kind leaves
        /// shape null, so nothing is recorded.
        /// </summary>
        private void ConvertToLine(object arg)
        {
            var ctp = arg as ConvertToLineParameters;
            if (ctp == null)
                return;

            var projectDocumentContext = documentContextManager.GetProjectDocumentContext();
            var feature = ctp.Feature.GetObject(projectDocumentContext.Resolver);
            if (feature == null)
                return;

            IShape shape = null;

            if (!ctp.Ray.HasValue)
            {
                var vertices = GetConversionVertices(feature.Shape);

                if (feature is Line)
                    shape = new LineSegmentStrip(vertices, ((IShape)feature.Shape).GetDimension());
                else if (feature is Area)
                    shape = new Polygon(new[] { new LineSegmentStrip(vertices, DimensionKind.XYZ) }, feature.Shape.GetDimension());
            }
            else
            {
                // The ray is hit-tested against the first display shape the shape manager holds
                // for the feature, but the resulting indices are then applied to feature.Shape, so
                // they locate the segment by position in the model shape.
                var morphableShapes = ProjectDisplayManager.ShapeManager.GetShapes(feature);
                IShape morphableShape = morphableShapes.FirstOrDefault();
                if (morphableShape == null)
                    return;

                int outerIndex = 0;
                int innerIndex = 0;

                // Returns when the ray hits no segment of the displayed shape.
                if (!ShapeUtils.GetIntersectedShapePosition(morphableShape, ctp.Ray.Value, out outerIndex, out innerIndex))
                    return;

                if (feature is Line)
                    shape = (IShape)ShapeUtils.ConvertSegmentToLine((IShape)feature.Shape, outerIndex, innerIndex);
                else
                {
                    var polygon = feature.Shape as Polygon;
                    if (polygon == null)
                        return;

                    // Only the first outer boundary is converted, and the new polygon is built
                    // from that converted boundary alone.
                    var outer = polygon.OuterBoundaries.First();
                    var curve = ShapeUtils.ConvertSegmentToLine(outer, outerIndex, innerIndex);
                    if (curve == null)
                        return;
                    // A Polyline result goes to the Polygon overload that takes it directly; any
                    // other curve is wrapped in a one-element array.
                    var outerPolyline = curve as Polyline;
                    if (outerPolyline != null)
                        shape = new Polygon(outerPolyline, feature.Shape.GetDimension());
                    else
                        shape = new Polygon(new []{curve}, feature.Shape.GetDimension());
                }
            }

            if (shape == null)
                return;

            // The clone receives the new shape while the resolved feature is left unchanged, so
            // the modify operation holds both the old and the new state.
            var fe = feature.Clone();
            fe.Shape = shape;
            var operation = Alrinor.Sprout.Operations.Operation.Factory.NewModifyOperation(feature, fe);
            projectDocumentContext.Catalog.History.Do(operation);
        }

        /// <summary>
        /// Follows the same steps as ConvertToLine, but whole-shape conversion builds Hermite
        /// splines and ray-based conversion calls ConvertSegmentToSpline.
        /// </summary>
        private void ConvertToSpline(object obj)
        {
            var ctp = obj as ConvertToSplineParameters;
            if (ctp == null)
                return;

            var projectDocumentContext = documentContextManager.GetProjectDocumentContext();
            var feature = ctp.Feature.GetObject(projectDocumentContext.Resolver);
            if (feature == null)
                return;

            IShape shape = null;

            if (!ctp.Ray.HasValue)
            {
                var vertices = GetConversionVertices(feature.Shape);

                if (feature is Line)
                    shape = new Spline(InterpolationKind.Hermite, vertices, ((IShape) feature.Shape).GetDimension());
                else if (feature is Area)
                    shape = new Polygon(new[] { new Spline(InterpolationKind.Hermite, vertices, DimensionKind.XYZ) }, feature.Shape.GetDimension());
            }
            else
            {
                var morphableShapes = ProjectDisplayManager.ShapeManager.GetShapes(feature);
                IShape morphableShape = morphableShapes.FirstOrDefault();
                if (morphableShape == null)
                    return;

                int outerIndex = 0;
                int innerIndex = 0;

                if (!ShapeUtils.GetIntersectedShapePosition(morphableShape, ctp.Ray.Value, out outerIndex, out innerIndex))
                    return;

                if (feature is Line)
                    shape = ShapeUtils.ConvertSegmentToSpline((IShape)feature.Shape, outerIndex, innerIndex);
                else
                {
                    var polygon = feature.Shape as Polygon;
                    if (polygon == null)
                        return;

                    var outer = polygon.OuterBoundaries.First();
                    // The conversion result is cast to ICurve here, unlike the line case.
                    var curve = (ICurve)ShapeUtils.ConvertSegmentToSpline(outer, outerIndex, innerIndex);
                    if (curve == null)
                        return;
                    var outerPolyline = curve as Polyline;
                    if (outerPolyline != null)
                        shape = new Polygon(outerPolyline, feature.Shape.GetDimension());
                    else
                        shape = new Polygon(new[] { curve }, feature.Shape.GetDimension());
                }
            }

            if (shape == null)
                return;

            var fe = feature.Clone();
            fe.Shape = shape;
            var operation = Alrinor.Sprout.Operations.Operation.Factory.NewModifyOperation(feature, fe);
            projectDocumentContext.Catalog.History.Do(operation);
        }

        /// <summary>
        /// Selects the given object in the project document, naming this editor as the source of
        /// the selection.
        /// </summary>
        private void EnsureSelected(object obj)
        {
            documentContextManager.GetProjectDocumentContext().SelectionManager.Select(this, new SelectedItem(obj));
        }

        /// <summary>
        /// Finishing shape editing delegates to ConfirmEditing; the argument is not used.
        /// </summary>
        private void FinishShapeEditing(object obj)
        {
            ConfirmEditing();
        }

        #endregion

        /// <summary>
        /// Walks back from CurrentShapeMutator through Previous links, skipping mutators whose
        /// shape is degenerated, and returns null when there is no current mutator or every earlier
        /// one is degenerated.
        /// </summary>
        private ShapeMutator GetPreviousNonDegenerated()
        {
            var current = CurrentShapeMutator;

            while (current != null && current.IsDegeneratedShape)
                current = current.Previous;

            return current;
        }

        private void JoinFeatures(object arg)
        {
            var jfp = arg as JoinFeaturesParameters;

            if (jfp == null)
                return;

            var projectDocumentContext = documentContextManager.GetProjectDocumentContext();

            // References that fail to resolve are dropped before the dictionary is built, and it
            // is keyed by id, which lets each joined result be matched to its original below.
            var features = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntityDictionary(jfp.Features.Select(f => f.GetObject(projectDocumentContext.Resolver)).Where(f => f != null));

            var operations = new List<Operation>();
            List<FeatureEntity> newFeatures;
            List<FeatureEntity> oldFeatures;

            // When joining fails, no operation is recorded.
            if (TryJoinFeatures(features.Values, out newFeatures, out oldFeatures))
            {
                // Deletions of the absorbed features are queued before the modifications of the
                // surviving features.
                foreach (var feature in oldFeatures)
                {
                    var f = feature;
                    operations.Add(Alrinor.Sprout.Operations.Operation.Factory.NewDeleteOperation(f));
                }

                foreach (var feature in newFeatures)
                {
                    // Each surviving feature's pre-join version is looked up by id, so every new
                    // feature must carry an id present in the dictionary.
                    operations.Add(Alrinor.Sprout.Operations.Operation.Factory.NewModifyOperation(features[feature.Id], feature));
                }

                // All deletions and modifications are passed to History.Do as one operation, so
                // the whole join is recorded as one step.
                var op = Alrinor.Sprout.Operations.Operation.Factory.NewSingleOrCompositeOperation(operations);
                projectDocumentContext.Catalog.History.Do(op);
            }
        }
        #endregion
    }
}
