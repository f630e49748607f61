using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Licensing;

namespace Alrinor.Sprout.Windows.Components.Meshing
{
    internal sealed partial class Surfaces
    {
        #region methods

        /// <summary>
        /// Trims every selected surface triangle from its root surface.
        /// </summary>
        private static void TrimTriangles(object obj)
        {
            var parameter = obj as TrimTrianglesParameters;

            // Only the wrong argument type throws; a missing catalog, a read-only catalog or an
            // unavailable license end the command silently.
            if (parameter == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(TrimTrianglesParameters));
            }

            if (parameter.DocumentContext?.Catalog == null)
            {
                return;
            }

            if (IsReadOnly(parameter.DocumentContext.Catalog))
            {
                return;
            }

            // Trimming falls under the same licensed feature that gates every other surface
            // command here.
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.SurfaceVolumes))
            {
                return;
            }

            var documentContext = parameter.DocumentContext;

            var surfacesById =
                new StringIdDictionary<Surface>();

            var selectedItems =
                documentContext
                    .SelectionManager
                    .SelectedItems
#if OTHER_DOMAIN_VERSION
                    .Where(selectedItem => selectedItem.SelectableInfo.Selectable is ISurface)
#else
                    .Where(IsRelevantSelection)
#endif
                    .ToList();
            var trimmingSurfaces =
                new EntityDictionary<ISurface, List<Triangle>>();

            var undoableObject = documentContext.Catalog;

            foreach (var item in selectedItems)
            {
                // Re-checks the type only to bind the ISurface variable; the list was already
                // filtered to surfaces.
#if OTHER_DOMAIN_VERSION
                if (item.SelectableInfo.Selectable is not ISurface surface)
                {
                    continue;
                }
#else
                // A triangle picked on a surface is selected with the surface as the root of its reference.
                var surface = item.ObjectReference;
#endif

                // Several selected triangles can share one root surface; the lookup per RootId is
                // cached so each root resolves to a single Surface and its triangles group under
                // one key.
                var underlyingSurface =
                    surfacesById.GetOrAdd(
                        surface.RootId,
#if OTHER_DOMAIN_VERSION
                        rootId => undoableObject.UndoableItems[rootId] as Surface);
#else
                        rootId => documentContext.QueryCache.Surfaces.Find(rootId));
#endif

                // Roots that are not undoable Surface items in the catalog are skipped rather than
                // trimmed.
                if (underlyingSurface == null)
                {
                    continue;
                }

                // Triangles are grouped per underlying surface, creating the list on first use, so
                // each surface gets one trim operation with all of its selected triangles.
                trimmingSurfaces.Add(
                    (ISurface)underlyingSurface,
                    _ => new List<Triangle>(),
#if OTHER_DOMAIN_VERSION
                    item.SelectableInfo.Selectable as Triangle);
#else
                    item.SelectionExtension as Triangle);
#endif
            }

            // Clears the selection once the operation starts executing, since the selected
            // triangles are the ones being trimmed away.
            void OnOperationExecuting(object sender, OperationExecutingEventArgs e)
            {
                documentContext.SelectionManager.ClearSelection();
            }

            // Subscribed just before Do and unsubscribed by the completion callback passed to Do,
            // so the handler lives only for this one trim.
            Operation.Scheduler.OperationExecuting += OnOperationExecuting;

            // All per-surface trims go into one single-or-composite operation, so the whole trim
            // is recorded as one undoable step; only errors are reported to the user.
            undoableObject.History.Do(
                Operation.Factory.NewSingleOrCompositeOperation(
                    trimmingSurfaces.Select(
                        keyValuePair =>
                            new TrimSurfaceTrianglesOperation(
                                keyValuePair.Key as Surface,
                                keyValuePair.Value))),
                _ => Operation.Scheduler.OperationExecuting -= OnOperationExecuting,
                OperationNotificationOptions.OnFailure);
        }

        /// <summary>
        /// Enabled only when the surface, the line, the document and the license are all present,
        /// then the shared surface check decides for the add case.
        /// </summary>
        private bool CanAddBreaklineToSurface(object obj)
        {
            return obj is AddBreaklineToSurfaceParameters addToSurfaceParameters &&
                   addToSurfaceParameters.SurfaceReference != null &&
                   addToSurfaceParameters.Line != null &&
                   addToSurfaceParameters.DocumentContext != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) &&
                   CanSurfaceCommandsParameter(
                       addToSurfaceParameters.DocumentContext,
                       addToSurfaceParameters.SurfaceReference,
                       addToSurfaceParameters.Line,
                       null,
                       null,
                       SurfaceOperationType.Add);
        }

        /// <summary>
        /// Like the breakline check, but it passes points instead of a line to the shared check.
        /// </summary>
        private bool CanAddPointsToSurface(object obj)
        {
            return obj is AddPointsToSurfaceParameters parameters &&
                   parameters.SurfaceReference != null && parameters.Points != null && parameters.DocumentContext != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) &&
                   CanSurfaceCommandsParameter(parameters.DocumentContext, parameters.SurfaceReference, null, null, parameters.Points, SurfaceOperationType.Add);
        }

        /// <summary>
        /// This path does not test DocumentContext for null before the shared check, unlike the
        /// remove counterpart.
        /// </summary>
        private bool CanAddToSurface(object obj)
        {
            return obj is AddToSurfaceParameters parameters &&
                   parameters.ObjectReference != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) &&
                   CanSurfaceCommands(parameters.DocumentContext, parameters.ObjectReference,
                       SurfaceOperationType.Add);
        }

        /// <summary>
        /// Needs only a license and an open document; no selection is involved.
        /// </summary>
        private bool CanCreateSurface(object obj)
        {
            return obj is CreateSurfaceParameter parameters &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) &&
                   parameters.DocumentContext != null;
        }

        private bool CanRemoveBreakineFromSurfaceParameter(object obj)
        {
            return obj is RemoveBreaklineToSurfaceParameters removeBreaklineToSurfaceParameters &&
                   removeBreaklineToSurfaceParameters.SurfaceReference != null &&
                   removeBreaklineToSurfaceParameters.Line != null &&
                   removeBreaklineToSurfaceParameters.DocumentContext != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) &&
                   CanSurfaceCommandsParameter(
                       removeBreaklineToSurfaceParameters.DocumentContext,
                       removeBreaklineToSurfaceParameters.SurfaceReference,
                       removeBreaklineToSurfaceParameters.Line,
                       null,
                       null,
                       SurfaceOperationType.Remove);
        }

        private bool CanRemoveFromSurface(object obj)
        {
            return obj is RemoveFromSurfaceParameters parameters &&
                   parameters.ObjectReference != null && parameters.DocumentContext != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) &&
                   CanSurfaceCommands(parameters.DocumentContext, parameters.ObjectReference,
                       SurfaceOperationType.Remove);
        }

        private bool CanRemovePointsFromSurfaceParameter(object obj)
        {
            return obj is RemovePointsFromSurfaceParameters removePointsFromSurfaceParameters &&
                   removePointsFromSurfaceParameters.SurfaceReference != null && removePointsFromSurfaceParameters.Points != null &&
                   removePointsFromSurfaceParameters.DocumentContext != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.SurfaceVolumes) &&
                   CanSurfaceCommandsParameter(removePointsFromSurfaceParameters.DocumentContext, removePointsFromSurfaceParameters.SurfaceReference, null, null, removePointsFromSurfaceParameters.Points, SurfaceOperationType.Remove);
        }

        #endregion
    }
}
