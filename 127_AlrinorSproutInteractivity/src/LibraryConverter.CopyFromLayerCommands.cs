namespace Alrinor.Sprout.Interactivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Caliburn.Micro;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Bim;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;


    /// <summary>
    /// Class LibraryConverter.
    /// </summary>
    public abstract partial class LibraryConverter
    {
        /// <summary>
        /// Command predicate for copying a whole layer; true for an explicit library layer, any
        /// selected building model, or a selected feature that passes IsReferenceFeature. A null or
        /// wrongly typed argument gives false.
        /// </summary>
        private static bool CanCopyAllFromLayerToLibrary(object arg)
        {
            var parameters = arg as CopyAllFromLayerToLibraryParameters;

            if (parameters?.DocumentContext == null)
            {
                return false;
            }

            var layer = parameters.Layer;
            if (layer != null && layer.LayerKind == LayerKind.LibraryLayer)
            {
                return true;
            }

            if (parameters.IfcObjects.Any())
            {
                return true;
            }

            // Unresolvable feature providers yield null here, so IsReferenceFeature decides what a
            // null counts as.
            return parameters.Features.Select(f => f.GetObject(parameters.DocumentContext.Resolver)).Any(IsReferenceFeature);
        }

        /// <summary>
        /// Same checks as CanCopyAllFromLayerToLibrary, plus it also enables when any selected
        /// technical point resolves.
        /// </summary>
        private static bool CanCopyAllPointsFromLayerToLibrary(object arg)
        {
            var parameters = arg as CopyAllPointsFromLayerToLibraryParameters;

            if (parameters?.DocumentContext == null)
            {
                return false;
            }

            var layer = parameters.Layer;
            if (layer != null && layer.LayerKind == LayerKind.LibraryLayer)
            {
                return true;
            }

            if (parameters.IfcObjects.Any())
            {
                return true;
            }

            if (parameters.Features.Select(f => f.GetObject(parameters.DocumentContext.Resolver)).Any(IsReferenceFeature))
            {
                return true;
            }

            return parameters.TechnicalPoints.Select(t => t.GetObject(parameters.DocumentContext.Resolver)).Any(p => p != null);
        }

        /// <summary>
        /// Ignores the layer and reference rules: any resolvable feature, technical point or
        /// building model selection enables the command.
        /// </summary>
        private static bool CanCopyFeaturePointsToLibrary(object arg)
        {
            var parameters = arg as CopyFeaturePointsToLibraryParameters;

            if (parameters?.DocumentContext == null)
            {
                return false;
            }

            if (parameters.IfcObjects.Any())
            {
                return true;
            }

            if (parameters.Features.Select(f => f.GetObject(parameters.DocumentContext.Resolver)).Any(f => f != null))
            {
                return true;
            }

            return parameters.TechnicalPoints.Select(t => t.GetObject(parameters.DocumentContext.Resolver)).Any(p => p != null);
        }

        private static Alrinor.Sprout.Dom.Features.IFeature CreateFeature(object documentContext, ObjectProvider<Alrinor.Sprout.Dom.Features.IFeature> featureProvider)
        {
            // The context is cast without a check, so a non-IDocumentContext argument throws
            // InvalidCastException; a null provider returns null.
            return featureProvider?.GetObject(((IDocumentContext)documentContext).Resolver);
        }

        private static ITechnicalPoint CreateTechnicalPoint(
            object documentContext,
            ObjectProvider<ITechnicalPoint> technicalPointProvider)
        {
            return technicalPointProvider?.GetObject(((IDocumentContext)documentContext).Resolver);
        }

        /// <summary>
        /// Copies every feature, building model and technical point whose Filters share a name with
        /// the target layer set into the library.
        /// </summary>
        private static void CopyAllFromLayerToLibrary(object arg)
        {
            var parameters = arg as CopyAllFromLayerToLibraryParameters;

            var documentContext = parameters?.DocumentContext;
            if (documentContext == null)
            {
                return;
            }

            var layerNames = new HashSet<string>();

            // An explicit layer takes precedence; the selection is consulted only when no layer is
            // given.
            var layer = parameters.Layer;
            if (layer != null)
            {
                layerNames.Add(layer.Name);
            }
            else
            {
                var featureProviders = parameters.Features;
                if (featureProviders != null)
                {
                    featureProviders.Select(f => f.GetObject(documentContext.Resolver))
                        .Where(f => f?.Layer != null)
                        .ForEach(f => layerNames.Add(f.Layer.Name));
                }

                var ifcObjectProviders = parameters.IfcObjects;
                if (ifcObjectProviders != null)
                {
                    ifcObjectProviders.Select(i => i.GetObject(documentContext.Resolver))
                        .Where(i => i?.Layer != null)
                        .ForEach(i => layerNames.Add(i.Layer.Name));
                }

                var technicalPointProviders = parameters.TechnicalPoints;
                if (technicalPointProviders != null)
                {
                    technicalPointProviders.Select(t => t.GetObject(documentContext.Resolver))
                        .Where(p => p?.AbstractPoint?.Layer != null)
                        .ForEach(p => layerNames.Add(p.AbstractPoint.Layer.Name));
                }
            }

            // Nothing to match, so no work or empty operation is issued.
            if (layerNames.Count == 0)
            {
                return;
            }

            List<TechnicalPoint> libraryTechnicalPoints;
            var layerCache = new Dictionary<string, Layer>();
            // Only features that implement IContainsShape are carried over; other matches are
            // dropped here.
            var features = documentContext.QueryCache.Features.Where(fe => fe.Layer != null && layerNames.Contains(fe.Layer.Name)).OfType<IContainsShape>()
                .ToList();

            // Each matching building model is added through its own unit of work and executed at
            // once, separately from the composite operation below.
#if OTHER_DOMAIN_VERSION
            documentContext.Catalog.GetCacheToken().IfcModels.Where(model => model != null).ForEach(model =>
            {
                if (model.Filters.Any(filter => layerNames.Contains(filter)))
                {
                    documentContext.Catalog.BuildUnitOfWork()
                        .NewAddOperation(new LibraryDescriptor(model.UUID, model.GetCreationType()))
                        .Execute();
                }
            });
#endif

            // layerCache is shared so library layers are created or looked up once per name during
            // conversion.
            var libraryFeatures = CreateLibraryFeatures(documentContext, features, out libraryTechnicalPoints, layerCache);

            // Only FeatureEntity results become create operations; features and points are
            // executed together as one operation.
            var operation = libraryFeatures.OfType<FeatureEntity>().Select(Operation.Factory.NewCreateOperation)
                .Concat(
                    libraryTechnicalPoints
                        .Select(Operation.Factory.NewCreateOperation));
            var operations = Operation.Factory.NewSingleOrCompositeOperation(operation);

            documentContext.Catalog.History.Do(operations);
        }
    }
}
