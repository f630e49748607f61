/*
 * Builds display shapes for domain entities by mapping each entity's runtime type to a builder
 * function that returns layered, styled shapes. The constructor copies services from a
 * ShapeManagerContext into fields and registers the builders in a type-keyed dictionary.
 * GetLayeredStyledShapes is the entry point: it looks up the builder and calls it with a null
 * layer, so each builder falls back to a predefined or default layer. Road entities yield
 * cross-section polylines and chainage labels, while road elements and string lines have their own
 * builders. Static formatters turn angles and distances into unit-aware text with trailing zeros
 * trimmed, and instance wrappers supply the context.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using static Alrinor.Sprout.Dom.DataFormats;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using static Alrinor.Sprout.Geometry.Shapes.Ellipse;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity.Overlay;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Interactivity
{
    public partial class StyledShapeFactory : IStyledShapeFactory
    {
        protected internal ShapeManagerContext Context => shapeManagerContext;

        protected internal Dictionary<Type, Func<Identifyable, ILayer, IList<LayeredStyledShape>>> LayeredStyledShapeFactory => layeredStyledShapeFactory;
        /// <summary>
        /// The lookup uses the exact runtime type, so a subclass of a registered type finds no
        /// builder unless it is registered itself. A null entity, or an unregistered type, returns
        /// null rather than an empty list, so callers must check for null. For an unregistered type
        /// a message is also logged, at Debug for setups and scan groups and at Warn for anything
        /// else.
        /// </summary>
        public IList<LayeredStyledShape> GetLayeredStyledShapes(Identifyable entity)
        {
            if (entity != null)
            {
                if (LayeredStyledShapeFactory.TryGetValue(entity.GetType(),
                            out var layerdShapeFactory)) return layerdShapeFactory(entity, null);
                Logger.Log(entity is ISetup || entity is IScanGroup ? LogLevel.Debug : LogLevel.Warn,
                        string.Format(CultureInfo.InvariantCulture, "LayeredStyledShape factory is not supported for entity type {0}", entity.GetType()));
            }
            return null;
        }


        /// <summary>
        /// Emits up to two shapes per cross section: its geometry, then an optional chainage label.
        /// A section with several components becomes one composite shape, so it is picked as a
        /// single object. A section with one component becomes a plain strip. A section with no
        /// components gets no geometry, but can still get a label.
        /// </summary>
        private IList<LayeredStyledShape> GetCrossSectionsShapes(Road road, ILayer layer)
        {
            var results = new List<LayeredStyledShape>();
            if (road != null)
            {
                //crossSection
                var crossSectionLayer = layer ?? predefinedLayers.CrossSection;

                var crossSectionLayerStyle = crossSectionLayer.Style;

                var crossSections = road.CrossSections;

                //labelText
                var labelOverlay = predefinedOverlays.CrossSectionLabel;
                // The label's stroke color is taken from the label overlay's brush color, so text
                // follows the overlay's color setting rather than the layer's.
                var labelStyle = new ShapeStyle
                {
                    StrokeColor = labelOverlay.OverlayStyle.BrushColor
                };
                // The horizontal offset comes from the alignment label overlay's OffsetX, with
                // zero vertical offset, and is shared by every label built in this call.
                var offset = new Vector2D(predefinedOverlays.AlignmentLabel.OverlayStyle.OffsetX, 0);
                if (crossSections is not null)
                {
                    for (var i = 0; i < crossSections.Count; i++)
                    {
                        // C# shares the loop variable i across all iterations of a for loop, so a
                        // lambda capturing i directly would see i == crossSections.Count when the
                        // reference expression is evaluated after the loop. The index is copied
                        // into a local, as in GetRoadElementShapes.
                        var index = i;
                        var domainObjectReference = ObjectReference.Create(road, r => r.CrossSections[index]);
                        var crossSection = crossSections[i];

                        if (crossSection.Components.Count > 1)
                        {
                            var compositeShape = new CompositeShape();
                            foreach (var crossSectionComponent in crossSection.Components)
                            {
                                // Every component becomes its own strip with the same layer style,
                                // so a section with three components adds three strips to one
                                // composite.
                                compositeShape.Add(new StyledShape(new LineSegmentStrip(crossSectionComponent.Points, DimensionKind.XYZ), crossSectionLayerStyle), true);
                            }
                            results.Add(new LayeredStyledShape(domainObjectReference, compositeShape, crossSectionLayerStyle, crossSectionLayer));
                        }
                        else if (crossSection.Components.Count == 1)
                        {
                            results.Add(new LayeredStyledShape(domainObjectReference, new LineSegmentStrip(crossSection.Components[0].Points, DimensionKind.XYZ), crossSectionLayerStyle, crossSectionLayer));
                        }

                        var alignment = crossSection.LocatedAlong;
                        if (alignment is not null)
                        {

                            // A label needs an alignment, a defined PointAlong and a visible
                            // overlay. If any is missing, only the geometry is emitted.
                            if (!crossSection.PointAlong.IsNaN && labelOverlay.IsVisible)
                            {
                                // The raw DistanceAlong is converted through the alignment before
                                // formatting, so the label shows the alignment's adjusted chainage
                                // rather than the stored distance.
                                var adjustedDistanceAlong = alignment.AdjustedDistanceAlong(crossSection.DistanceAlong);
                                var text = new Text(ToFormattedChainage(Context, adjustedDistanceAlong), new Point3(crossSection.PointAlong, DimensionKind.XYZ), offset);
                                results.Add(new LayeredStyledShape(domainObjectReference, text, labelStyle, labelOverlay));
                            }
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Entries that are null or have no Boundary are skipped. The loop index still follows list
        /// positions, so each reference points at the right element even when earlier entries were
        /// skipped.
        /// </summary>
        private IList<LayeredStyledShape> GetRoadElementShapes(Road road, ILayer layer)
        {
            var shapes = new List<LayeredStyledShape>();

            if (road?.RoadElements != null)
            {
                for (var i = 0; i < road.RoadElements.Count; i++)
                {
                    var polygon = road.RoadElements[i]?.Boundary;
                    if (polygon is not null)
                    {
                        var index = i;
                        var domainObjectReference = ObjectReference.Create(road, r => r.RoadElements[index]);

                        // With no layer passed in, the default layer for a Line is requested once
                        // per element, and each shape gets its own ShapeStyle built from that
                        // layer's style.
                        var actualLayer = layer ?? layerFactory.GetDefaultLayer(new Line());

                        var actualStyle = new ShapeStyle(actualLayer.Style);

                        shapes.Add(new LayeredStyledShape(domainObjectReference, polygon, actualStyle, actualLayer));
                    }
                }
            }
            return shapes;
        }

        /// <summary>
        /// Only cross sections are produced for a road here. A non-Road entity yields an empty
        /// list.
        /// </summary>
        private IList<LayeredStyledShape> GetRoadShapes(Identifyable entity, ILayer layer)
        {
            var shapes = new List<LayeredStyledShape>();

            if (entity is Road road)
            {
                shapes.AddRange(GetCrossSectionsShapes(road, layer));
            }

            return shapes;
        }

        private IList<LayeredStyledShape> GetStringLineShapes(IAlignment alignment, ILayer layer)
        {
            // The first road element paired with this string line supplies the surface element, or
            // null when the cache holds no pair. No object reference is passed on.
            return GetStringLineShapes(feature: alignment, surfaceElement: queryCache.StringLineToRoadElement[alignment].FirstOrDefault()?.Second, layer: layer, null);
        }

        /// <summary>
        /// Returns a list with at most one shape; it is empty when the feature or its Shape is
        /// null.
        /// </summary>
        private IList<LayeredStyledShape> GetStringLineShapes(IFeature feature, ISurfaceElement surfaceElement, ILayer layer, IObjectReference domainObjectReference)
        {
            var shapes = new List<LayeredStyledShape>(1);

            if (feature?.Shape is not null)
            {
                shapes.Add(CreateLayeredStyledShape(feature, layer, domainObjectReference));
            }

            return shapes;
        }

        /// <summary>
        /// Every service is read from the context once and kept in fields, so replacing a service
        /// on the context later does not reach this instance.
        /// </summary>
        public StyledShapeFactory(ShapeManagerContext context, Func<XnaDrawTransformation> drawTransformationProvider)
        {
            shapeManagerContext = context;
            this.drawTransformationProvider = drawTransformationProvider;
            codeInfoFactory = context.CodeInfoFactory;
            layerFactory = context.LayerFactory;
            shapeStyleFactory = context.ShapeStyleFactory;
            ordinateProvider = context.OrdinateProvider;
            transformationSetProvider = context.TransformationSetProvider;
            predefinedLayers = context.PredefinedLayers;
            predefinedOverlays = context.PredefinedOverlays;
            layerProvider = context.LayerProvider;
            queryCache = context.QueryCache;
            infrastructureSettings = context.InfrastructureSettings;

            // Building the ForwardIntersection is deferred until first use. The inner Lazy defers
            // reading the transformation set provider further still, while MaxAccuracy3D is read
            // at the moment the outer factory runs.
            forwardIntersection = new FastLazy<ForwardIntersection>(() =>
            {
                var imageAdjustment = new Lazy<Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider>(() => context.TransformationSetProvider);
                var result = new ForwardIntersection(imageAdjustment, context.ImagingSettings.MaxAccuracy3D);
                return result;
            });

            // Dictionary.Add throws on a duplicate key, so each type can be registered only once.
            // Several types share a builder: Feature, Measurement, Text and Polygon all use
            // GetFeatureShapes, and both TPS measurement types use GetTPSMeasurementShapes.
            LayeredStyledShapeFactory.Add(typeof(Feature), GetFeatureShapes);
            LayeredStyledShapeFactory.Add(typeof(Line), GetLineShapes);
            LayeredStyledShapeFactory.Add(typeof(Area), GetAreaShapes);
            LayeredStyledShapeFactory.Add(typeof(Measurement), GetFeatureShapes);
            LayeredStyledShapeFactory.Add(typeof(Text), GetFeatureShapes);
            LayeredStyledShapeFactory.Add(typeof(Polygon), GetFeatureShapes);
            LayeredStyledShapeFactory.Add(typeof(Surface), GetSurfaceShapes);
            LayeredStyledShapeFactory.Add(typeof(CutFillMap), GetCutFillMapShapes);
            LayeredStyledShapeFactory.Add(typeof(ComparisonMap), GetComparisonMapShapes);
            LayeredStyledShapeFactory.Add(typeof(Scan), GetScanShapes);
            LayeredStyledShapeFactory.Add(typeof(BlockReference), GetBlockReferenceShapes);
            LayeredStyledShapeFactory.Add(typeof(TechnicalPoint), GetPointShapes);
            LayeredStyledShapeFactory.Add(typeof(TPSMeasurement), GetTPSMeasurementShapes);
            LayeredStyledShapeFactory.Add(typeof(TPSInstrumentMeasurement), GetTPSMeasurementShapes);
            LayeredStyledShapeFactory.Add(typeof(Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication), GetTPSTraverseApplicationShapes);
            LayeredStyledShapeFactory.Add(typeof(GNSSBaseline), GetGNSSBaselineShapes);
            LayeredStyledShapeFactory.Add(typeof(GNSSProposedBaseline), GetGNSSProposedBaselineShapes);
            LayeredStyledShapeFactory.Add(typeof(GNSSChain), GetGNSSChainShapes);
            LayeredStyledShapeFactory.Add(typeof(LevelLineApplication), GetLevelLineApplicationShapes);
            LayeredStyledShapeFactory.Add(typeof(IfcModel), GetIfcModelShapes);
            LayeredStyledShapeFactory.Add(typeof(Alignment), GetAlignmentShapes);
            LayeredStyledShapeFactory.Add(typeof(Road), GetRoadShapes);
            LayeredStyledShapeFactory.Add(typeof(Alrinor.Sprout.Dom.Imaging.Image), GetImageShapes);
            LayeredStyledShapeFactory.Add(typeof(Cogo.PointToPointResult), GetPointToPointResultShapes);
            LayeredStyledShapeFactory.Add(typeof(Cogo.ComputePointResult), GetComputePointResult);
            LayeredStyledShapeFactory.Add(typeof(CogoApplication), GetCogoApplicationShapes);
        }

        /// <summary>
        /// Clears only the relative error ellipse cache; the registered builders and cached
        /// services stay as they are.
        /// </summary>
        public void Reset()
        {
            relativeErrorEllipseCache.Clear();
        }

        /// <summary>
        /// Formats with the configured angular unit and precision, then trims trailing zeros and a
        /// trailing separator. For example, 12.5000 becomes 12.5, and 90.0000 becomes 90.
        /// GONSexagesimal text is left as formatted. The separator checked is
        /// MathNumberFormat.Default's, not the current culture's.
        /// </summary>
        internal static string ToFormattedAngle(ShapeManagerContext context, double angle, bool includeAbbreviation = true)
        {
            var unit = context.UnitSettings.AngularUnit;

            var text = Math.Units.UnitFormatExtensions.ToAngleString(angle, unit, context.UnitSettings.AngularUnitPrecision, false);
            if (unit != Math.Units.AngularUnit.GONSexagesimal && text.IndexOf(Math.MathNumberFormat.Default.DecimalSeparator) >= 0)
            {
                text = text.TrimEnd('0');
                text = text.TrimEnd(Math.MathNumberFormat.Default.DecimalSeparator);
            }
            if (!includeAbbreviation)
                return text;
            // The unit abbreviation is appended with no space in between.
            return text + Math.Units.Abbreviation.Get(unit);
        }

        internal static string ToFormattedDistance(ShapeManagerContext context, double distance, bool includeAbbreviation = true)
        {
            // Uses the distance unit and precision from the context's UnitSettings, so the same
            // value shows differently when those settings change.
            var distanceText = Math.Units.Distance.ToString(distance, context.UnitSettings.DistanceUnit, context.UnitSettings.DistanceUnitPrecision, false);
            // Zeros are trimmed before the separator, so 25.000 becomes 25, not 25. (with a
            // trailing separator). Reversing the two trims would leave 25. on screen. A value with
            // no decimal part is left as it is, so 100 stays 100.
            if (distanceText.IndexOf(Math.MathNumberFormat.Default.DecimalSeparator) >= 0)
            {
                distanceText = distanceText.TrimEnd('0');
                distanceText = distanceText.TrimEnd(Math.MathNumberFormat.Default.DecimalSeparator);
            }
            if(!includeAbbreviation)
                return distanceText;
            return distanceText + Math.Units.Abbreviation.Get(context.UnitSettings.DistanceUnit);

        }

        /// <summary>
        /// Instance convenience overload that supplies this factory's context to the static
        /// formatter.
        /// </summary>
        protected internal string ToFormattedAngle(double angle, bool includeAbbreviation = true)
        {
            return ToFormattedAngle(Context, angle, includeAbbreviation);
        }

        /// <summary>
        /// Instance convenience overload that supplies this factory's context to the static
        /// formatter.
        /// </summary>
        protected internal string ToFormattedDistance(double distance, bool includeAbbreviation = true)
        {
            return ToFormattedDistance(Context, distance, includeAbbreviation);
        }
    }
}
