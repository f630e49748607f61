/*
 * Turns features, block references, IFC models and scans into lists of LayeredStyledShape objects,
 * each pairing a shape with a style, a layer and a reference back to the entity to select. Areas,
 * lines and plain features go through one helper that clones the feature and moves its shape
 * through the transformation set provider; if the entity is not a feature, has no shape or fails
 * to transform, the list comes back empty. Block references are expanded into their transformed
 * block geometry and their attribute labels, gated by the visibility of the predefined block
 * reference and block attribute layers. IFC models are walked component by component and coloured
 * from a display colour property, while scans are styled without cloning or transforming. All of
 * these draw on the same injected layer, style, code info and transformation providers.
 */
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Media.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Linq;

namespace Alrinor.Sprout.Interactivity
{
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        /// <summary>
        /// Both out values are set on every return. The alpha argument reads shapeStyleQueryResult,
        /// which is valid because the GetShapeStyle call that fills it runs before the arguments of
        /// With are evaluated; a null shading colour passes null to GetShadingColorAlpha.
        /// </summary>
        private IShapeStyle CreateShapeStyle(IFeature feature, out ILayer layer, out ShapeStyleQueryResult shapeStyleQueryResult)
        {
            layer = layerFactory.GetLayer(feature, out _);
            // The style comes from the feature, its layer and its code, and its fill is made
            // see-through as the interaction view asks for its source.
            return shapeStyleFactory.GetShapeStyle(feature, layer,
                  codeInfoFactory.GetCodeInfo(feature),
                  out shapeStyleQueryResult).With(feature, InteractionLayerSettings.GetShadingColorAlpha(
                  shapeStyleQueryResult.ShadingColor?.FeatureStyleSource));
        }

        /// <summary>
        /// A non-feature entity becomes null here, so TryGetFeatureShape fails and the result is an
        /// empty list.
        /// </summary>
        private IList<LayeredStyledShape> GetAreaShapes(Identifyable entity, ILayer layer)
        {
            var shapes = new List<LayeredStyledShape>(1);
            if (TryGetFeatureShape(entity as IFeature, layer, out var layeredShape))
                shapes.Add(layeredShape);
            return shapes;
        }

        /// <summary>
        /// The caller's layer goes into the blockLayer slot, where the shapes are placed, while the
        /// layer used for style lookup stays null.
        /// </summary>
        private IList<LayeredStyledShape> GetBlockReferenceShapes(Identifyable entity, ILayer layer)
        {
            return GetBlockReferenceShapes(entity as IBlockReference, null, layer, null);
        }

