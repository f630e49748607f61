namespace Alrinor.Sprout.Windows.Components.Meshing
{
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Extended;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations;
    using Alrinor.Sprout.Operations.Contracts;
    using Alrinor.Sprout.Operations.Pcl;
    using Alrinor.Sprout.Persistence.Contracts;
    using Alrinor.Sprout.Pcl;
    using Alrinor.Sprout.Pcl.Contracts;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Controls.Telerik;
    using Alrinor.Sprout.Workspace;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Telerik.Windows.Controls;

    internal sealed partial class Surfaces
    {
        private static IList<ISurfaceReference> EstablishSurfaceContributorsToAdd(object context, out RegionFilter pointCloudFilter)
        {
            pointCloudFilter = new RegionFilter();
            // Only the first selected frustum is used; with none selected the filter has no
            // frustum and the kind resolves to Include.
            var selectedFrustum = (SelectedFrustum)((IDocumentContext)context).SelectionManager.SelectedItems.FirstOrDefault(z => z.Value is SelectedFrustum)?.Value;
            pointCloudFilter.Frustum = selectedFrustum?.Frustum;
            // An inverted selection turns the region into an exclusion, so points outside the
            // frustum are added instead of those inside.
            pointCloudFilter.FrustumFilterKind = (selectedFrustum?.InvertedSelection ?? false) ? RegionFilterKind.Outside : RegionFilterKind.Inside;

            // With a frustum selected, every scan in the query cache is taken and the frustum does
            // the narrowing; without one, only the selected scans, including those reached through
            // a selected scan group, are used.
            IList<Scan> scans = pointCloudFilter.Frustum != null
                ? ((IDocumentContext)context).QueryCache.Scans.ToList()
                : DocumentContextSelectionExtensions.GetSelectedWithScanFromScanGroup<Scan>((IDocumentContext)context);

            // Scans already bound to a surface are skipped unless that surface is a custom model
            // or embedded one, and scans whose GenReal is false are never contributors.
            List<ISurfaceReference> surfacesToCreate = scans
#if OTHER_DOMAIN_VERSION
                .Where(scan => scan.GenReal)
                .Where(scan => scan.SurfaceReference == null || SurfaceReferenceExtensions.IsCustomModelOrEmbedded(scan.SurfaceReference))
#endif
                .Select(scan => scan.BuildSurfaceReference())
                .Concat(
                    GetSelectedTechnicalPoints(context)
                        .Select(tp => tp.BuildSurfaceReference()))
                .Cast<ISurfaceReference>()
                .ToList();

            // Clip planes are read from the current project document; if there is no document or
            // no clip plane manager, the list is left null.
            pointCloudFilter.ClipPlanes = ServiceProvider.Current.GetExport<IProjectDocumentProvider>().Value?.ClipPlaneManager?.GetActivePlanes()?.ToList();

            return surfacesToCreate;
        }

        private static IList<ISurfaceReference> EstablishSurfaceContributorsToRemove(object context, out RegionFilter pointCloudFilter)
        {
            pointCloudFilter = new RegionFilter();
            var selectedFrustum = (SelectedFrustum)((IDocumentContext)context).SelectionManager.SelectedItems.FirstOrDefault(z => z.Value is SelectedFrustum)?.Value;
            pointCloudFilter.Frustum = selectedFrustum?.Frustum;
            // The kinds are the reverse of the add path: a normal selection excludes the frustum
            // region, and an inverted one includes it.
            pointCloudFilter.FrustumFilterKind = (selectedFrustum?.InvertedSelection ?? false) ? RegionFilterKind.Inside : RegionFilterKind.Outside;

            var features = new EntitySet<FeatureEntity>();
            // The scans go into an EntitySet before references are built, unlike the add path,
            // which builds them straight from the scan list.
#if OTHER_DOMAIN_VERSION
            features.AddRange(DocumentContextSelectionExtensions.GetSelectedWithScanFromScanGroup<Scan>((IDocumentContext)context).Where(scan => scan.GenReal));
#else
            features.AddRange(DocumentContextSelectionExtensions.GetSelectedWithScanFromScanGroup<Scan>((IDocumentContext)context));
#endif

            List<ISurfaceReference> surfacesToCreate = features
                .Select(feature => feature.BuildSurfaceReference())
                .Concat(
                    DocumentContextSelectionExtensions.GetSelectedWithScanFromScanGroup<TechnicalPoint>((IDocumentContext)context)
                        .Select(tp => tp.BuildSurfaceReference()))
                .Cast<ISurfaceReference>()
                .ToList();

            pointCloudFilter.ClipPlanes = ServiceProvider.Current.GetExport<IProjectDocumentProvider>().Value?.ClipPlaneManager?.GetActivePlanes()?.ToList();

            return surfacesToCreate;
        }

        private static IEnumerable<ITechnicalPoint> GetSelectedTechnicalPoints(object context)
        {
            // Among points with a custom-model or embedded surface reference, the comparer keeps
            // the highest point roles while preserving setup sources.
            return TechnicalPointByRoleComparer.Instance.GetHighestPointRolesPreservingSetupSources(
                DocumentContextSelectionExtensions.GetSelectedWithScanFromScanGroup<TechnicalPoint>((IDocumentContext)context)
#if OTHER_DOMAIN_VERSION
                    .Where(tp => tp.HasSurfaceReference)
                    .Where(tp => tp.SurfaceReference.IsCustomModelOrEmbedded())
#endif
                    ,
                ((IDocumentContext)context).QueryCache);
        }

        private static void RemoveBoundaryFromSurface(object obj)
        {
            // A parameter of the wrong type throws; a missing licence or surface reference returns
            // without doing anything.
            if (!(obj is ModifySurfaceBoundariesParameters parameters))
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(parameters), typeof(ModifySurfaceBoundariesParameters));
            }

            if (LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes) && parameters.SurfaceReference != null)
            {
                // The selected features go in as the last argument, with empty line and area
                // lists, and only when at least one of them is a CustomModel.
#if OTHER_DOMAIN_VERSION
                if (parameters.Features.Any(r => r is CustomModel))
#else
                if (parameters.Features.Any(r => r is IArea))
#endif
                {
                    parameters.DocumentContext.Catalog.History.Do(new RemoveSurfaceConstraintOperation((IObjectReference)parameters.SurfaceReference, Enumerable.Empty<ILine>(), Enumerable.Empty<IArea>(), parameters.Features));
                }
            }
        }

        private static void RemoveBreakLineFromSurface(object obj)
        {
            if (!(obj is RemoveBreaklineToSurfaceParameters parameters))
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(parameters), typeof(RemoveBreaklineToSurfaceParameters));
            }

            if (LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes) == false)
            {
                return;
            }

            var surfaceReference = (IObjectReference)parameters.SurfaceReference;

            if (surfaceReference == null)
            {
                return;
            }

            var lineToRemove = (ILine)parameters.Line;

            if (lineToRemove == null)
            {
                return;
            }

            // Breaklines are removed only when the surface reference points to a custom model leaf
            // type.
