/*
 * Splits a spline feature at one of its fit points, joins curve features whose endpoints meet, and
 * prepares a shape mutator for inserting points into a feature or extending it at its end. The
 * split and join helpers are static: split returns the changed feature as a clone plus a new
 * second piece, and join returns clones with merged shapes plus a list of the features they
 * absorb. AddBetween and AddToEnd take a command parameter object and resolve it to a library
 * feature through the project document context. They then switch the view to ModifyFeature mode,
 * cancelling the property grid first when that command can run, and select the feature. Each
 * leaves a configured mutator in CurrentShapeMutator for the editing that follows.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;


namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Edits geometries by adding, splitting, etc.
    /// </summary>
    public sealed partial class GeometryEditor
    {
        /// <summary>
        /// Splits the shape object.
        /// </summary>
        /// <param name="spline">The spline.</param>
        /// <param name="context">The context.</param>
        /// <returns>The found object split.</returns>
        private static ShapeSplitResult SplitSpline(object spline, ShapeSplitContext context)
        {
            var splitAnchor = context.Anchor;
            FeatureEntity sourceFeature = context.Feature;
            IDocumentContext documentContext = context.DocumentContext;

            // The fit points are copied into a list so the anchor can be found by position and the
            // list cut with Take and Skip; an anchor that is not one of the fit points gives an
            // invalid result.
            var interpolationPoints = ((Spline)spline).FitPoints.ToList();
            int index = interpolationPoints.IndexOf((IPoint3)splitAnchor);

            if (index < 0)
            {
                return ShapeSplitResult.Invalid;
            }

            // the split point must not be the first or the last point
            if (index == 0 || index == interpolationPoints.Count - 1)
            {
                // An end point is rejected because one piece would then hold a single fit point,
                // since Take(1) or Skip(Count - 1) leaves only one.
                return ShapeSplitResult.Invalid;
            }

            var shapeSplitResult = new ShapeSplitResult();
            shapeSplitResult.IsValid = true;

            // Feature ids of the library lines act as the set of taken names, so the numbered ids
            // given below do not collide with existing features or with each other.
            HashSet<string> featureNames = documentContext.QueryCache.LibraryLines.Select(line => line.FeatureId).ToHashSet();

            FeatureEntity modified;
            // A Line feature keeps its id in the clone, while any other feature gets a numbered id
            // that is added to the set so the second piece cannot receive the same name.
            if (sourceFeature is Line)
            {
                modified = sourceFeature.Clone<FeatureEntity>();
            }
            else
            {
                modified = (FeatureEntity)sourceFeature.Clone();
                modified.FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(sourceFeature.FeatureId, featureNames);
                featureNames.Add(modified.FeatureId);
            }

            // Always modify the current feature and create a new one from the cut.
            modified.Shape = new Spline(((Spline)spline).InterpolationKind, interpolationPoints.Take(index + 1), DimensionKind.XYZ);
            shapeSplitResult.ModifiedFeature = modified;

            // The second piece always gets a numbered id, checked against the set that may already
            // include the id chosen above.
            Line lineShape = GetLineCopy(sourceFeature);
            ((FeatureEntity)lineShape).FeatureId = NumberedNameBuilder.AppendNumberIfNameExits(sourceFeature.FeatureId, featureNames);
            lineShape.Shape = new Spline(((Spline)spline).InterpolationKind, interpolationPoints.Skip(index), DimensionKind.XYZ);
            shapeSplitResult.NewFeature = lineShape;

            return shapeSplitResult;
        }

        /// <summary>
        /// Try to join two features together
        /// </summary>
        /// <param name="features">The features to join.</param>
        /// <param name="modifiedFeatures">The joined features.</param>
        /// <param name="deletedFeatures">The features merged into others.</param>
        /// <returns><c>true</c> if any features were joined.</returns>
        private static bool TryJoinFeatures(ICollection<FeatureEntity> features, out List<FeatureEntity> modifiedFeatures,
            out List<FeatureEntity> deletedFeatures)
        {
            // Each outer feature merges with at most one partner per call because of the break
            // below, so the result is pairwise joins, not whole chains.
            modifiedFeatures = new List<FeatureEntity>();
            deletedFeatures = new List<FeatureEntity>();

            // tempFeatures holds the candidates still to compare; removing each visited feature
            // stops it matching itself and means later features only compare against ones not yet
            // visited.
            var tempFeatures = features.ToEntitySet();
            var consumedFeatures = new EntitySet<FeatureEntity>();
            var merged = false;

            foreach (FeatureEntity feature in features)
            {
                if (consumedFeatures.Contains(feature))
                {
                    continue;
                }

                tempFeatures.Remove(feature);

                // Features without a curve shape are dropped from the candidates and never joined.
                if (feature.Shape is ICurve curve)
                {
                    var c1P0 = curve.GetStartPoint();
                    var c1P1 = curve.GetEndPoint();
                    ICurve newCurve = null;

                    foreach (FeatureEntity tempFeature in tempFeatures)
                    {
                        // compare to another line in the collection
                        if (!(tempFeature.Shape is ICurve tempCurve))
                        {
                            continue;
                        }

                        var c2P0 = tempCurve.GetStartPoint();
                        var c2P1 = tempCurve.GetEndPoint();
                        // connecting curve so merge them
                        if (Shape.PointComparer.Equals(c1P1, c2P0))
                        {
                            newCurve = curve.MergeCurves(tempCurve);
                        }
                        // connecting reverse curve so merge them
                        else if (Shape.PointComparer.Equals(c2P1, c1P0))
                        {
                            newCurve = tempCurve.MergeCurves(curve);
                        }
                        else if (Shape.PointComparer.Equals(c1P0, c2P0))
                        {
                            if (feature.DateTime < tempFeature.DateTime)
                            {
                                newCurve = curve.GetReversed().MergeCurves(tempCurve);
                            }
                            else
                            {
                                newCurve = tempCurve.GetReversed().MergeCurves(curve);
                            }
                        }
                        else if (Shape.PointComparer.Equals(c1P1, c2P1))
                        {
                            if (feature.DateTime < tempFeature.DateTime)
                            {
                                newCurve = curve.MergeCurves(tempCurve.GetReversed());
                            }
                            else
                            {
                                newCurve = tempCurve.MergeCurves(curve.GetReversed());
                            }
                        }

                        if (newCurve != null)
                        {
                            FeatureEntity joinedFeature;
                            // preserve the order if the features by date, otherwise they can have negative lengths depending on where they are split
                            if (feature.DateTime <= tempFeature.DateTime)
                            {
                                // The older feature, or the current one on a tie, keeps its
                                // identity as a clone carrying the merged shape, and the other
                                // goes to deletedFeatures.
                                joinedFeature = feature.Clone<FeatureEntity>();
                                deletedFeatures.Add(tempFeature);
                            }
                            else
                            {
                                joinedFeature = tempFeature.Clone<FeatureEntity>();
                                deletedFeatures.Add(feature);
                            }

                            joinedFeature.Shape = (IShape)newCurve.Simplified();
                            modifiedFeatures.Add(joinedFeature);
                            // The partner leaves the candidates and is marked consumed so the
                            // outer loop skips it when it is reached.
                            tempFeatures.Remove(tempFeature);
                            consumedFeatures.Add(tempFeature);
                            merged = true;
                            break;
                        }
                    }
                }
            }

            return merged;
        }

        
        /// <summary>
        /// Adds to between a feature.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void AddBetween(object obj)
        {
            // Any parameter that is not AddBetweenParameters is ignored.
            AddBetweenParameters addBetweenParameters = obj as AddBetweenParameters;

            if (addBetweenParameters == null)
            {
                return;
            }

            IDocumentContext documentContext = documentContextManager.GetProjectDocumentContext();
            var anchor = addBetweenParameters.Feature.GetObject(documentContext.Resolver);

            // Only a resolved library object can be edited; anything else ends the command without
            // changing the mode.
            if (anchor == null || !Alrinor.Sprout.Dom.FeatureExtensions.IsLibraryObject(anchor))
            {
                return;
            }

            // The first displayed shape of the feature is what the pick ray is tested against.
            var shape = ProjectDisplayManager.ShapeManager.GetShapes(anchor).FirstOrDefault();

            if (shape == null)
            {
                return;
            }

            // The mode switch and selection happen before the hit test, so a missed ray still
            // leaves the feature selected in ModifyFeature mode.
            if (ProjectGraphicalViewModeManager.Instance.ActiveMode != GraphicalViewMode.ModifyFeature)
            {
                if (cancelPropertyGridCommand.CanExecute(null))
                {
                    cancelPropertyGridCommand.Execute(null);
                }

                ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.ModifyFeature;
            }

            EnsureSelected(anchor);

            int index = 0;
            int geometryIndex = 0;

            // GetIntersectedShapePosition reports the hit as a point index and a geometry index;
            // without a hit no new mutator is created.
            if (!ShapeUtils.GetIntersectedShapePosition(shape, addBetweenParameters.Ray, out index, out geometryIndex))
            {
                return;
            }

            // insert after the intersected point
            index++;

            bool mutateToEnd = false;

            // A spline anchor is tested first, using its own shape, and gets a spline mutator over
            // the whole shape regardless of the geometry index.
            if (anchor.Shape is Spline)
            {
                CurrentShapeMutator = new SplineMutator(anchor.Shape, null);
            }
            else if (shape is Polygon poly)
            {
                var poly2d = poly.OuterBoundaries.First();

                // A geometry index past the last boundary piece means appending: with four pieces
                // and geometryIndex 4, piece 3 is examined and the mutation runs at the end.
                if (geometryIndex > (poly2d.Count - 1))
                {
                    // past the last segment so add to the end of the area
                    mutateToEnd = true;
                    var spline = poly2d[geometryIndex - 1] as Spline;

                    if (spline != null)
                    {
                        // A spline piece of the boundary is edited through a spline mutator seeded
                        // with that piece's fit points and interpolation, wrapped in an area
                        // mutator; other pieces use an area mutator over the whole shape.
                        CurrentShapeMutator = new AreaMutator(new SplineMutator(poly2d, null, spline.FitPoints) { InterpolationKind = spline.InterpolationKind }, null);
                    }
                    else
                    {
                        CurrentShapeMutator = new AreaMutator(anchor.Shape, null);
                    }
                }
                else
                {
                    var spline = poly2d[geometryIndex] as Spline;

                    if (spline != null)
                    {
                        CurrentShapeMutator = new AreaMutator(new SplineMutator(poly2d, null, spline.FitPoints) { InterpolationKind = spline.InterpolationKind }, null);
                    }
                    else
                    {
                        CurrentShapeMutator = new AreaMutator(anchor.Shape, null);
                    }
                }
            }
            else if (shape is Polyline poly1)
            {
                // For a polyline only the hit piece decides whether spline or line editing is
                // used.
                var spline = poly1[geometryIndex] as Spline;

                if (spline != null)
                {
                    CurrentShapeMutator = new SplineMutator(anchor.Shape, null, spline.FitPoints) { InterpolationKind = spline.InterpolationKind };
                }
                else
                {
                    CurrentShapeMutator = new LineMutator(anchor.Shape, null);
                }
            }
            else
            {
                CurrentShapeMutator = new LineMutator(anchor.Shape, null);
            }

            if (mutateToEnd)
            {
                // Appending sets only the reference, leaving the insertion indices at whatever the
                // new mutator holds.
                CurrentShapeMutator.Reference = ShapeMutator.MutationReference.End;
            }
            else
            {
                // Inserting records the point and piece positions so the mutator places new points
                // after the hit point.
                CurrentShapeMutator.Reference = ShapeMutator.MutationReference.Start;
                CurrentShapeMutator.InsertionIndex = index;
                CurrentShapeMutator.InsertionCurveIndex = geometryIndex;
            }
        }

        /// <summary>
        /// Adds to the end of a feature.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void AddToEnd(object obj)
        {
            // Any parameter that is not AddToEndParameters is ignored.
            var addToEndParameters = obj as AddToEndParameters;

            if (addToEndParameters == null)
            {
                return;
            }

            var documentContext = documentContextManager.GetProjectDocumentContext();
            var anchor = addToEndParameters.Feature.GetObject(documentContext.Resolver);

            if (anchor == null || !Alrinor.Sprout.Dom.FeatureExtensions.IsLibraryObject(anchor))
            {
                return;
            }

            if (ProjectGraphicalViewModeManager.Instance.ActiveMode != GraphicalViewMode.ModifyFeature)
            {
                if (cancelPropertyGridCommand.CanExecute(null))
                {
                    cancelPropertyGridCommand.Execute(null);
                }

                ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.ModifyFeature;
            }

            EnsureSelected(anchor);

            // A curve is reversed here, and the type tests below use this shape, while every
            // mutator is still built from the unreversed anchor shape.
            var shape = (IShape)((anchor.Shape as ICurve)?.GetReversed() ?? anchor.Shape);
            var lineShape = shape as Spline;
            if (lineShape != null)
            {
                CurrentShapeMutator = new SplineMutator(anchor.Shape, null, ((Spline)anchor.Shape).FitPoints) { InterpolationKind = ((Spline)anchor.Shape).InterpolationKind };
            }
            else
            {
                CurrentShapeMutator = new LineMutator(anchor.Shape, null);
            }

            // Shapes that are neither a LineSegmentStrip nor a Spline get a mutator rebuilt by
            // FromExisting from the shape of the mutator just created.
            if (!(shape is LineSegmentStrip) && !(shape is Spline))
            {
                CurrentShapeMutator = ShapeMutator.FromExisting(CurrentShapeMutator.Shape);
            }

            // Unlike AddBetween, no insertion index is set; editing always works from the end
            // reference.
            CurrentShapeMutator.Reference = ShapeMutator.MutationReference.End;
        }
    }
}
