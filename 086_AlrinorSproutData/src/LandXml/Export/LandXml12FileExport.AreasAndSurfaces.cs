using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;
using Surface = Alrinor.Sprout.Data.LandXml.V12.Surface;
using FeatureSurface = Alrinor.Sprout.Dom.Features.Surface;
using IBoundary = Alrinor.Sprout.Dom.Features.IBoundary;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        #region Features

#if OTHER_DOMAIN_VERSION
        private Feature CreateFeature(ITransformation transformation)
        {
            var dictionary = new Dictionary<string, string>();
            dictionary.TryAdd("identifier", "transformation info");
            dictionary.TryAdd("type", "parameters");

#if OTHER_DOMAIN_VERSION
            if (transformation is ITransformationParam transformationParam)
            {
                // Merged after identifier and type are set, so with TryMerge keeping existing keys
                // those two values stand.
                dictionary.TryMerge(CreateFeatureDictionary(transformationParam));

                if (transformationParam is IOnestep oneStep)
                {
                    // Empty string rather than null keeps the key present in the exported
                    // dictionary even when no name is known.
                    dictionary.TryAdd("originalHorizontalProjection", oneStep.OriginalProjectionName ?? string.Empty);

                    if (oneStep.InputProjection is TwoStepProjection projection)
                    {
                        dictionary.TryAdd("inputHorizontalProjection", projection.FirstProjection.Projection?.Name ?? string.Empty);
                    }
                }
                else if (transformationParam is ITwostep twoStep)
                {
                    dictionary.TryAdd("originalHorizontalProjection", twoStep.FirstProjection.Projection?.Name ?? string.Empty);
                    dictionary.TryAdd("regionBasedTransformation", twoStep.SecondProjection?.Name ?? string.Empty);
                }
            }
            else if (transformation is ITransformationCollection transformationCollection)
            {
                dictionary.TryAdd("trafoCount", transformationCollection.Count.ToString());

                // The position and height parameter features come first, ahead of any projection
                // features added below.
                var features = new List<Feature>
                {
                    CreateFeature(transformationCollection.PositionTransformation, "horizontalTransformationParameter"),
                    CreateFeature(transformationCollection.HeightTransformationParameter, "verticalTransformationParameter")
                };

                // Projections come from horizontal entries only; one-step entries yield a
                // synthetic projection built from their name and WKT, two-step entries yield both
                // of their projections, and any other type yields null, which VerifyNonNull then
                // handles.
                var horizontalProjections = transformationCollection.TransformationList
                    .Where(transformationEl => transformationEl is ITransformation nat && nat.IsHorizontal)
                    .SelectMany(transformationEl => transformationEl switch
                    {
                        IOnestep onestep => (IEnumerable<IProjection>)new IProjection[] { new Projection(){Name = onestep.OriginalProjectionName, Proj4String = onestep.InputProjectionWKT } },
                        ITwostep twostep => new IProjection[] { twostep.FirstProjection.Projection, twostep.SecondProjection },
                        _ => new IProjection[] { null }
                    }).VerifyNonNull();

                foreach (var projection in horizontalProjections)
                {
                    features.Add(CreateFeature(projection));
                }


                // Same expansion as the horizontal pass but for non-horizontal entries, so
                // vertical projection features always follow the horizontal ones in the
                // sub-feature list.
                var verticalProjections = transformationCollection.TransformationList
                    .Where(t => t is ITransformation nat && !nat.IsHorizontal)
                    .SelectMany(t => t switch
                    {
                        IOnestep onestep => (IEnumerable<IProjection>)new IProjection[] { new Projection() { Name = onestep.OriginalProjectionName, Proj4String = onestep.InputProjectionWKT } },
                        ITwostep twostep => new IProjection[] { twostep.FirstProjection.Projection, twostep.SecondProjection },
                        _ => new IProjection[] { null }
                    }).VerifyNonNull();

                foreach (var projection in verticalProjections)
                {
                    features.Add(CreateFeature(projection));
                }

                // A transformation collection returns a grouping feature holding the sub-features,
                // and the dictionary built above (including trafoCount) is not part of the result.
                var item = new Feature
                {
                    featType = "TransformationParameters"
                };
                item.SetSubFeatures(features);

                return item;
            }
#endif

            // The "parameter" argument is the fallback when no identifier is set; since
            // "identifier" is added first, a null result needs a merged dictionary that cleared or
            // blanked it.
#if OTHER_DOMAIN_VERSION
            return string.IsNullOrEmpty(dictionary.GetValue("identifier", "parameter"))
                ? null
                : dictionary.ToFeature("infoType");
#endif
        }
