namespace Alrinor.Sprout.Windows.Components.Meshing
{
    using System.Linq;

    using Dom.Features;

    using JetBrains.Annotations;

    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Operations.Pcl;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Static methods for the surface related commands.
    /// </summary>
    /// <remarks>
    /// These methods are assigned to the command, when the command is added in the area class.
    /// </remarks>
    internal sealed partial class Surfaces
    {
        /// <summary>Validates if the boundary could be added to the surface.</summary>
        /// <param name="obj">The <see cref="ModifySurfaceBoundariesParameters"/>.</param>
        /// <returns><see langword="true"/> if the boundary could be added, otherwise <see langword="false"/>.</returns>
        private static bool CanAddBoundaryToSurface(object obj)
        {
            if (obj is not ModifySurfaceBoundariesParameters parameters)
            {
                return false;
            }

            // The license check runs on every query of the command state, so its result follows
            // license changes.
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) is false)
            {
                return false;
            }

            if (parameters.SurfaceReference is null)
            {
                return false;
            }

            // At least one selected feature must not already be a boundary; a selection made only
            // of boundaries disables the command.
            if (!parameters.Features.Any(feature => feature is not IBoundary))
            {
                return false;
            }

            Surface? surface = parameters.SurfaceReference.TryGetObject<Surface>(parameters.DocumentContext.Resolver);

            if (surface is null)
            {
                return false;
            }

            // Changing boundaries re-meshes the surface, so a surface that cannot be re-meshed
            // disables the command.
            if (!surface.IsRemeshable())
            {
                return false;
            }

            // A surface holds at most one outer boundary, so the command is disabled once any
            // boundary with the Boundary role exists.
            return !surface.Boundaries.Any(boundary => boundary.BoundaryKind is Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Outer);
        }

        /// <summary>Validates if this exclusion could be added to the surface.</summary>
        /// <param name="obj">The <see cref="ModifySurfaceBoundariesParameters"/>.</param>
        /// <returns><see langword="true"/> if this exclusion could be added, otherwise <see langword="false"/>.</returns>
        private static bool CanAddExculsionAreaToSurface(object obj)
        {
            if (obj is not ModifySurfaceBoundariesParameters parameters)
            {
                return false;
            }

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) is false)
            {
                return false;
            }

            if (parameters.SurfaceReference is null)
            {
                return false;
            }

            Surface? surface = parameters.SurfaceReference.TryGetObject<Surface>(parameters.DocumentContext.Resolver);

            if (surface is null)
            {
                return false;
            }

            if (!surface.IsRemeshable())
            {
                return false;
            }

            if (!parameters.Features.Any(feature => feature is not IBoundary))
            {
                return false;
            }

            // The comparer decides equality per entity, so a feature matches an existing exclusion
            // even when it is a different instance of the same entity.
            var boundaries = surface.Boundaries.Where(boundary => boundary.BoundaryKind is Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Inner)
                              .Select(boundary => boundary.Feature)
                              .ToHashSet(EntityAwareEqualityComparer<IFeature>.Instance);

            // Enabled while at least one selected feature is not yet an exclusion of this surface;
            // duplicates alone leave nothing to add.
            return parameters.Features.Any(feature => !boundaries.Contains(feature));
        }

        /// <summary>Validates if cut/fill map contours can be created.</summary>
        /// <param name="obj">The <see cref="CreateCutFillMapContoursParameters"/>.</param>
        /// <returns><see langword="true"/> if the cut/fill map contours can be created, otherwise <see langword="false"/>.</returns>
        private static bool CanCreateCutFillMapContours(object obj)
        {
            if (obj is not CreateCutFillMapContoursParameters parameters)
            {
                return false;
            }

            // A missing context or perspective disables the command instead of throwing.
            var perspective = parameters.DocumentContext?.Perspective;

            if (perspective is null)
            {
                return false;
            }

            // A read-only perspective must not receive new contour features.
            if (IsReadOnly(perspective.Catalog))
            {
                return false;
            }

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) is false)
            {
                return false;
            }

            ICutFillMap? cutFillMap = parameters.CutFillMap.GetObject(parameters.DocumentContext.Resolver);

            // A deleted map is still resolvable, so it is checked explicitly.
#if OTHER_DOMAIN_VERSION
            if (cutFillMap is null || cutFillMap.IsDeleted)
#else
            if (cutFillMap is null)
#endif
            {
                return false;
            }

            // A calculated map can fall back to its own tolerances as levels, so an empty level
            // list is accepted only in that case.
#if OTHER_DOMAIN_VERSION
            if ((cutFillMap.Status & ObjectStatus.Calculated) is not 0)
            {
                return true;
            }
