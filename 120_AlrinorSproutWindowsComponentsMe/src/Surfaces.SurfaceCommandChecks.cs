using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Meshing
{
    internal sealed partial class Surfaces
    {
        /// <summary>
        /// Checks whether adding or removing the selected features on this surface can proceed. The
        /// kinds are tried in order: technical points, lines, then areas. When one kind enables
        /// nothing, the next kind is tried. The result is false only when no kind enables the
        /// operation.
        /// </summary>
        bool CanSurfaceCommands(IDocumentContext context, IObjectReference surfaceReference, SurfaceOperationType operationType)
        {
            if (context is null)
            {
                return false;
            }

            if (!context.QueryCache.Surfaces.Any())
            {
                return false;
            }

            if (context.SelectionManager.IsEmpty)
            {
                return false;
            }

            var surface = surfaceReference?.TryGetObject<Surface>(context.Resolver);
            if (surface is null)
            {
                return false;
            }

            if (!surface.IsRemeshable())
            {
                return false;
            }

            // Selecting a scan, scan group or frustum makes both Add and Remove available without
            // looking at any selected features.
            if (context.IsTypeSelected<ScanGroup>() || context.IsTypeSelected<Scan>() || context.IsTypeSelected<SelectedFrustum>())
            {
                return true;
            }

            // Selected references are filtered by entity type and looked up by their id string.
            // The hash set drops duplicate ids.
            var breaklines = context.QueryCache.Lines.FindMany(context.SelectionManager.SelectedObjectReferences.Where(r => typeof(Line).IsAssignableFrom(r.RootType)).Select(r => r.RootId).ToHashSet());
            var areas = context.QueryCache.Areas.FindMany(context.SelectionManager.SelectedObjectReferences.Where(r => typeof(Area).IsAssignableFrom(r.RootType)).Select(r => r.RootId).ToHashSet());
            // The entity-aware comparer collapses duplicate selections of the same point.
            var technicalPoints = GetSelectedTechnicalPoints(context).ToHashSet(EntityAwareEqualityComparer<ITechnicalPoint>.Instance);

            if (!breaklines.Any() && !areas.Any() && !technicalPoints.Any())
            {
                return false;
            }

            if (technicalPoints.Any())
            {
                // Technical points decide only as a group: Remove is offered when any selected
                // point connects to this surface, and Add when none of them does.
                if (Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(technicalPoints.SelectMany(point => context.QueryCache.TechnicalPointToFeature[point].OfType<Surface>())).Contains(surface))
                {
                    if (operationType == SurfaceOperationType.Remove)
                    {
                        return true;
                    }
                }
                else if (operationType == SurfaceOperationType.Add)
                {
                    return true;
                }
            }

            if (breaklines.Any())
            {
                // Features whose source is Reference are left out, so a selected reference line
                // never counts as already on the surface and only Add can come from it.
#if OTHER_DOMAIN_VERSION
                var lines = surface.Breaklines.Where(b => b.SourceType != FeatureSourceType.Reference).Select(b => (IFeature)b).ToEntitySet();
                var areaBoundaries = surface.Boundaries.Where(b => b.SourceType != FeatureSourceType.Reference).Select(b => (IFeature)b).ToEntitySet();
#else
                var lines = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(surface.Breaklines.Select(b => b.Feature));
                var areaBoundaries = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(surface.Boundaries.Select(b => b.Feature));
#endif

                // Each line can enable only one of the two operations. With one line already on
                // the surface and one not, both Add and Remove return true.
                foreach (var line in breaklines)
                {
                    // A selected line counts as present if it is either a breakline or an area
                    // boundary of the surface.
                    if (lines.Contains(line) || areaBoundaries.Contains(line))
                    {
                        if (operationType == SurfaceOperationType.Remove)
                        {
                            return true;
                        }
                    }
                    else if (operationType == SurfaceOperationType.Add)
                    {
                        return true;
                    }
                }
            }

            // Areas are the last kind checked, so with none selected nothing else can make the
            // result true.
            if (!areas.Any())
            {
                return false;
            }

#if OTHER_DOMAIN_VERSION
            var boundaries = surface.Boundaries.Where(b => b.SourceType != FeatureSourceType.Reference).Select(b => (IFeature)b).ToHashSet(EntityAwareEqualityComparer<IFeature>.Instance);
#else
            var boundaries = surface.Boundaries.Select(b => b.Feature).ToHashSet(EntityAwareEqualityComparer<IFeature>.Instance);
#endif

            foreach (var area in areas)
            {
                if (boundaries.Contains(area))
                {
                    if (operationType == SurfaceOperationType.Remove)
                    {
                        return true;
                    }
                }
                else if (operationType == SurfaceOperationType.Add && areas.Any(a => !boundaries.Contains(a)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same rules as the selection-based check, but applied to explicit arguments. Any null
        /// line, area or point list is skipped. The context is dereferenced at once, so it must not
        /// be null.
        /// </summary>
        bool CanSurfaceCommandsParameter(IDocumentContext context, IObjectReference surfaceReference, ILine line, IArea area, IEnumerable<ITechnicalPoint> technicalPoints, SurfaceOperationType operationType)
        {
            if (!context.QueryCache.Surfaces.Any())
            {
                return false;
            }

            var surface = surfaceReference?.TryGetObject<Surface>(context.Resolver);
            if (surface is null)
            {
                return false;
            }

            if (!surface.IsRemeshable())
            {
                return false;
            }

            if (line is not null)
            {
#if OTHER_DOMAIN_VERSION
                var lines = surface.Breaklines.Where(b => b.SourceType != FeatureSourceType.Reference).Select(b => (IFeature)b).ToEntitySet();
                var areaBoundaries = surface.Boundaries.Where(b => b.SourceType != FeatureSourceType.Reference).Select(b => (IFeature)b).ToEntitySet();
#else
                var lines = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(surface.Breaklines.Select(b => b.Feature));
                var areaBoundaries = Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(surface.Boundaries.Select(b => b.Feature));
#endif

                if (lines.Contains(line) || areaBoundaries.Contains(line))
                {
                    if (operationType == SurfaceOperationType.Remove)
                    {
                        return true;
                    }
                }
                else if (operationType == SurfaceOperationType.Add)
                {
                    return true;
                }
            }

            if (area is not null)
            {
#if OTHER_DOMAIN_VERSION
                if (surface.Boundaries.Where(b => b.SourceType != FeatureSourceType.Reference).Select(b => (IFeature)b).ToHashSet(EntityAwareEqualityComparer<IFeature>.Instance).Contains(area))
#else
                if (surface.Boundaries.Select(b => b.Feature).ToHashSet(EntityAwareEqualityComparer<IFeature>.Instance).Contains(area))
#endif
                {
                    if (operationType == SurfaceOperationType.Remove)
                    {
                        return true;
                    }
                }
                else if (operationType == SurfaceOperationType.Add)
                {
                    return true;
                }
            }

            // An empty point list connects to no surface, so it enables Add.
            if (technicalPoints is not null)
            {
                if (Alrinor.Sprout.Dom.DomExtensions.ToEntitySet(technicalPoints.SelectMany(point => context.QueryCache.TechnicalPointToFeature[point].OfType<Surface>())).Contains(surface))
                {
                    if (operationType == SurfaceOperationType.Remove)
                    {
                        return true;
                    }
                }
                else if (operationType == SurfaceOperationType.Add)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
