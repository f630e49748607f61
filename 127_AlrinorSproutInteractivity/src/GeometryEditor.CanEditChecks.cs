/*
 * Decides whether the geometry editing commands are enabled, and carries out two of them: closing
 * the current shape and converting a feature to an arc. Most checks cast the command argument to
 * their own parameter type, resolve the feature through the project document context's resolver,
 * and return false when the type is wrong, the feature is missing, or it is not on an overlay
 * layer. The revert check reads only the current shape mutator's Previous link. ConvertToArc never
 * edits a feature in place; it records a modify operation in the catalog history instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Mutators;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Interactivity.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class GeometryEditor
    {
        #region Methods

        /// <summary>
        /// Returns true only when at least two of the given features are on overlay layers and some
        /// pair of their curves shares an endpoint.
        /// </summary>
        private bool CanJoinFeatures(object arg)
        {
            if (arg is Windows.Components.Contracts.CommandParameters.JoinFeaturesParameters param)
            {
                var documentContext = this.documentContextManager.GetProjectDocumentContext();

                // Features on layers other than overlay layers are dropped before counting, so two
                // selected features with only one on an overlay layer give false.
                var featuresToJoin = param.Features.Select(provider => provider.GetObject(documentContext.Resolver))
                    .Where(feature => feature.Layer.IsOverlayLayer()).ToList();
                if (featuresToJoin.Count >= 2)
                {
                    // Removing each feature from this set before its inner loop compares every
                    // unordered pair exactly once and never a feature with itself; for A, B and C
                    // it checks A with B and C, then B with C, then nothing for C.
                    var featuresToCheck = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(featuresToJoin);
                    foreach (var feature in featuresToJoin)
                    {
                        featuresToCheck.Remove(feature);

                        if (!(feature.Shape is ICurve curve))
                            continue;

                        // A composite curve with no members has no endpoints to compare, so it is
                        // skipped.
                        if (curve is IList<ICurve> curves && curves.Count == 0)
                            continue;

                        IPoint3 startPoint = curve.GetStartPoint();
                        IPoint3 endPoint = curve.GetEndPoint();
                        foreach (var featureToCheck in featuresToCheck)
                        {
                            if (!(featureToCheck.Shape is ICurve otherCurve))
                                continue;

                            if (otherCurve is IList<ICurve> otherCurves && otherCurves.Count == 0)
                                continue;

                            IPoint3 otherStartPoint = otherCurve.GetStartPoint();
                            IPoint3 otherEndPoint = otherCurve.GetEndPoint();
                            // Any touching endpoints count, whatever the direction of either
                            // curve, so the first match is enough.
                            if (Shape.PointComparer.Equals(endPoint, otherStartPoint))
                                return true;
                            if (Shape.PointComparer.Equals(otherEndPoint, startPoint))
                                return true;
                            if (Shape.PointComparer.Equals(startPoint, otherStartPoint))
                                return true;
                            if (Shape.PointComparer.Equals(endPoint, otherEndPoint))
                                return true;
                        }
                    }
                    // No pair of curves had a common endpoint.
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The point may be removed only from a valid overlay feature whose shape stays valid once
        /// that point is gone.
        /// </summary>
        private bool CanRemoveFromFeature(object obj)
        {
            if (!(obj is Windows.Components.Contracts.CommandParameters.RemoveFromFeatureParameters param)) return false;
            var documentContext = this.documentContextManager.GetProjectDocumentContext();

            var feature = param.Feature.GetObject(documentContext.Resolver);

            if (feature == null) return false;

            if (!feature.Layer.IsOverlayLayer()) return false;

            if (!feature.IsValidShape(feature.Shape)) return false;

            return feature.IsValidWithoutPoint(param.Point);
        }

        /// <summary>
        /// Only library objects with a valid shape that is a curve or a polygon can be reversed;
        /// everything else gives false.
        /// </summary>
        private bool CanReverseShape(object arg)
        {
            if (!(arg is Windows.Components.Contracts.CommandParameters.ReverseShapeParameters param)) return false;
            var documentContext = this.documentContextManager.GetProjectDocumentContext();
            var feature = param.Feature.GetObject(documentContext.Resolver);
            if (feature == null) return false;
            if (feature.IsLibraryObject())
            {
                if (!feature.IsValidShape(feature.Shape)) return false;
                if (feature.Shape is ICurve) return true;
                return (feature.Shape as Polygon) != null;
            }
            return false;
        }

        private bool CanRevertLastShapeEdit(object arg)
        {
            // The argument is ignored; reverting needs a current mutator that has an earlier
            // state.
            return this.CurrentShapeMutator != null && this.CurrentShapeMutator.Previous != null;
        }

        private bool CanSplitFeatures(object arg)
        {
            if (!(arg is Windows.Components.Contracts.CommandParameters.SplitFeaturesParameters param)) return false;
            // The object type is checked before resolving, so features that are neither Line nor
            // Area are rejected without a lookup.
            if (!typeof(Line).IsAssignableFrom(param.Feature.ObjectType) && !typeof(Area).IsAssignableFrom(param.Feature.ObjectType)) return false;
            var documentContext = this.documentContextManager.GetProjectDocumentContext();
            var feature = param.Feature.GetObject(documentContext.Resolver);
            if (feature == null) return false;
            if (!feature.Layer.IsOverlayLayer()) return false;
            return feature.IsValidShape(feature.Shape);
        }

        private void CloseCurrentShape(object obj)
        {
            if (this.CurrentShapeMutator != null)
            {
                // CloseShape returns a new mutator, which replaces the current one before editing
                // is confirmed, so the confirmed result is the closed shape.
                this.CurrentShapeMutator = this.CurrentShapeMutator.CloseShape();
                this.ConfirmEditing();
            }
        }

        private void ConvertToArc(object arg)
        {
            if (!(arg is Windows.Components.Contracts.CommandParameters.ConvertToArcParameters param)) return;
            var documentContext = this.documentContextManager.GetProjectDocumentContext();

            var feature = param.Feature.GetObject(documentContext.Resolver);
            if (feature == null)
                return;

            // The midpoint must resolve to a TechnicalPoint; any other object stops the
            // conversion.
            TechnicalPoint techPoint = param.MidPoint.GetObject(documentContext.Resolver) as TechnicalPoint;
            if (techPoint == null)
                return;

            IShape newShape = null;
            var poly = feature.Shape as Polygon;
            if (feature.Shape is Curve curve)
            {
                // A plain curve is converted directly through ShapeUtils.
                newShape = ShapeUtils.ConvertToArc((ICurve)curve, techPoint);
            }
            else if (poly != null)
            {
                // Only the first outer boundary is converted; the new polygon is built from that
                // curve alone and keeps the original dimension.
                var outerCurve =
                    (ICurve)ShapeUtils.ConvertToArc(poly.OuterBoundaries.First(), techPoint);
                // A Polyline result goes to the polyline constructor; any other non-null curve
                // becomes the polygon's single boundary curve.
                if (outerCurve is Polyline polyline)
                    newShape = new Polygon(polyline, poly.Dimension);
                else if (outerCurve != null)
                    newShape = new Polygon(new ICurve[] { outerCurve }, poly.Dimension);
            }

            // Nothing is built when the shape is neither a Curve nor a Polygon, or when the
            // polygon's conversion returns null.
            if (newShape == null)
                return;

            // The change is made on a clone and recorded in the catalog history as a modify from
            // the original to the clone.
            var newFeature = feature.Clone();
            newFeature.Shape = newShape;
            Operation operation = Operation.Factory.NewModifyOperation(feature, newFeature);
            documentContext.Catalog.History.Do(operation);
        }
        #endregion
    }
}