#endif

        private Feature CreateFeature(ITransformationParam transformationParam, string featureCode)
        {
            return CreateFeatureDictionary(transformationParam).ToFeature(featureCode);
        }

        #endregion Features

        protected Dictionary<string, Surface> ProcessedSurfaces => dbk;

        protected static string GetCurveIndex(string featureId, ref int index)
        {
            // Pre-increment means the first generated id ends in "_1", e.g. featureId "L7" with
            // index 0 gives "L7_1" and leaves index at 1.
            return featureId + "_" + (++index);
        }

        protected virtual Parcel CreateArea(IFeature feature)
        {
            var parcel = new Parcel
            {
                name = feature.FeatureId
            };

#if OTHER_DOMAIN_VERSION
            parcel.Items = CreateCoordGeom(string.Empty, feature.Shape).MakeArray();
#endif

#if OTHER_DOMAIN_VERSION
            parcel.SetFeatureArray(new List<Feature> { CreateFeature(feature, string.Empty) });
#endif
            return parcel;
        }

        protected CoordGeom CreateCoordGeom(string featureId, IShape shape)
        {
            // Meshes are not written as coordinate geometry; callers receive null and must
            // tolerate it.
            if (shape is IMesh)
            {
                return null;
            }

            if (shape is IContainsTriangles containsTriangles)
            {
                // A polygon with no outer boundaries falls through to the later checks and can end
                // up returning null.
                if (containsTriangles is Polygon polygon && polygon.OuterBoundaries.Count() > 0)
                {
                    var itemList = new List<object>();
                    // The id counter and curvature accumulator are shared across all outer
                    // boundaries, so generated curve ids stay unique within one polygon.
                    var boundaryId = 0;
                    var boundaryCurvature = 0.0;

                    foreach (var polyline in polygon.OuterBoundaries)
                    {
                        itemList.AddRange(CreateCoordGeom(featureId, polyline, ref boundaryId, ref boundaryCurvature, DimensionKind.Two, false));
                    }

                    return new CoordGeom { Items = itemList.ToArray() };
                }

                if (containsTriangles is PlaneFace planeFace)
                {
                    var coordGeom = new CoordGeom();
                    coordGeom.Items = CreateCoordGeom(planeFace).ToArray();
                    return coordGeom;
                }
            }

            // Only shapes that are both line-segment containers and curves are exported here;
            // anything else returns null.
            if (shape is IContainsLineSegments containsLineSegments && containsLineSegments is ICurve curve)
            {
                var curveIndex = 0;
                var totalCurvature = 0.0;
                return new CoordGeom
                {
                    Items = CreateCoordGeom(featureId, curve, ref curveIndex, ref totalCurvature, DimensionKind.Two, false).ToArray()
                };
            }

            return null;
        }

        protected virtual PlanFeature CreateLine(IFeature feature)
        {
            var planFeature = new PlanFeature
            {
                name = feature.ToName()
            };

            planFeature.Items = new object[]
            {
                CreateCoordGeom(string.Empty, feature.Shape),
                CreateFeature(feature, string.Empty)
            };
            return planFeature;
        }

        protected Parcel CreateParcel(IFeature feature, IShape shape, bool addFeatureCode, string featureCode)
        {
            var parcel = new Parcel
            {
                name = feature.ToName()
            };

            // Unlike CreateArea, the coordinate geometry here is keyed by the feature name, so
            // generated curve ids carry that name as prefix.
#if OTHER_DOMAIN_VERSION
            parcel.Items = CreateCoordGeom(feature.ToName(), shape).MakeArray();
#endif

            if (addFeatureCode)
            {
#if OTHER_DOMAIN_VERSION
                parcel.SetFeatureArray(new List<Feature> { CreateFeature(feature, featureCode) });
#endif
            }

            return parcel;
        }

        protected PlanFeature CreatePlanFeature(IFeature feature, IShape shape, bool addFeatureCode, string featureCode)
        {
            var list = new List<object>
            {
                CreateCoordGeom(feature.FeatureId, shape)
            };

            // Without a feature code the plan feature holds only its coordinate geometry.
            if (!addFeatureCode)
            {
                return new PlanFeature { name = feature.ToName(), Items = list.ToArray() };
            }

            list.Add(CreateFeature(feature, featureCode));
            return new PlanFeature { name = feature.ToName(), Items = list.ToArray() };
        }

        protected virtual void CreateSurfaces(ICatalogOperationUnit workUnit)
        {
            // Surfaces without a feature id are skipped before filtering, since the id is used to
            // name exported elements.
            foreach (var surface in DataContext.GetFiltered(workUnit.Get<FeatureSurface>().Where(sf=>!sf.FeatureId.IsNullOrEmpty())))
            {
#if OTHER_DOMAIN_VERSION
                CreateSurface(surface,
                    DataContext.IsIncluded(surface)
                    || DataContext.Null(ObjectReference.Create<FeatureSurface, IUnconstrainedMesh>(surface, se => se.UnconstrainedMesh)));
#endif
            }
        }