#if OTHER_DOMAIN_VERSION
            if (typeof(ICustomModel).IsAssignableFrom(surfaceReference.LeafType) == false)
#else
            if (typeof(ISurface).IsAssignableFrom(surfaceReference.LeafType) == false)
#endif
            {
                return;
            }

            // The removal runs through the catalog history, so it can be undone.
            parameters.DocumentContext.Catalog.History.Do(new RemoveSurfaceConstraintOperation(surfaceReference, new List<ILine> { lineToRemove }));
        }

        private static void RemoveExclusionAreaFromSurface(object obj)
        {
            if (!(obj is ModifySurfaceBoundariesParameters parameters))
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(parameters), typeof(ModifySurfaceBoundariesParameters));
            }

            if (LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes) == false)
            {
                return;
            }

            if (parameters.SurfaceReference == null)
            {
                return;
            }

            // Here the features take the third argument and the last one is an empty area list,
            // the reverse of RemoveBoundaryFromSurface; nothing runs unless at least one feature
            // is an IArea.
            if (parameters.Features.Any(r => r is IArea))
            {
                parameters.DocumentContext.Catalog.History.Do(new RemoveSurfaceConstraintOperation((IObjectReference)parameters.SurfaceReference, Enumerable.Empty<ILine>(), parameters.Features, Enumerable.Empty<IArea>()));
            }
        }
    }
}
