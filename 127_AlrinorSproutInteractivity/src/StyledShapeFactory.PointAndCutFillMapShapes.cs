/*
 * Builds the layered, styled shapes that draw a surveyed point or a cut/fill map, as one part of
 * the shape factory. For a point, GetPointShapes chooses the layer, converts the point to a local
 * grid position and collects several kinds of shape: block-reference symbols from the first point
 * code that has block references, a base shape, the point icon, a linked-image marker, the label
 * text, and adjustment shapes for reliability and the error ellipse. Most of these are added only
 * when the point is visible, and each depends on its predefined layer or overlay being visible.
 * For a cut/fill map, GetCutFillMapShapes adds the feature outline and then one fill-pattern shape
 * for each contour that has contour lines. The two iterator helpers run lazily, only when the
 * caller's AddRange enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using LabelCollisionDetection = Alrinor.Sprout.Model.Windows.App.LabelCollisionDetection;
using LabelCollisionDetector = Alrinor.Sprout.Model.LabelCollisionDetector;
using PointTextParameters = Alrinor.Sprout.Model.Windows.App.PointTextParameters;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// StyledShapeFactory implementation.
    /// </summary>
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        /// <summary>
        /// Gets all childshapes of a point entity.
        /// </summary>
        private IList<LayeredStyledShape> GetPointShapes(Identifyable identifyable, ILayer layer)
        {
            // The cast throws if the entity is not a technical point, so callers must route only
            // point entities here.
            var technicalPoint = (ITechnicalPoint) identifyable;
            var returnValue = new List<LayeredStyledShape>(16);
            // A hidden point is forced onto the predefined hidden layer. That also makes layer
            // non-null, so the layer factory lookup below is skipped for it.
            var visible = IsVisible(technicalPoint);
            if (visible == false)
            {
                layer = PredefinedLayers.Default.Hidden;
            }
            // If the point cannot be converted to a local grid position there is nothing to place,
            // so an empty list is returned with no base shape at all.
            if (!ToLocalGrid(technicalPoint, out var localPosition))
            {
                return returnValue;
            }


            var point = technicalPoint.AbstractPoint;
            var layerSource = new LayerSource();
            // The layer source reported by the factory is not used afterwards; only the layer
            // matters here.
            if (layer == null)
            {
                layer = layerFactory.GetLayer(technicalPoint, out layerSource);
            }
            if (visible )
            {
                if (point?.CodeInstances != null)
                {
                    var abstractPoint = point as IEntity;
                    // Block references are drawn only by the technical point the query cache maps
                    // as the highest display point for this abstract point. An abstract point
                    // shared by several technical points therefore gets its symbols once. A point
                    // that is not an entity skips this check.
                    if (abstractPoint == null || technicalPoint.IsIdentical(queryCache.AbstractPointToHighestDisplayTechnicalPoint[point]))
                    {

                        foreach (var codeInstance in point.CodeInstances)
                        {
                            if (codeInstance == null)
                            {
                                continue;
                            }

                            // Code info is resolved per code id. A null code info or a code
                            // without block references both lead to the continue below.
                            var codeInfo = codeInfoFactory.GetCodeInfo(point, codeInstance.CodeId);
                            var blockReferences = codeInfo?.Code?.BlockReferences;
                            if (blockReferences == null || blockReferences.Count <= 0)
                            {
                                // A code instance without block references is skipped. Later code
                                // instances are still examined.
                                continue;
                            }

                            foreach (var blockReference in blockReferences)
                            {
                                returnValue.AddRange(
                                    GetBlockReferenceShapes(
                                        blockReference,
                                        localPosition,
                                        predefinedLayers.BlockReference,
                                        layer,
                                        codeInfo,
                                        codeInstance,
                                        technicalPoint));
                            }
                            // Stopping after the first code instance that had block references
                            // means later codes of the same point add no symbols.
                            break;
                        }
                    }
                }
            }

            // The base shape is added for every point that reached this step, hidden or not, on
            // whatever layer was chosen above.
            var entity = (IEntity) identifyable;
            var objectReference = ObjectReference.Create(entity);
            returnValue.Add(
                new LayeredStyledShape(
                    objectReference,
                    localPosition,
                    layer.Style,
                    layer));

            if (visible)
            {
                if (predefinedLayers.Point.IsVisible )
                {
                    // The icon is a separate shape from the base shape and depends only on the
                    // point layer's visibility.
                    returnValue.Add(CreatePointIconShape(technicalPoint, localPosition, objectReference));
                }

                // The image marker appears when the entity has linked images of its own. It also
                // appears when any of its TPS instrument setups has at least one linked image.
                if (predefinedLayers.LinkedImage.IsVisible && (queryCache.EntityToImage[entity].Any() || queryCache.TechnicalPointToTPSInstrumentSetup[technicalPoint].Any( qk => queryCache.EntityToImage[qk].Any())))
                {
                    returnValue.Add(
                        new LayeredStyledShape(
                            objectReference,
                            new StaticSprite<PointDecorator>(
                                PointDecorator.LinkedImage,
                                Comparer<PointDecorator>.Default,
                                localPosition,
                                true,
                                PointDecoratorUpperLeftInsertionPoint,
                                GetPointDecoratorSourceRectangle(PointDecorator.LinkedImage),
                                0,
                                Color.White),
                            predefinedLayers.LinkedImage.Style,
                            predefinedLayers.LinkedImage));
                }

                // GetPointTexts is an iterator, so its visibility and text checks run here, during
                // AddRange.
                returnValue.AddRange(GetPointTexts(objectReference, technicalPoint, localPosition));

                var result = technicalPoint.AdjustedResult;
                // Adjustment shapes need both an adjusted result and a least-squares adjustment;
                // any other adjustment kind draws neither the arrow nor the ellipse.
                if (result != null && technicalPoint.IsAdjustedLeastSquare())
                {
                    var adjustmentSettings = Context.AdjustmentSettings;
                    var reliabilityLayer = predefinedLayers.Reliability;
                    var errorEllipseLayer = predefinedLayers.AbsoluteErrorEllipse;

                    var externalReliability = result.ExternalReliability;
                    // Squared vector length is compared with the squared threshold, so no square
                    // root is needed. A NaN Z counts as 0; for example X 3, Y 4, Z NaN gives
                    // 9+16+0 = 25, which meets a threshold of 5 (25). A transparent stroke colour
                    // suppresses the arrow entirely.
                    if (externalReliability != null  && reliabilityLayer.IsVisible && !reliabilityLayer.Style.StrokeColor.IsTransparent() && (((externalReliability.ExternalReliabilityX*externalReliability.ExternalReliabilityX) +
                         (externalReliability.ExternalReliabilityY*
                          externalReliability.ExternalReliabilityY) +
                         (((externalReliability.ExternalReliabilityZ.ValueNaNAware(0))*externalReliability.ExternalReliabilityZ.ValueNaNAware(0)))) >= (adjustmentSettings.VisualisationThreshold*adjustmentSettings.VisualisationThreshold)))
                    {
                        // The origin is computed now, but the arrow itself is built only when the
                        // lazy shape is first asked for it. Its shading is the stroke colour at
                        // alpha 127.
                        var origin = localPosition.ToVector3();
                        returnValue.Add(
                            new LazyLayeredStyledShape(
                                objectReference,
                                new FastLazy<IShape>(() => new Arrow(
                                    origin,
                                    externalReliability.ExternalReliabilityX,
                                    externalReliability.ExternalReliabilityY,
                                    externalReliability.ExternalReliabilityZ.ValueNaNAware(0))),
                                new FeatureStyle(reliabilityLayer.Style)
                                {
                                    ShadingColor = Color.FromArgb(127, reliabilityLayer.Style.StrokeColor.R, reliabilityLayer.Style.StrokeColor.G, reliabilityLayer.Style.StrokeColor.B)
                                },
                                reliabilityLayer));
                    }
                    if (errorEllipseLayer.IsVisible && !errorEllipseLayer.Style.StrokeColor.IsTransparent() && technicalPoint.TryGetAbsoluteErrorEllipse(out var majorRadius, out var minorRadius, out var heightRadius, out var phi))
                    {
                        // For the 2D_1D adjusted role the height radius is forced to 0, so the
                        // threshold test and the ellipsoid use only the horizontal radii.
                        // Otherwise a NaN height becomes 0.
                        heightRadius = technicalPoint.PointRole == PointRole.AdjustedLeastSquare2D_1D ? 0 : heightRadius.ValueNaNAware(0);

                        // This is the same squared-length test as the arrow. Radii 3, 4 and 0 give
                        // 25, which passes a threshold of 5.
                        if ((((majorRadius * majorRadius)) +
                            ((minorRadius * minorRadius)) +
                            (((heightRadius * heightRadius)))) >= (adjustmentSettings.VisualisationThreshold * adjustmentSettings.VisualisationThreshold))
                        {
                            var origin = localPosition.ToVector3();
                            returnValue.Add(
                                new LazyLayeredStyledShape(
                                    objectReference,
                                    new FastLazy<IShape>(() => new Ellipsoid(
                                        origin,
                                        majorRadius,
                                        minorRadius,
                                        heightRadius,
                                        phi)),
                                    new FeatureStyle(errorEllipseLayer.Style)
                                    {
                                        ShadingColor = Color.FromArgb(127, errorEllipseLayer.Style.StrokeColor.R, errorEllipseLayer.Style.StrokeColor.G, errorEllipseLayer.Style.StrokeColor.B)
                                    },
                                    errorEllipseLayer));
                        }
                    }
                }
            }

            return returnValue;

        }

        #region Point

        /// <summary>
        /// Yields at most one label shape. Because it is an iterator, nothing here executes until
        /// the result is enumerated.
        /// </summary>
        private IEnumerable<LayeredStyledShape> GetPointTexts(IObjectReference objectReference, ITechnicalPoint technicalPoint, IPosition localPosition)
        {
            if (predefinedOverlays.PointId.IsVisible == false)
            {
                yield break;
            }

            var parameters = PointTextParameters.GetPointTextParameters(technicalPoint);
            // Missing parameters, a null text collection or an empty one all produce no label.
            if (parameters?.Text == null || parameters.Text.Count <= 0)
            {
                yield break;
            }

            var adjustmentSettings = Context.AdjustmentSettings;
            // Only the TechnicalPoint and Cluster approaches are passed through; any other
            // detector setting leaves the label's collision detection Undefined.
            var labelCollisionDetection = LabelCollisionDetection.Undefined;

            if (LabelCollisionDetector.DetectionApproach == LabelCollisionDetection.TechnicalPoint)
            {
                labelCollisionDetection = LabelCollisionDetection.TechnicalPoint;
            }
            if (LabelCollisionDetector.DetectionApproach == LabelCollisionDetection.Cluster)
            {
                labelCollisionDetection = LabelCollisionDetection.Cluster;
            }

            yield return
                new LayeredStyledShape(
                    objectReference,
                    new PointText(
                        parameters.Text,
                        localPosition,
                        parameters.Anchor,
                        parameters.Offset,
                        1,
                        labelCollisionDetection,
                        parameters.Anchor, 1),
                    predefinedOverlays.PointId.Style,
                    predefinedOverlays.PointId);
        }

        /// <summary>
        /// The cast below throws for an entity that is not a cut/fill map. A null feature from the
        /// as-cast is left to TryGetFeatureShape.
        /// </summary>
        private IList<LayeredStyledShape> GetCutFillMapShapes(Identifyable entity, ILayer layer)
        {
            var returnValue = new List<LayeredStyledShape>(1);
            if (TryGetFeatureShape(entity as IFeature, layer, out var featureShape))
            {
                returnValue.Add(featureShape);
            }
            var cutFillMap = (ICutFillMap)entity;

            // Create contour lines
            if (cutFillMap.Contours != null && cutFillMap.Contours.Count > 0)
            {
                // Increase capacity to number of contours
                returnValue.Capacity = returnValue.Count + cutFillMap.Contours.Count;

                // Determine a spacing that is about 1/3 of the cutfill diagonal
                var boundingBox = cutFillMap.Shape.GetBoundingBox();
                var extend = boundingBox.Extend;
                // For example, an XY extent of 30 by 40 gives a diagonal of 50 and a spacing of
                // about 16.67. The Z extent is ignored.
                var spacing = new Vector2D(extend.X, extend.Y).Length() / 3d;

                for (int j = 0; j < cutFillMap.Contours.Count; j++)
                {
                    var contour = cutFillMap.Contours[j];
                    if (contour?.ContourLines == null || contour.ContourLines.Count <= 0)
                    {
                        continue;
                    }

                    // The contour index is passed rather than the contour itself, so the fill
                    // pattern looks the contour up on the map by that index. Skipped contours
                    // still keep their original index.
                    returnValue.AddRange(
                        CreateContourShapes(
                            cutFillMap,
                            j,
                            spacing,
                            layer));
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Wraps one contour's fill pattern, drawn with the map's own layer style, in a single
        /// shape. As an iterator, it builds that shape only when enumerated.
        /// </summary>
        private IEnumerable<LayeredStyledShape> CreateContourShapes(ICutFillMap cutFillMap, int contourIndex, double spacing, ILayer layer)
        {
            var returnValue = new LayeredStyledShape(
                cutFillMap.ToObjectReference(),
                new ContourLineFillPattern(cutFillMap, contourIndex, spacing),
                layer.Style,
                layer);


            yield return returnValue;
        }
        #endregion
    }
}