#if OTHER_DOMAIN_VERSION
        protected FeatureStyle GetFeatureStyle(IFeature feature)
        {
            // Style resolution order: the feature's own style, then the feature map by code, then
            // by entity type, and finally the default style when no map exists or neither lookup
            // matches.
#if OTHER_DOMAIN_VERSION
            return feature.Style.Value ?? (DataContext.Get<FeatureMap>().TryFirst(out var featureMap)
                    ? (featureMap.EntryMap.TryGetValue(feature.Code.Value, out var style)
                        ? style
                        : (featureMap.EntityTypeMap.TryGetValue(feature.Entity.Value, out var style2) ? style2 : FeatureStyles.Default))
                    : FeatureStyles.Default);
#endif
        }
#endif

        #region static methods

        private static F CreateFace(object quad)
        {
            return quad == null ? null : new F { Text = quad.ToString() };
        }

        private static F CreateTriangleFace(object triangle)
        {
            return triangle == null ? null : new F { Text = triangle.ToString() };
        }

        private static surfBndType ToBoundaryType(BoundaryKind boundaryKind)
        {
            // Unrecognised boundary kinds are written as outer boundaries.
            return boundaryKind switch
            {
                BoundaryKind.Outer => surfBndType.outer,
                BoundaryKind.Inner => surfBndType.island,
                BoundaryKind.Void => surfBndType.@void,
                _ => surfBndType.outer
            };
        }

        #endregion

        #region Areas/Boundaries

        private IEnumerable<Parcel> CreateAreas()
        {
            var list = new List<Parcel>();
            // Areas and closed lines are exported as parcels only when closed geometry is exported
            // as closed curves; otherwise an empty list is returned.
            if (Options.ClosedGeometryExportKind != ShapeKind.ClosedCurve)
            {
                return list;
            }
            foreach (var area in DataContext.GetFiltered(QueryCache.LibraryAreas))
            {
                var extendedArea = new ExtendedArea(area, DataContext.TransformationSetProvider);
                list.Add(CreateParcel(area, extendedArea.LocalGridShape.Value, true, string.Empty));
            }
            foreach (var line in DataContext.GetFiltered(QueryCache.LibraryLines))
            {
                var extendedLine = new ExtendedLine(line, DataContext.TransformationSetProvider);
                // Open lines are not parcels and are left out of this list.
                if (extendedLine.IsClosed)
                {
                    // Closed lines carry the "ClosedFinish" feature code so they can be told apart
                    // from library areas, which use an empty code.
                    list.Add(CreateParcel(line, extendedLine.LocalGridShape.Value, true, "ClosedFinish"));
                }
            }
            return list;
        }

        private Boundaries CreateBoundaries(List<IBoundary> boundaries)
        {
            // Returns null for an empty list so no empty Boundaries element is written.
            return boundaries.Any()
                ? new Boundaries { Boundary = boundaries.Select(CreateBoundary).ToArray() }
                : null;
        }

        #endregion
    }
}
