namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Resources;
    using System.Windows.Documents;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;

    /// <summary>
    /// Converts CAD features and technical points into Library features an technical points.
    /// </summary>
    public abstract partial class LibraryConverter
    {
        /// <summary>
        /// Copies all points from the current layer to the library.
        /// The copied points are replacing points in the library which have the same point name.
        /// </summary>
        /// <param name="arg">A <see cref="CopyAllPointsFromLayerToLibraryParameters"/> describing the layer to be copied.</param>
        private static void CopyAllPointsFromLayerToLibrary(object arg)
        {
            if (!(arg is CopyAllPointsFromLayerToLibraryParameters parameters) || parameters.DocumentContext == null)
            {
                return;
            }

            var documentContext = parameters.DocumentContext;
            var layerNames = new HashSet<string>();
            // A given layer takes precedence. Otherwise the layers are gathered from every
            // selected feature, IFC object and technical point.
            if (parameters.Layer is ILayer layer)
            {
                layerNames.Add(layer.Name);
            }
            else
            {
                if (parameters.Features != null)
                {
                    parameters.Features.Select(o => o.GetObject(documentContext.Resolver)).Where(x => x.Layer != null).ForEach(x => layerNames.Add(x.Layer.Name));
                }

                if (parameters.IfcObjects != null)
                {
                    parameters.IfcObjects.Select(ifcObj => ifcObj.GetObject(documentContext.Resolver)).Where(obj => obj.Layer != null)
                        .ForEach(obj => layerNames.Add(obj.Layer.Name));
                }

                if (parameters.TechnicalPoints != null)
                {
                    parameters.TechnicalPoints.Select(p => p.GetObject(documentContext.Resolver)).Where(p => p.AbstractPoint?.Layer != null)
                        .ForEach(p => layerNames.Add(p.AbstractPoint.Layer.Name));
                }
            }

            // Nothing is copied when no layer could be determined.
            if (layerNames.Count == 0)
            {
                return;
            }

            // Only the layer name is compared, so every feature on a same-named layer is taken,
            // whichever document or model it came from. A feature whose Layer is null is not
            // skipped here, unlike the parameter scan above.
            var features = documentContext.QueryCache.Features.Where(f => layerNames.Contains(f.Layer.Name))
                .OfType<IContainsShape>().ToList();

            // The IFC objects of every model are searched, and models without object lists are
            // skipped.
            documentContext.QueryCache.IfcModels.Where(x => x.Objects != null)
                .ForEach(i => i.Objects.Where(o => layerNames.Contains(o.Layer.Name)).OfType<IContainsShape>().ForEach(features.Add));

            features.AddRange(documentContext.QueryCache.TechnicalPoints.Where(f => f.AbstractPoint?.Layer != null && layerNames.Contains(f.AbstractPoint.Layer.Name))
                .WhereNotNull());

            // Points that already exist with the same name are replaced by the copied ones.
            CopyFeaturePointsToLibrary(documentContext, features.ToArray(), null);
        }

        private static IList<IFeature> CreateLibraryFeatures(
            object documentContext, IEnumerable<IContainsShape> originalFeatures, out List<TechnicalPoint> technicalPointsToCreate, IDictionary<string, Layer> newLayers)
        {
            var settings = ((ProjectPerspective)((IDocumentContext)documentContext).Perspective).CADConversionSettings.Current;

            // the maximum error is determined by both the display precision and the maximum storage error, of which we take the smaller:
            var maximumError = ComputeMaximumError(((IDocumentContext)documentContext).UnitSettings.Current.DistanceUnitPrecision,
                ((IDocumentContext)documentContext).UnitSettings.Current.DistanceUnit);

            var convertedFeatures = new List<IFeature>();

            // Point names are taken from the points themselves, with their error attachments
            // removed, so that a point carrying attachments does not block or duplicate a plain
            // name.
            var existingPointNames = ((IDocumentContext)documentContext).QueryCache.AbstractPoints.Select(a => a.PointId)
                                                                        .ToHashSet();

            var existingLineNames = ((IDocumentContext)documentContext).QueryCache.LibraryLines.Select(f => f.FeatureId).ToHashSet();
            var existingAreaNames = ((IDocumentContext)documentContext).QueryCache.LibraryAreas.Select(f => f.FeatureId).ToHashSet();
            var existingSurfaceNames = ((IDocumentContext)documentContext).QueryCache.LibrarySurfaces.Select(f => f.FeatureId).ToHashSet();

            var pattern = settings.PointNameTemplate;
            // One name provider serves the whole conversion, so the points created for different
            // features draw from the same running name set.
            var nameProvider = new NameProvider(existingPointNames, pattern, settings.PointNamingScheme);

            technicalPointsToCreate = new List<TechnicalPoint>();

            var linkedFeatures = CreateFeatures(originalFeatures);
            foreach (FeatureEntity entity in linkedFeatures)
            {
                // special handling for reference features
                if (entity is IBlockReference reference)
                {
                    var block = reference.Block;
                    if (block != null)
                    {
                        var transform = reference.BlockTransform;
                        // The block origin is subtracted so the stored point marks where the block
                        // origin lands in the drawing. For example, a translation of (10, 5, 0)
                        // with a block origin of (1, 1, 0) gives the point (9, 4, 0).
                        transform.Translation -= block.Origin;
                        // A block reference is not turned into a library feature. It becomes a
                        // single technical point at its insertion position, and the loop moves on.
                        var strip = new LineSegmentStrip(DimensionKind.XYZ) { new Point3(transform.Translation, DimensionKind.XYZ) };
                        var visitor = new PointConvertingVisitor(nameProvider, settings, true, GetCoordinateReferenceSystem(settings, entity), maximumError);
                        visitor.Visit(strip);
                        SetCodeAndLayer((IDocumentContext)documentContext, visitor.NewTechnicalPoints, entity.Layer, newLayers);
                        technicalPointsToCreate.AddRange(visitor.NewTechnicalPoints);
                    }

                    continue;
                }

                var newFeature =
                    ConvertFeature(settings, nameProvider, entity, entity, maximumError, out var newPoints);
                // The name sets are shared across the whole loop and grow with each generated id,
                // so features converted in the same run never receive the same name.
                newFeature.FeatureId =
                    GenerateConvertedFeatureId(newFeature.GetType(), documentContext, existingLineNames, existingAreaNames, existingSurfaceNames);
                // Entities from these data formats keep the layer and code they came with. All
                // other entities go through the normal code and layer mapping.
                if (!string.IsNullOrEmpty(entity.DataSource?.DataFormat) &&
                    ImmutableCodeAndLayerDataSources.Contains(entity.DataSource.DataFormat))
                {
                    SetLayerFromSource((IDocumentContext)documentContext, entity, newFeature, newLayers);
                    SetLayerFromSource((IDocumentContext)documentContext, newPoints, entity.Layer, newLayers);
                }
                else
                {
                    SetCodeAndLayer((IDocumentContext)documentContext, entity, newFeature, newLayers);
                    SetCodeAndLayer((IDocumentContext)documentContext, newPoints, entity.Layer, newLayers);
                }

                convertedFeatures.Add(newFeature);
            }

            return convertedFeatures;
        }

        private static ICoordinateReferenceSystem GetCoordinateReferenceSystem(object settings, object containsShape)
        {
            ICoordinateReferenceSystem coordReferenceSystem = CoordinateReferenceSystem.LocalGrid;

            if (containsShape is ITechnicalPoint tpCoordSys)
            {
                var tpSys = (ICoordinateReferenceSystem)tpCoordSys.Position?.CRS;
                if (tpSys != null)
                {
                    coordReferenceSystem = tpSys;
                }
            }

            // A feature's system overrides the projection taken from a technical point. When
            // neither is set, the local grid is used.
            if (containsShape is IFeature featureCoordSys)
            {
                var fSys = (ICoordinateReferenceSystem)featureCoordSys.CRS;
                if (fSys != null)
                {
                    coordReferenceSystem = fSys;
                }
            }

            // A height kind is only inferred when automatic detection is on and the system has
            // none. A geoid model takes precedence and gives orthometric heights. An ellipsoid
            // alone gives ellipsoidal heights. Otherwise the system is returned unchanged.
            if (((CADConversionSettings)settings).AutomaticCoordRefSysDetection && coordReferenceSystem.HeightKind == HeightKind.Undefined)
            {
#if OTHER_DOMAIN_VERSION
                if (coordReferenceSystem.HasGeoidModel)
                {
                    // A copy is modified rather than the source system, so the feature's or
                    // point's own system keeps its height kind.
                    coordReferenceSystem = new CoordinateReferenceSystem(coordReferenceSystem) { HeightKind = HeightKind.Orthometric };
                }
                else if (coordReferenceSystem.HasEllipsoid)
                {
                    var coordReferenceSystem2 = new CoordinateReferenceSystem(coordReferenceSystem);
                    coordReferenceSystem2.HeightKind = HeightKind.Ellipsoidal;
                    coordReferenceSystem = coordReferenceSystem2;
                }
#endif
            }

            return coordReferenceSystem;
        }

        /// <summary>
        /// Generates a new and unique feature id for the converted CAD features based on the settings and on the already
        /// existing elements.
        /// </summary>
        /// <param name="entityType">The type of the CAD entity (only used to check whether it is a line, area or surface).</param>
        /// <param name="documentContext">The current <see cref="IDocumentContext"/>.</param>
        /// <param name="lineNames">All existing line names.</param>
        /// <param name="areaNames">All existing area names.</param>
        /// <param name="surfaceNames">All existing surface names.</param>
        /// <returns>A valid <see cref="Feature.FeatureId"/>.</returns>
        private static string GenerateConvertedFeatureId(Type entityType, object documentContext, ISet<string> lineNames, ISet<string> areaNames, ISet<string> surfaceNames)
        {
            var projectPerspective = (ProjectPerspective)((IDocumentContext)documentContext).Perspective;

            if (typeof(ISurface).IsAssignableFrom(entityType))
            {
                var settings = projectPerspective.CADConversionSettings.Current;
                var pattern = settings.SurfaceNameTemplate;
                // The sequential scheme adds the number in front of the template, and any other
                // scheme adds it after the template. Surfaces are tested first, so a type that is
                // both a surface and a line is named as a surface.
                var generatedName = settings.SurfaceNamingScheme == CADConversionSettings.ConversionNamingScheme.Sequential
                    ? NumberedNameBuilder.GetSequentialNameWithPrefix(pattern, surfaceNames)
                    : NumberedNameBuilder.GetSequentialNameWithSuffix(pattern, surfaceNames);

                // The new name is added to the set, so the next call with the same set cannot
                // return it again.
                surfaceNames.Add(generatedName);

                return generatedName;
            }

            if (typeof(ILine).IsAssignableFrom(entityType))
            {
                var settings = projectPerspective.CADConversionSettings.Current;
                var pattern = settings.LineNameTemplate;
                var generatedName = settings.LineNamingScheme == CADConversionSettings.ConversionNamingScheme.Sequential
                    ? NumberedNameBuilder.GetSequentialNameWithPrefix(pattern, lineNames)
                    : NumberedNameBuilder.GetSequentialNameWithSuffix(pattern, lineNames);

                lineNames.Add(generatedName);

                return generatedName;
            }

            if (typeof(IArea).IsAssignableFrom(entityType))
            {
                var settings = projectPerspective.CADConversionSettings.Current;
                var pattern = settings.AreaNameTemplate;
                var generatedName = settings.AreaNamingScheme == CADConversionSettings.ConversionNamingScheme.Sequential
                    ? NumberedNameBuilder.GetSequentialNameWithPrefix(pattern, areaNames)
                    : NumberedNameBuilder.GetSequentialNameWithSuffix(pattern, areaNames);

                areaNames.Add(generatedName);

                return generatedName;
            }

            // Only surface, line and area types can receive a generated id. Any other type raises
            // an exception.
            throw new ArgumentException(string.Format(StringLibraryInteractivity.ArgumentException_LineNames, entityType));
        }

        /// <summary>
        /// The name sets are rebuilt from the query cache on every call, so ids given out earlier
        /// in the same run only count once they are in the cache.
        /// </summary>
        private static string GenerateConvertedFeatureId(object documentContext, Type entityType)
        {
            var layerNames = ((IDocumentContext)documentContext).QueryCache.LibraryLines.Select(f => f.FeatureId).ToHashSet();
            var areaNames = ((IDocumentContext)documentContext).QueryCache.LibraryAreas.Select(f => f.FeatureId).ToHashSet();
            var surfaceNames = ((IDocumentContext)documentContext).QueryCache.LibrarySurfaces.Select(f => f.FeatureId).ToHashSet();

            return GenerateConvertedFeatureId(entityType, documentContext, layerNames, areaNames, surfaceNames);
        }

        private static bool IsReferenceFeature(object feature)
        {
            // This casts to FeatureEntity without checking the type, so any non-null argument that
            // is not a FeatureEntity raises an exception.
            return feature != null && !((FeatureEntity)feature).IsLibraryObject();
        }

        private static void RegisterCommands()
        {
            // Each command registered here has a matching unregister call in UnregisterCommands,
            // keyed by the same resource string.
            ProjectCommandEnforcer.CreateAndRegister(StringLibraryInteractivity.SelectCommands_CopyLink, CopyFeaturePointsToLibrary, CanCopyFeaturePointsToLibrary);
            ProjectCommandEnforcer.CreateAndRegister(StringLibraryInteractivity.SelectCommands_CopyAll, CopyAllFromLayerToLibrary, CanCopyAllFromLayerToLibrary);
            ProjectCommandEnforcer.CreateAndRegister(StringLibraryInteractivity.SelectCommands_CopyAllPoints, CopyAllPointsFromLayerToLibrary, CanCopyAllPointsFromLayerToLibrary);
        }

        private static void UnregisterCommands()
        {
            CommandProvider.Instance.UnregisterCommand(StringLibraryInteractivity.SelectCommands_CopyLink);
            CommandProvider.Instance.UnregisterCommand(StringLibraryInteractivity.SelectCommands_CopyAll);
            CommandProvider.Instance.UnregisterCommand(StringLibraryInteractivity.SelectCommands_CopyAllPoints);
        }
    }
}
