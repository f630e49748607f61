/*
 * Runs the command that creates a surface feature from the current selection, and supplies the
 * command's can-execute checks. CreateSurface validates the parameter, requires a licensed feature
 * and resolves the meshing settings. It then builds either a CreateSurfaceOperation from the
 * established contributors and the closed selected lines or, when there are no contributors, an
 * empty XYZ TIN-mesh surface. The chosen operation is run through the catalog history.
 * IsSurfaceDataPrepared and PrepareCanExecuteSurfaceData both pass the parameter to
 * AsyncCommandParametersHelper: the first checks that the scan, line, surface and area query
 * caches are created, and the second evaluates predicates over them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Meshing
{
    /// <summary>
    /// Create surface from selected feature
    /// </summary>
    internal sealed partial class Surfaces
    {
        #region Private Methods

        /// <summary>
        /// create a surface from the selected line
        /// </summary>
        private void CreateSurface(object obj)
        {
            var parameter = obj as CreateSurfaceParameter;
            if (parameter == null)
            {
                // Any argument that is not a CreateSurfaceParameter, including null, throws here
                // rather than being ignored.
                throw new ArgumentNotOfExceptedTypeException("obj", typeof(CreateSurfaceParameter));
            }

            // If the license checkout fails, the command returns without creating anything.
            if (!LicenseManager.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.SurfaceVolumes))
            {
                return;
            }

            MeshingMethod meshingMethod = parameter.MeshingMethod;

            // Settings are chosen in order: those on the parameter, then the current settings of a
            // ProjectPerspective, then the defaults. A perspective that is not a
            // ProjectPerspective skips the middle step.
            MeshingSettings meshingSettings = parameter.MeshingSettings
                ?? (parameter.DocumentContext.Perspective as ProjectPerspective)?.MeshingSettings.Current
                ?? MeshingSettings.Default;

            // The region filter returned here is used only by the contributor-based operation.
            var surfaceContributorsToAdd = EstablishSurfaceContributorsToAdd(parameter.DocumentContext, out var regionFilter);

            string featureId = parameter.DocumentContext.Perspective.NameBuilder.CreateNewSurfaceId(Properties.Resources.New_Surface_Name);

            // Only selected lines with a closed boundary are kept. The Where query is lazy, so the
            // lines are enumerated when the operation uses them.
            var lines = parameter.DocumentContext.GetSelectedWithScanFromScanGroup<Line>().Where(f => f.HasClosedBoundary());

            IOperation operation;
            if (surfaceContributorsToAdd.Any())
            {
                operation = new CreateSurfaceOperation(featureId, surfaceContributorsToAdd, lines, Enumerable.Empty<IArea>(),
                    Enumerable.Empty<IArea>(), regionFilter, meshingMethod);
            }
            else
            {
                // With no contributors, the new surface starts with an empty TIN mesh and takes
                // the triangle-size limits from meshingSettings, which the other branch does not
                // use.
                var surface = new Surface();
                surface.FeatureId = featureId;
                surface.Shape = new TinMesh(DimensionKind.XYZ);
                surface.DataSource = DataSource.UserEntered;
                surface.DateTime = DateTime.Now;
                surface.MeshingMethod = meshingMethod;
                surface.MaxTriangleSize = meshingSettings.MaxTriangleSize;
                surface.MinTriangleSize = meshingSettings.MinTriangleSize;
                
                operation = Operation.Factory.NewCreateOperation(surface);
            }

            // Either operation is run through the catalog history with the FullExceptUi
            // notification option.
            parameter.DocumentContext.Catalog.History.Do(operation, null, OperationNotificationOptions.FullExceptUi);
        }

        private bool IsSurfaceDataPrepared(object obj)
        {
            return AsyncCommandParametersHelper.IsCanExecutePrepared(obj,
                queryCache => queryCache.Scans.IsCreated,
                queryCache => queryCache.Lines.IsCreated,
                queryCache => queryCache.Surfaces.IsCreated,
                queryCache => queryCache.Areas.IsCreated);
        }

        private Task<bool> PrepareCanExecuteSurfaceData(object obj, CancellationToken cancellationToken)
        {
            // Each predicate joins scan presence with one other collection using the
            // non-short-circuit operator, so both Any calls run.
            return AsyncCommandParametersHelper.PrepareCanExecute(obj, cancellationToken,
                queryCache => queryCache.Scans.Any() | queryCache.Lines.Any(),
                queryCache => queryCache.Scans.Any() | queryCache.Surfaces.Any(),
                queryCache => queryCache.Scans.Any() | queryCache.Surfaces.Any(),
                queryCache => queryCache.Scans.Any() | queryCache.Areas.Any());
        }
        #endregion
    }
}
