/*
 * Picks the display layer for drawable objects and reports where that layer came from as a
 * LayerSource. Default lookups map an object's type, and for some types a kind or flag, to one
 * entry of the injected PredefinedLayers. The GetLayer overloads take a requested source, usually
 * the object's own LayerSource, and look there: a code-derived layer from CodeInfoFactory, the
 * object's own Layer, or a point-code layer. When that source yields nothing, they return the
 * type's default layer and report Fallback. Requesting Fallback itself walks a priority chain,
 * with code layers ahead of the object's own layer. The two injected dependencies are the only
 * state, and both are read-only after construction.
 */
using JetBrains.Annotations;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Tps;
using System;
using System.Linq;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Marks the class for JetBrains code analysis so it is not reported as unused even though no
    /// constructor call appears here.
    /// </summary>
    [UsedImplicitly]
    public sealed class LayerFactory : ILayerFactory
    {
        #region Methodes
        /// <summary>
        /// The type tests run in order and the first match wins, so an object that implements
        /// several of these interfaces gets the layer of the earliest test. Null throws here,
        /// unlike the contour overload.
        /// </summary>
        public ILayer GetDefaultLayer(IStyleable styleable)
        {
            if (styleable == default)
                throw new ArgumentNullException(nameof(styleable));

            if (styleable is ILine)
                return predefinedLayers.Line;

            if (styleable is IArea)
                return predefinedLayers.Area;

            // A surface whose kind is InfrastructureMaterialLayer shares the MaterialLayer that
            // road elements also get. Every other surface kind goes to Surface.
            if (styleable is ISurface s)
                return s.SurfaceKind == SurfaceKind.InfrastructureMaterialLayer ? predefinedLayers.MaterialLayer : predefinedLayers.Surface;

            // A scan with no MVS processing result uses the plain Scan layer. Otherwise the sparse
            // flag chooses between the two point-cloud layers.
            if (styleable is IScan scan)
            {
                var mvsProcessingResult = scan.MvsProcessingResult;

                if (mvsProcessingResult == default)
                    return predefinedLayers.Scan;

                return mvsProcessingResult.IsSparse ? predefinedLayers.MvsSparsePointCloud : predefinedLayers.MvsDensePointCloud;
            }

            if (styleable is IBlockReference)
                return predefinedLayers.BlockReference;

            // Because a, c and re have the narrower static types, these calls bind to the matching
            // specific overloads below rather than recursing into this method.
            if (styleable is IAlignment a)
                return GetDefaultLayer(a);

            if (styleable is IContour c)
                return GetDefaultLayer(c);

            if (styleable is IRoadElement re)
                return GetDefaultLayer(re);

            // Cut-fill maps are tested before comparison maps. Any styleable that matched nothing
            // above ends on Geometry, the catch-all.
            return styleable is ICutFillMap ? predefinedLayers.CutFillMap : //
                       styleable is IComparisonMap ? predefinedLayers.ComparisonMap : predefinedLayers.Geometry;
        }

        public ILayer GetDefaultLayer(IAbstractPoint abstractPoint)
        {
            return predefinedLayers.Point;
        }

        public ILayer GetDefaultLayer(ITPSMeasurement measurement)
        {
            return predefinedLayers.TPSObservation;
        }

        /// <summary>
        /// Arms are checked top-down. GNSS baselines and level measurements get their own layers,
        /// and every other measurement kind lands on the TPS observation layer.
        /// </summary>
        public ILayer GetDefaultLayer(IMeasurement measurement)
        {
            if (measurement == default)
                throw new ArgumentNullException(nameof(measurement));

            return measurement switch
            {
                IGNSSBaseline => predefinedLayers.GNSSObservation,
                ILevelMeasurement => predefinedLayers.LevelObservation,
                _ => predefinedLayers.TPSObservation
            };
        }

        public ILayer GetDefaultLayer(IGNSSChain gnssChain)
        {
            return predefinedLayers.GNSSChain;
        }

        public ILayer GetDefaultLayer(IGNSSProposedBaseline baseline)
        {
            if (baseline == null)
                throw new ArgumentNullException(nameof(baseline));

            return predefinedLayers.GNSSProposedBaselines;
        }

        public ILayer GetDefaultLayer(ITechnicalPoint technicalPoint)
        {
            return predefinedLayers.Point;
        }

        public ILayer GetDefaultLayer(IImage image)
        {
            return predefinedLayers.ImageSymbol;
        }

        /// <summary>
        /// A null contour returns null rather than throwing. The call from the styleable overload
        /// never passes null, because it has already matched the type.
        /// </summary>
        public ILayer GetDefaultLayer(IContour contour)
        {
            if (contour == default)
                return default;

            switch (contour.ContourKind)
            {
                case ContourKind.MajorContour:
                    return predefinedLayers.MajorSurfaceContour;
                case ContourKind.MinorContour:
                    return predefinedLayers.MinorSurfaceContour;
                case ContourKind.CutContour:
                    return predefinedLayers.CutContour;
                case ContourKind.FillContour:
                    return predefinedLayers.FillContour;
                default:
                    // Contour kinds not listed above are drawn like minor contours.
                    return predefinedLayers.MinorSurfaceContour;
            }
        }

        public ILayer GetDefaultLayer(IGeoreferencedImage georeferencedImage)
        {
            return predefinedLayers.GeoreferencedImage;
        }

        public ILayer GetDefaultLayer(IIfcModel ifcModel)
        {
            return predefinedLayers.Geometry;
        }

        public ILayer GetDefaultLayer(IIfcObject ifcObject)
        {
            return predefinedLayers.Geometry;
        }

        public ILayer GetDefaultLayer(IAlignment alignment)
        {
            // The IsAlignment check separates true alignments from string lines, which get a
            // separate layer.
            return alignment.IsAlignment() ? predefinedLayers.Alignment : predefinedLayers.StringLine;
        }

        public ILayer GetDefaultLayer(IRoadElement roadElement)
        {
            return predefinedLayers.MaterialLayer;
        }

        /// <summary>
        /// Convenience form that drops the resolved code info.
        /// </summary>
        public ILayer GetLayer(IFeature feature, out LayerSource layerSource)
        {
            return GetLayer(feature, out layerSource, out _);
        }

        /// <summary>Gets correct layer of feature</summary>
        /// <param name="feature">Feature you want to get the layer for</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        /// <param name="codeInfo">The code info of the feature</param>
        public ILayer GetLayer(IFeature feature, out LayerSource layerSource, out CodeInfo codeInfo)
        {
            if (feature == null)
                throw new ArgumentNullException(nameof(feature));

            // The query source is the feature's own LayerSource, so the stored setting decides
            // which lookup runs.
            return GetLayer(feature, feature.LayerSource, out layerSource, out codeInfo);
        }

        /// <summary>Gets correct layer of feature</summary>
        /// <param name="feature">Feature you want to get the layer for</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        /// <param name="codeInfo">The code info of the feature</param>
        /// <param name="queryLayerSource">The source to query the layer from</param>
        public ILayer GetLayer(IFeature feature, LayerSource queryLayerSource, out LayerSource layerSource, out CodeInfo codeInfo)
        {
            if (feature == default)
                throw new ArgumentNullException(nameof(feature));

            // Any LayerSource value without a case here falls straight through to the default
            // layer. The out codeInfo is non-null only when the returned layer came from a code
            // source.
            switch (queryLayerSource)
            {
                // Priority chain: first-code layer, then group-code layer, then point-code layer,
                // then the feature's own layer, then the default. For example, a code with no
                // layer but a group layer returns the group layer with GroupCode.
                case LayerSource.Fallback:
                    codeInfo = codeInfoFactory.GetCodeInfo(feature);

                    if (codeInfo != default)
                    {
                        var codeLayer = codeInfo.CodeLayer;

                        if (codeLayer != default)
                        {
                            layerSource = LayerSource.FirstCode;
                            return codeLayer;
                        }

                        var codeGroupLayer = codeInfo.CodeGroupLayer;

                        if (codeGroupLayer != default)
                        {
                            layerSource = LayerSource.GroupCode;
                            return codeGroupLayer;
                        }
                    }

                    // This overwrites the line/area code info, which had no usable layer.
                    codeInfo = codeInfoFactory.GetPointCodeInfo(feature);

                    if (codeInfo != default)
                    {
                        var pointCodeLayer = codeInfo.CodeLayer;

                        if (pointCodeLayer != default)
                        {
                            layerSource = LayerSource.PointCode;
                            return pointCodeLayer;
                        }

                        // The point code info is cleared so a caller never receives code info when
                        // the layer did not come from a code.
                        codeInfo = default;
                    }

                    var featureLayer = feature.Layer;

                    if (featureLayer != default)
                    {
                        layerSource = LayerSource.Feature;
                        return featureLayer;
                    }

                    break;
                // Only the feature's own layer is consulted here. A null own layer falls to the
                // default rather than trying any code.
                case LayerSource.Feature:
                    var layer = feature.Layer;

                    if (layer != default)
                    {
                        layerSource = LayerSource.Feature;
                        codeInfo = default;
                        return layer;
                    }

                    break;
                // The null-conditional operator makes a missing point code info behave like a
                // missing layer. On a miss, the code info is reset to null below.
                case LayerSource.PointCode:
                    codeInfo = codeInfoFactory.GetPointCodeInfo(feature);
                    var pointLayer = codeInfo?.CodeLayer;

                    if (pointLayer != default)
                    {
                        layerSource = LayerSource.PointCode;
                        return pointLayer;
                    }

                    break;
                // FirstCode and GroupCode both read the same GetCodeInfo result; they differ only
                // in which layer property they read.
                case LayerSource.FirstCode:
                    codeInfo = codeInfoFactory.GetCodeInfo(feature);
                    var firstCodeLayer = codeInfo?.CodeLayer;

                    if (firstCodeLayer != default)
                    {
                        layerSource = LayerSource.FirstCode;
                        return firstCodeLayer;
                    }

                    break;
                case LayerSource.GroupCode:
                    codeInfo = codeInfoFactory.GetCodeInfo(feature);
                    var groupCodeLayer = codeInfo?.CodeGroupLayer;

                    if (groupCodeLayer != default)
                    {
                        layerSource = LayerSource.GroupCode;
                        return groupCodeLayer;
                    }

                    break;
            }

            // Both out values are set here for every break path, so a miss always reports Fallback
            // with no code info.
            layerSource = LayerSource.Fallback;
            codeInfo = default;
            return GetDefaultLayer(feature);
        }

        /// <summary>Gets correct layer of feature</summary>
        /// <param name="feature">Feature you want to get the layer for</param>
        /// <param name="queryLayerSource">From where to get the layer</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        /// <param name="codeInfo">The code info of the feature</param>
        public ILayer GetLayer(IFeature feature, LayerSource queryLayerSource, CodeInfo codeInfo, out LayerSource layerSource)
        {
            if (feature == default)
                throw new ArgumentNullException(nameof(feature));

            // codeKind is null when either the supplied codeInfo or its Code is null, and then
            // every code branch below is skipped. When it has a value, codeInfo is known to be
            // non-null, so the dereferences below can run.
            var codeKind = codeInfo?.Code?.CodeKind;

            switch (queryLayerSource)
            {
                // Same priority as the overload that looks codes up itself, but the code kind
                // decides which layers count. CodeLayer counts as FirstCode only for line and area
                // codes, and as PointCode only for point codes.
                case LayerSource.Fallback:
                    // Use the line or area code of the feature assigned
                    if (codeKind.HasValue && IsLineOrAreaCode(codeKind.Value))
                    {
                        var codeLineLayer = codeInfo.CodeLayer;

                        if (codeLineLayer != default)
                        {
                            layerSource = LayerSource.FirstCode;
                            return codeLineLayer;
                        }

                        var codeLineGroupLayer = codeInfo.CodeGroupLayer;

                        if (codeLineGroupLayer != default)
                        {
                            layerSource = LayerSource.GroupCode;
                            return codeLineGroupLayer;
                        }
                    }

                    // Use the point code of the feature assigned
                    if (codeKind == CodeKind.Point)
                    {
                        var codePointLayer = codeInfo.CodeLayer;

                        if (codePointLayer != default)
                        {
                            layerSource = LayerSource.PointCode;
                            return codePointLayer;
                        }
                    }

                    var featureLayer = feature.Layer;

                    if (featureLayer != default)
                    {
                        layerSource = LayerSource.Feature;
                        return featureLayer;
                    }

                    break;
                // Unlike the other overload, this path never writes codeInfo, because the caller
                // supplies it.
                case LayerSource.Feature:
                    var layer = feature.Layer;

                    if (layer != default)
                    {
                        layerSource = LayerSource.Feature;
                        return layer;
                    }

                    break;
                // A point code's CodeLayer is used only for PointCode. For example, a point-kind
                // code queried with FirstCode falls through to the default.
                case LayerSource.PointCode:
                    if (codeKind == CodeKind.Point)
                    {
                        var pointCodeLayer = codeInfo.CodeLayer;

                        if (pointCodeLayer != default)
                        {
                            layerSource = LayerSource.PointCode;
                            return pointCodeLayer;
                        }
                    }

                    break;
                // FirstCode and GroupCode both require a line or area code. Point codes never
                // supply a first-code or group layer.
                case LayerSource.FirstCode:
                    if (codeKind.HasValue && IsLineOrAreaCode(codeKind.Value))
                    {
                        var firstCodeLayer = codeInfo.CodeLayer;

                        if (firstCodeLayer != default)
                        {
                            layerSource = LayerSource.FirstCode;
                            return firstCodeLayer;
                        }
                    }

                    break;
                case LayerSource.GroupCode:
                    if (codeKind.HasValue && IsLineOrAreaCode(codeKind.Value))
                    {
                        var groupCodeLayer = codeInfo.CodeGroupLayer;

                        if (groupCodeLayer != default)
                        {
                            layerSource = LayerSource.GroupCode;
                            return groupCodeLayer;
                        }
                    }

                    break;
            }

            // Every miss reports Fallback together with the feature's default layer.
            layerSource = LayerSource.Fallback;
            return GetDefaultLayer(feature);
        }

        /// <summary>Gets correct layer of abstract point</summary>
        /// <param name="abstractPoint">Point you want to get the layer for</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        public ILayer GetLayer(IAbstractPoint abstractPoint, out LayerSource layerSource)
        {
            if (abstractPoint == default)
                throw new ArgumentNullException(nameof(abstractPoint));

            // Abstract points have no point-code step. They resolve codes through their first code
            // instance by its CodeId.
            switch (abstractPoint.LayerSource)
            {
                case LayerSource.Fallback:
                    // A null or empty CodeInstances gives no code info, so the lookup goes
                    // straight to the point's own layer. Only the first instance is ever
                    // considered.
                    var firstCodeInstance = abstractPoint.CodeInstances?.FirstOrDefault();
                    var codeInfo = firstCodeInstance is null ? default : codeInfoFactory.GetCodeInfo(abstractPoint, firstCodeInstance.CodeId);

                    if (codeInfo != default)
                    {
                        var codeLayer = codeInfo.CodeLayer;

                        if (codeLayer != default)
                        {
                            layerSource = LayerSource.FirstCode;
                            return codeLayer;
                        }

                        var codeGroupLayer = codeInfo.CodeGroupLayer;

                        if (codeGroupLayer != default)
                        {
                            layerSource = LayerSource.GroupCode;
                            return codeGroupLayer;
                        }
                    }

                    var pointLayer = abstractPoint.Layer;

                    if (pointLayer != default)
                    {
                        layerSource = LayerSource.Feature;
                        return pointLayer;
                    }

                    break;
                case LayerSource.Feature:
                    var layer = abstractPoint.Layer;
                    // layerSource is set before the null check, but on a miss it is overwritten
                    // with Fallback after the switch.
                    layerSource = LayerSource.Feature;

                    if (layer != default)
                        return layer;

                    break;
                case LayerSource.FirstCode:
                    var codeInstance = abstractPoint.CodeInstances?.FirstOrDefault();
                    var codeInfo1 = codeInstance is null ? default : codeInfoFactory.GetCodeInfo(abstractPoint, codeInstance.CodeId);
                    var derivedLayer1 = codeInfo1?.CodeLayer;
                    layerSource = LayerSource.FirstCode;

                    if (derivedLayer1 != default)
                        return derivedLayer1;

                    break;
                case LayerSource.GroupCode:
                    var codeInstanceGroup = abstractPoint.CodeInstances?.FirstOrDefault();
                    var codeInfo2 = codeInstanceGroup is null ? default : codeInfoFactory.GetCodeInfo(abstractPoint, codeInstanceGroup.CodeId);
                    var derivedLayer2 = codeInfo2?.CodeGroupLayer;
                    layerSource = LayerSource.GroupCode;

                    if (derivedLayer2 != default)
                        return derivedLayer2;

                    break;
                case LayerSource.PointCode:
                    // A point-code source is rejected outright for abstract points, with the
                    // message formatted from the requested source.
                    throw new NotSupportedException(string.Format(Properties.Resources.GeneralWarningLayerSourceNotSupportedForAbstractPoint, abstractPoint.LayerSource));
            }

            layerSource = LayerSource.Fallback;
            return GetDefaultLayer(abstractPoint);
        }

        /// <summary>Gets correct layer of technical point</summary>
        /// <param name="technicalPoint">Point you want to get the layer for</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        public ILayer GetLayer(ITechnicalPoint technicalPoint, out LayerSource layerSource)
        {
            if (technicalPoint == null)
                throw new ArgumentNullException(nameof(technicalPoint));

            // A technical point borrows the layer of its abstract point when it has one.
            var abstractPoint = technicalPoint.AbstractPoint;

            if (abstractPoint != default)
            {
                var layer = GetLayer(abstractPoint, out layerSource);

                // A Fallback result from the abstract point is discarded in favour of the
                // technical point's own default. Both defaults currently resolve to the Point
                // layer.
                if (layerSource != LayerSource.Fallback)
                    return layer;
            }

            layerSource = LayerSource.Fallback;
            return GetDefaultLayer(technicalPoint);
        }

        /// <summary>Gets correct layer of contour</summary>
        /// <param name="contour">Contour you want to get the layer for</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        public ILayer GetLayer(IContour contour, out LayerSource layerSource)
        {
            if (contour == default)
                throw new ArgumentNullException(nameof(contour));

            // Contours only carry their own layer. Fallback and Feature both read contour.Layer
            // and report Feature when it is set.
            switch (contour.LayerSource)
            {
                case LayerSource.Fallback:
                case LayerSource.Feature:
                    layerSource = LayerSource.Feature;
                    var layer = contour.Layer;

                    if (layer != default)
                        return layer;

                    break;
                case LayerSource.FirstCode:
                case LayerSource.GroupCode:
                case LayerSource.PointCode:
                    // Code-based sources throw for contours instead of falling back, formatted
                    // with the contour's requested source.
                    throw new NotSupportedException(string.Format(Properties.Resources.GeneralWarningLayerSourceNotSupportedForAbstractPoint, contour.LayerSource));
            }

            layerSource = LayerSource.Fallback;

            return GetDefaultLayer(contour);
        }

        /// <summary>Gets correct layer of ifc model</summary>
        /// <param name="ifcModel">Ifc model you want to get the layer for</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        public ILayer GetLayer(IIfcModel ifcModel, out LayerSource layerSource)
        {
            // IFC models, IFC objects and road elements have no stored layer choice here. After
            // the null check they always report Fallback with their predefined default.
            switch (ifcModel)
            {
                case null: throw new ArgumentNullException(nameof(ifcModel));
                default:
                    layerSource = LayerSource.Fallback;
                    return GetDefaultLayer(ifcModel);
            }
        }

        /// <summary>Gets correct layer of ifc object</summary>
        /// <param name="ifcObject">Ifc object you want to get the layer for</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        public ILayer GetLayer(IIfcObject ifcObject, out LayerSource layerSource)
        {
            switch (ifcObject)
            {
                case null: throw new ArgumentNullException(nameof(ifcObject));
                default:
                    layerSource = LayerSource.Fallback;
                    return GetDefaultLayer(ifcObject);
            }
        }

        /// <summary>Gets correct layer of road element</summary>
        /// <param name="roadElement">Road element you want to get the layer for</param>
        /// <param name="layerSource">The layer source the layer returned is from</param>
        public ILayer GetLayer(IRoadElement roadElement, out LayerSource layerSource)
        {
            switch (roadElement)
            {
                case null: throw new ArgumentNullException(nameof(roadElement));
                default:
                    layerSource = LayerSource.Fallback;
                    return GetDefaultLayer(roadElement);
            }
        }

        /// <summary>
        /// Line and area codes are the only kinds whose code and group layers count as FirstCode or
        /// GroupCode.
        /// </summary>
        private static bool IsLineOrAreaCode(CodeKind codeKind)
        {
            return codeKind == CodeKind.Line || codeKind == CodeKind.Area;
        }
        #endregion

        #region Felder
        /// <summary>Creates layers with the project's code infos and predefined layers.</summary>
        public LayerFactory(CodeInfoFactory codeInfoFactory, PredefinedLayers predefinedLayers)
        {
            // Both dependencies are stored as given, and the fields are readonly. predefinedLayers
            // backs every default, and codeInfoFactory backs the code lookups that do not receive
            // a code info.
            this.codeInfoFactory = codeInfoFactory;
            this.predefinedLayers = predefinedLayers;
        }

        private readonly CodeInfoFactory codeInfoFactory;
        private readonly PredefinedLayers predefinedLayers;
        #endregion
    }
}