        /// <summary>
        /// Returns an empty list when there is no block or block shape, or when both predefined
        /// block layers are hidden.
        /// </summary>
        private IList<LayeredStyledShape> GetBlockReferenceShapes(IBlockReference blockReference, IPoint3 blockOffset,
            ILayer blockLayer, ILayer layer, CodeInfo codeInfo = null, ICodeInstance codeInstance = null,
            ITechnicalPoint technicalPoint = null)
        {
            var list = new List<LayeredStyledShape>(16);

            var block = blockReference?.Block;
            if (block?.Shape != null && (predefinedLayers.BlockReference.IsVisible || predefinedLayers.BlockAttribute.IsVisible))
            {
                var transform = blockReference.BlockTransform;
                // Pulls the block origin out of the translation, e.g. translation (10, 5, 0) with
                // origin (2, 1, 0) becomes (8, 4, 0).
                transform.Translation -= block.Origin;
                // Attribute-driven transformations apply only when a code instance, a code and
                // transformation rules are all present.
                if (codeInstance != null && codeInfo?.Code != null && blockReference.AttributeTransformations != null)
                {
                    var blockAttributeTransformationMatrix = blockReference.AttributeTransformations
                        .GetTransformationMatrix(codeInfo.Code, codeInstance);
                    transform = Matrix4D.Multiply(transform, blockAttributeTransformationMatrix);
                }
                // The offset is added after the attribute matrix is multiplied in, so the matrix
                // does not scale or rotate it.
                if (blockOffset != null) 
                {
                    transform.Translation += new Vector3D(blockOffset.GetX(), blockOffset.GetY(), blockOffset.GetZ());
                }

                // Selection targets the technical point when it is an entity, otherwise the block
                // reference. If neither is an entity, the reference stays null.
                IObjectReference pointReference = null;
                if (technicalPoint is IEntity identifyablePoint)
                {
                    pointReference = ObjectReference.Create(identifyablePoint);
                }
                else if (blockReference is IEntity identifyableBlock)
                {
                    pointReference = ObjectReference.Create(identifyableBlock);
                }

                if (predefinedLayers.BlockReference.IsVisible)
                {
                    // The block's shape is cloned so that transforming and restyling the copy
                    // leaves the block definition's geometry as it was.
                    var shape = block.Shape.Clone();
                    shape.Transform(ref transform);
                    if (shape is CompositeShape blockShape)
                        ReplaceShapeStyleByBlock(blockShape, blockReference, layer);

                    blockLayer ??= blockReference.Layer;
                    var clonedBlockReference = blockReference.Clone();
                    var style = shapeStyleFactory.GetShapeStyle(clonedBlockReference, layer, out var shapeStyleQueryResult);
                    // When the factory hands back the clone's own style, the per-block styles set
                    // above are kept. Any other style is pushed onto the composite's parts through
                    // the layer rules.
                    if (!ReferenceEquals(style, clonedBlockReference.Style))
                        if (shape is CompositeShape shapeComposite)
                            ReplaceShapeStyleByLayer(shapeComposite, style, shapeStyleQueryResult);
                    list.Add(new LayeredStyledShape(pointReference, shape, style, blockLayer));
                }

                if (blockReference.Attributes != null && predefinedLayers.BlockAttribute.IsVisible)
                {
                    foreach (var blockAttribute in blockReference.Attributes)
                    {
                        var feature = blockAttribute.Feature;
                        // An attribute that carries its own feature is used as is, without
                        // cloning, transforming or filling in text.
                        if (feature == null)
                        {
                            // With duplicate tags the first matching definition wins. A block
                            // without definitions yields null and the attribute is skipped.
                            var blockAttributeDefinition = block.AttributeDefinitions?
                                .FirstOrDefault(blockDefinition => blockDefinition.Tag == blockAttribute.Tag);
                            feature = blockAttributeDefinition?.Feature?.Clone();
                            // Only label shapes can show attribute text, so definitions without a
                            // feature or with another shape kind are skipped.
                            if (!(feature?.Shape is Alrinor.Sprout.Geometry.Shapes.Label label))
                                continue;

                            var attributeContent = Alrinor.Sprout.Data.BlockAttributeProvider.GetAttributeContent(ordinateProvider,
                                transformationSetProvider, blockAttribute, technicalPoint, codeInfoFactory, Context.UnitSettings);
                            // An attribute whose content cannot be resolved is left out rather
                            // than shown with the definition's default text.
                            if (attributeContent == null)
                                continue;

                            // The label is the cloned feature's own shape, so transforming it and
                            // setting its text changes what feature.Shape adds below.
                            label.Transform(ref transform);
                            label.Text = attributeContent;
                        }

                        // The attribute feature's own layer drives its style, falling back to the
                        // given layer. The shape itself is always placed on the predefined block
                        // attribute layer.
                        var style = shapeStyleFactory.GetShapeStyle(feature, feature.Layer ?? layer, out _);
                        list.Add(new LayeredStyledShape(pointReference, feature.Shape, style,
                            predefinedLayers.BlockAttribute));
                    }
                }
            }
            return list;
        }

        private IList<LayeredStyledShape> GetFeatureShapes(Identifyable entity, ILayer layer)
        {
            return GetFeatureShapes(entity as IFeature, layer);
        }

        private IList<LayeredStyledShape> GetFeatureShapes(IFeature feature, ILayer layer)
        {
            var shapes = new List<LayeredStyledShape>(1);
            if (TryGetFeatureShape(feature, layer, out var layeredShape))
                shapes.Add(layeredShape);
            return shapes;
        }

