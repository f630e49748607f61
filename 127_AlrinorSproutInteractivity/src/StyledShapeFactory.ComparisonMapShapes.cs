/*
 * Turns a comparison map into layered, styled shapes for display. For each reference that has a
 * plane, it builds a display plane sized to the bounding box of the map's shape. It anchors that
 * plane at up to three visualization points read from the reference's properties. It then yields
 * the plane's shapes, each tagged with a reference back to that entry. The work runs lazily as the
 * caller enumerates the result.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using static Alrinor.Sprout.Interactivity.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Interactivity
{
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        /// <summary>
        /// When layer is null the predefined reference-plane layer is used instead, while the plane
        /// and normal styles always come from the predefined layers.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetShapes(IComparisonMap comparisonMap, ILayer layer)
        {
            // The whole body depends on this cast, so a map of any other implementation yields an
            // empty sequence.
            var comparisonSet = comparisonMap as ComparisonMap;
            if (comparisonSet != null)
            {
                for (var index = 0; index < comparisonMap.References.Count; index++)
                {
                    var reference = comparisonMap.References[index];

                    // A reference without a plane adds nothing to the output, but index still
                    // advances, so later references keep their own positions.
                    if (reference.Plane == null)
                    {
                        continue;
                    }

                    // The bounding box is computed again for each reference that has a plane.
                    var boundingBox = comparisonMap.Shape.GetBoundingBox();
                    var displayPlane = ReferenceDisplayPlane.CreateFromPlane(reference.Plane.Value, boundingBox);

                    if (reference.Properties != null)
                    {
                        // A point is first tried as a technical point mapped into the local grid.
                        // If it is not one, or the mapping fails, it is tried as a plain IPoint3.
                        // A value of neither type adds no anchor, and points 1 and 2 follow the
                        // same steps.
                        if (reference.Properties.TryGetValue(TargetMeasurementFactoryService.VisualizationPoint0, out object v0))
                        {
                            var p0 = v0 as ITechnicalPoint;
                            if (p0 != null && this.ToLocalGrid(p0, out IPosition position))
                            {
                                displayPlane.AddAnchor(position.ToVector3());
                            }
                            else
                            {
                                var position0 = v0 as IPoint3;
                                if (position0 != null)
                                {
                                    displayPlane.AddAnchor(position0.ToVector3());
                                }
                            }
                        }

                        if (reference.Properties.TryGetValue(TargetMeasurementFactoryService.VisualizationPoint1, out object v1))
                        {
                            var p1 = v1 as ITechnicalPoint;
                            if (p1 != null && this.ToLocalGrid(p1, out IPosition position))
                            {
                                displayPlane.AddAnchor(position.ToVector3());
                            }
                            else
                            {
                                var position1 = v1 as IPoint3;
                                if (position1 != null)
                                {
                                    displayPlane.AddAnchor(position1.ToVector3());
                                }
                            }
                        }

                        if (reference.Properties.TryGetValue(TargetMeasurementFactoryService.VisualizationPoint2, out object v2))
                        {
                            var p2 = v2 as ITechnicalPoint;
                            if (p2 != null && this.ToLocalGrid(p2, out IPosition position))
                            {
                                displayPlane.AddAnchor(position.ToVector3());
                            }
                            else
                            {
                                var position2 = v2 as IPoint3;
                                if (position2 != null)
                                {
                                    displayPlane.AddAnchor(position2.ToVector3());
                                }
                            }
                        }
                    }

                    // The loop variable is shared across iterations, so the lambda captures this
                    // copy instead. Otherwise it would read the index after the loop had moved on;
                    // with three references, the second one's shapes would resolve References[3]
                    // instead of References[1].
                    var referenceIndex = index;
                    var objectReference = ObjectReference.Create(
                        comparisonSet,
                        cs => cs.References[referenceIndex]);

                    // Each shape from the display plane is rewrapped with the object reference, so
                    // every yielded shape points back to its reference while keeping the plane's
                    // shape, style and layer id.
                    using (var enumerator = displayPlane.GetShapes(layer ?? Context.PredefinedLayers.ReferencePlanes, Context.PredefinedLayers.ReferencePlanes.Style, Context.PredefinedLayers.ReferencePlaneNormals.Style).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            var shape = enumerator.Current;
                            yield return new LayeredStyledShape(
                                objectReference,
                                shape.Shape,
                                shape.ShapeStyle,
                                shape.LayerId);
                        }
                    }
                }
            }
        }
    }
}