#endif

            return parameters.Levels is not null && parameters.Levels.Any();
        }

        /// <summary>Validates if the boundary could be removed from the surface.</summary>
        /// <param name="arg">The <see cref="ModifySurfaceBoundariesParameters"/>.</param>
        /// <returns><see langword="true"/> if the boundary could be removed, otherwise <see langword="false"/>.</returns>
        private static bool CanRemoveBoundaryFromSurfaceParameter(object arg)
        {
            if (arg is not ModifySurfaceBoundariesParameters parameters)
            {
                return false;
            }

            // A missing surface reference resolves to null here and disables the command.
            Surface? surface = parameters.SurfaceReference?.TryGetObject<Surface>(parameters.DocumentContext.Resolver);

            if (surface is null)
            {
                return false;
            }

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) is false)
            {
                return false;
            }

            // Removing needs at least one selected feature that is a boundary; other features
            // cannot match.
            if (!parameters.Features.Any(feature => feature is IBoundary))
            {
                return false;
            }

            if (!surface.IsRemeshable())
            {
                return false;
            }

            // Only boundaries with the Boundary role are collected, so exclusions in the selection
            // never enable this command.
            var boundaries = surface.Boundaries.Where(boundary => boundary.BoundaryKind is Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Outer)
                              .Select(boundary => boundary.Feature)
                              .ToHashSet(EntityAwareEqualityComparer<IFeature>.Instance);

            // Enabled when at least one selected feature is one of the surface's outer boundaries
            // under the entity-aware comparer.
            return boundaries.Overlaps(parameters.Features);
        }

        /// <summary>Determines if an exclusion can be removed from the surface.</summary>
        /// <param name="obj">The <see cref="ModifySurfaceBoundariesParameters"/>.</param>
        /// <returns><see langword="true"/> if an exclusion can be removed; otherwise <see langword="false"/>.</returns>
        private static bool CanRemoveExclusionFromSurfaceParameter(object obj)
        {
            if (obj is not ModifySurfaceBoundariesParameters parameters)
            {
                return false;
            }

            Surface? surface = parameters.SurfaceReference?.TryGetObject<Surface>(parameters.DocumentContext.Resolver);

            if (surface is null)
            {
                return false;
            }

            if (!surface.IsRemeshable())
            {
                return false;
            }

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) is false)
            {
                return false;
            }

            if (!parameters.Features.Any(feature => feature is IBoundary))
            {
                return false;
            }

            // Only exclusion-role boundaries are collected, so selecting the outer boundary does
            // not enable removing an exclusion.
            var boundaries = surface.Boundaries.Where(boundary => boundary.BoundaryKind is Alrinor.Sprout.Geometry.Contracts.BoundaryKind.Inner)
                              .Select(boundary => boundary.Feature)
                              .ToHashSet(EntityAwareEqualityComparer<IFeature>.Instance);

            // Enabled when any selected feature matches an existing exclusion of this surface.
            return boundaries.Overlaps(parameters.Features);
        }

        /// <summary>Determines if vertices can be removed.</summary>
        /// <param name="obj">Parameters to execute the command.</param>
        /// <returns><see langword="true"/> if vertices can be removed; otherwise <see langword="false"/>.</returns>
        private static bool CanRemoveVertices(object obj)
        {
            if (obj is not RemoveVerticesParameters parameters)
            {
                return false;
            }

            var perspective = parameters.DocumentContext?.Perspective;

            if (perspective is null)
            {
                return false;
            }

            if (IsReadOnly(perspective.Catalog))
            {
                return false;
            }

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) is false)
            {
                return false;
            }

            // Only markers of the Element role count; other selected items do not enable vertex
            // removal.
#if OTHER_DOMAIN_VERSION
            return parameters.DocumentContext.SelectionManager.SelectedItems.Any(feature => feature is SelectedItemMarker marker && marker.Role is SelectedItemMarker.MarkerType.Element);
#else
            return parameters.DocumentContext.SelectionManager.SelectedItems.Any(IsRelevantSelection);
#endif
        }

        /// <summary>Determines if triangles can be trimmed.</summary>
        /// <param name="obj">The <see cref="TrimTrianglesParameters"/>.</param>
        /// <returns><see langword="true"/> if triangles can be trimmed, otherwise <see langword="false"/>.</returns>
        private static bool CanTrimTriangles(object obj)
        {
            if (obj is not TrimTrianglesParameters parameters)
            {
                return false;
            }

            var perspective = parameters.DocumentContext?.Perspective;

            if (perspective is null)
            {
                return false;
            }

            if (IsReadOnly(perspective.Catalog))
            {
                return false;
            }

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) is false)
            {
                return false;
            }

            // Any single relevant selected item is enough to enable trimming.
            return parameters.DocumentContext.SelectionManager.SelectedItems.Any(item => IsRelevantSelection(item));
        }

        /// <summary>Creates new cut/fill map contours based on the given layers levels.</summary>
        /// <param name="obj">The <see cref="CreateCutFillMapContoursParameters"/> to execute the command. Parameter is not allowed to be null.</param>
        /// <exception cref="ArgumentNotOfExceptedTypeException">Throws if the given parameter is not allowed to be null, or have a wrong type.</exception>
        private static void CreateCutFillMapContours([NotNull] object obj)
        {
            if (obj is not CreateCutFillMapContoursParameters parameters)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(CreateCutFillMapContoursParameters));
            }

            // Without the volume feature the command returns silently instead of throwing.
            if (LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes) is false)
            {
                return;
            }

            ICutFillMap? cutFillMap = parameters.CutFillMap.GetObject(parameters.DocumentContext.Resolver);

            var levels = parameters.Levels?.ToList();

            // When the map is calculated and no levels are given, the two tolerances become the
            // contour levels, so exactly two contours are requested.
#if OTHER_DOMAIN_VERSION
            if ((cutFillMap.Status & ObjectStatus.Calculated) is not 0)
            {
                if (levels is null || levels.Count is 0)
                {
                    levels = [cutFillMap.MaxCutTolerance, cutFillMap.MaxFillTolerance];
                }
            }
#endif

            // The operation runs immediately through the workspace operation manager rather than
            // being queued.
            parameters.DocumentContext.Catalog.History.DoSync(new CreateCutFillMapContoursOperation(cutFillMap, levels));
        }
    }
}