        /// <summary>
        /// Yields one shape per component that has geometry. Every shape references the model
        /// entity, not the component, so picking any part selects the whole model.
        /// </summary>
        private IList<LayeredStyledShape> GetIfcModelShapes(Identifyable entity, ILayer layer)
        {
            int Cast(double value)
            {
                // Clamps to 0..255 before truncating, e.g. 1.2 × 255 = 306 gives 255, -0.1 × 255
                // gives 0, and 0.5 × 255 = 127.5 gives 127.
                return (int)System.Math.Min(System.Math.Max(value, 0d), 255d);
            }

            var list = new List<LayeredStyledShape>(1024);

            var ifcModel = entity as IfcModel;
            if (ifcModel?.Project != null)
            {
                layer ??= layerFactory.GetLayer(ifcModel, out _);

                var ifcModelTransform = ifcModel.Transform;
                // An identity model transform is detected once so that the per-item transform step
                // is skipped.
                var transform = !ifcModelTransform.Equals(Matrix4D.Identity);

                // Traversal follows child, decomposition and containment links from each top-level
                // component, and the callback returns true for every node.
                foreach (var ifcObject in ifcModel.Components())
                    ifcObject.TraverseDepth(IfcObject.Components.Children | IfcObject.Components.IsDecomposedBy | IfcObject.Components.Contains, (component, _) =>
                    {
                        // Wraps the single component shape so that a null shape simply produces no
                        // item.
                        foreach (var item in new[] { component.Shape }.Where(shape => shape != null))
                        {
                            var itemShape = item.Clone();
                            if (transform)
                            {
                                var itemTransform = ifcModelTransform;
                                // Components of this model carry no transform of their own, so the model transform
                                // alone is applied to the cloned geometry.
                                itemShape.Transform(ref itemTransform, null);
                            }

                            // White shading and stroke with zero thickness is the fallback when no
                            // usable colour property is found.
                            var style = new Alrinor.Sprout.Media.Styles.ShapeStyle
                            {
                                ShadingColor = Alrinor.Sprout.Media.Color.White,
                                StrokeColor = Alrinor.Sprout.Media.Color.White,
                                StrokeThickness = 0
                            };

                            // attempt to extract color from ifc properties of related element
                            if (component is IIfcObject element)
                            {
                                element.GetAttributeValue("IFC2x3.PSet_Revit_Type_Graphics.DisplayColor", out string value);

                                // At most three parts are produced, so extra values stay in the
                                // third part. For example "1,0,0,0" leaves "0,0" there, which
                                // fails to parse and keeps the white fallback.
                                var parts = value?.Split("|,;".ToCharArray(), 3,
                                    StringSplitOptions.RemoveEmptyEntries);

                                // Exactly three invariant-culture floats in the 0..1 range are
                                // expected. A missing property gives null parts and keeps white.
                                if (parts?.Length == 3 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var red) &&
                                    float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var green) &&
                                    float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var blue)
                                   )
                                {
                                    // Shading and stroke share the colour, e.g. "0.5;0.25;1" gives
                                    // RGB (127, 63, 255).
                                    style.ShadingColor = style.StrokeColor = Alrinor.Sprout.Media.Color.FromRgb(
                                        (byte)Cast(red * 255),
                                        (byte)Cast(green * 255),
                                        (byte)Cast(blue * 255));
                                }
                            }

                            list.Add(new LayeredStyledShape(ObjectReference.Create(entity), itemShape, style, layer));
                        }

                        return true;
                    });
            }

            return list;
        }

        private IList<LayeredStyledShape> GetLineShapes(Identifyable entity, ILayer layer)
        {
            var shapes = new List<LayeredStyledShape>(1);
            if (TryGetFeatureShape(entity as IFeature, layer, out var layeredShape))
                shapes.Add(layeredShape);
            return shapes;
        }

        /// <summary>
        /// Scans bypass cloning and transformation. A non-feature or a feature without a shape
        /// yields an empty list.
        /// </summary>
        private IList<LayeredStyledShape> GetScanShapes(Identifyable entity, ILayer layer)
        {
            if (entity is IFeature iFeature && iFeature.Shape != null)
                return new List<LayeredStyledShape>(1) { CreateLayeredStyledShape(iFeature, layer, null) };

            return new List<LayeredStyledShape>();
        }

        /// <summary>
        /// Returns false with a null result when the feature or its shape is missing, or when the
        /// coordinate transformation fails.
        /// </summary>
        private bool TryGetFeatureShape(IFeature feature, ILayer layer, out LayeredStyledShape layeredStyledShape)
        {
            if (feature?.Shape == null)
            {
                layeredStyledShape = null;
                return false;
            }

            // Scans (point sets) skip cloning and the coordinate transformation and are styled
            // directly.
            if (feature is IScan)
            {
                layeredStyledShape = CreateLayeredStyledShape(feature, layer, null);
                return true;
            }

            // Cloning keeps the transformation from altering the stored feature's geometry.
            feature = feature.Clone();
            // A failed transform leaves nothing to draw, so the callers return an empty list for
            // this entity.
            if (!feature.Shape.Transform(new ShapeTransform(feature, transformationSetProvider)))
            {
                layeredStyledShape = null;
                return false;
            }
            layeredStyledShape = CreateLayeredStyledShape(feature, layer, null);
            return true;
        }

        /// <summary>
        /// Gives a fixed 12 by 12 rectangle with its left edge at 72 × 8.5 = 612 and its top at 0.
        /// </summary>
        private static Rectangle2 GetImageSymbolSourceRectangle(object image)
        {
            const double x = 72d * 8.5d;
            const double y = 0d;
            const double width = 12d;
            const double height = 12d;
            return new Rectangle2(x, y, width, height);
        }
    }
}
