/*
 * A lazily created single instance registers the surface editing commands with
 * ProjectCommandEnforcer, pairing each execute handler with a can-execute check. Several
 * registrations also pass PrepareCanExecuteSurfaceData and IsSurfaceDataPrepared, and some hand
 * the registered command to SelectionCommandEnforcer.RefreshOnSelectionChanged. The handlers
 * defined here follow one path: cast the untyped command argument, throw if it is the wrong type,
 * check out the SurfaceVolumes licence feature, and return silently when the target or its inputs
 * are unusable. Otherwise they record an AddSurfaceConstraintOperation or RemeshSurfaceOperation
 * through the document catalog's History.Do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Pcl;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.UserControls;
using NLog;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Meshing
{
    /// <summary>
    /// The plug-in that enables surfaces to be created.
    /// </summary>
    internal sealed partial class Surfaces
    {
        /// <summary>
        /// The sole instance of the <see cref="Surfaces"/> plug-in.
        /// </summary>
        private static readonly Lazy<Surfaces> InstanceField = new Lazy<Surfaces>(() => new Surfaces());

        /// <summary>
        /// Initializes a new instance of the <see cref="Surfaces"/> class.
        /// </summary>
        private Surfaces()
        {
        }

        /// <summary>
        /// Gets the sole instance of the <see cref="Surfaces" /> plug-in.
        /// </summary>        
        public static Surfaces Instance
        {
            get
            {
                return InstanceField.Value;
            }
        }

        /// <summary>
        /// Registers the surface commands.
        /// </summary>
        public void RegisterCommands()
        {
            // The three-argument form registers a command key with an execute handler and a
            // can-execute predicate only, without the surface-data preparation pair used further
            // down.
            ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.CreateObjectSurface,
                CreateSurface,
                CanCreateSurface);

            // This command's handler reads the current selection when it runs, so the registered
            // command is also passed to RefreshOnSelectionChanged.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.AddToSurface,
                AddToSurface,
                CanAddToSurface,
                PrepareCanExecuteSurfaceData,
                IsSurfaceDataPrepared));

            ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.AddBoundaryToSurface,
                AddBoundaryToSurface,
                CanAddBoundaryToSurface);

            // The five-argument form adds PrepareCanExecuteSurfaceData and IsSurfaceDataPrepared
            // alongside the can-execute predicate. The same pair is shared by every registration
            // that uses this form.
            ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.AddExclusionAreaToSurface,
                AddExclusionAreaToSurface,
                CanAddExculsionAreaToSurface,
                PrepareCanExecuteSurfaceData,
                IsSurfaceDataPrepared);

            ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.AddBreaklineToSurface,
                AddBreaklineToSurface,
                CanAddBreaklineToSurface,
                PrepareCanExecuteSurfaceData,
                IsSurfaceDataPrepared);

            ProjectCommandEnforcer.CreateAndRegister(
               ApplicationCommandKeys.RemoveBoundaryFromSurface,
               RemoveBoundaryFromSurface,
               CanRemoveBoundaryFromSurfaceParameter);

            ProjectCommandEnforcer.CreateAndRegister(
               ApplicationCommandKeys.RemoveExclusionAreaFromSurface,
               RemoveExclusionAreaFromSurface,
               CanRemoveExclusionFromSurfaceParameter);

            ProjectCommandEnforcer.CreateAndRegister(
               ApplicationCommandKeys.RemoveBreaklineFromSurface,
               RemoveBreakLineFromSurface,
               CanRemoveBreakineFromSurfaceParameter,
               PrepareCanExecuteSurfaceData,
               IsSurfaceDataPrepared);

            ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.AddPointsToSurface,
                AddPointsToSurface,
                CanAddPointsToSurface,
                PrepareCanExecuteSurfaceData,
                IsSurfaceDataPrepared);

            ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.RemovePointsFromSurface,
                RemovePointsFromSurface,
                CanRemovePointsFromSurfaceParameter,
                PrepareCanExecuteSurfaceData,
                IsSurfaceDataPrepared);

            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
               ApplicationCommandKeys.RemoveFromSurface,
               RemoveFromSurface,
               CanRemoveFromSurface,
               PrepareCanExecuteSurfaceData,
               IsSurfaceDataPrepared));

            // This registration supplies only an execute handler, with no can-execute predicate.
            ProjectCommandEnforcer.CreateAndRegister(
               ApplicationCommandKeys.SurfacesParameters,
               ShowSurfacesParameters);

            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.CreateCutFillMapContours,
                CreateCutFillMapContours,
                CanCreateCutFillMapContours,
                PrepareCanExecuteSurfaceData,
                IsSurfaceDataPrepared));

            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.RemoveVertices,
                RemoveVertices,
                CanRemoveVertices));

            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.TrimTriangles,
                TrimTriangles,
                CanTrimTriangles));
        }

        /// <summary>
        /// Adds a boundary to a surface.
        /// </summary>
        /// <param name="obj">The parameters for the boundary addition.</param>
        private static void AddBoundaryToSurface(object obj)
        {
            // An "as" cast gives null both when obj is null and when it is another type, so both
            // cases end in the exception below rather than a silent return.
            var parameters = obj as ModifySurfaceBoundariesParameters;

            if (parameters == null)
            {
                throw new ArgumentNotOfExceptedTypeException("parameters", typeof(ModifySurfaceBoundariesParameters));
            }

            // The licence check happens before any reference or feature validation. If the
            // check-out fails, the handler returns and no operation reaches the history.
            if (!LicenseManager.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.SurfaceVolumes))
            {
                return;
            }

            IObjectReference surfaceReference = parameters.SurfaceReference;

            if (surfaceReference == null)
            {
                return;
            }

            // The guard passes when at least one feature is an IArea. The whole Features sequence,
            // including any non-area items, is then handed to the operation unchanged.
            if (!parameters.Features.Any(c => c is IArea))
            {
                return;
            }

            // The features go into the fourth constructor slot, which is the boundary slot, with
            // empty breaklines and exclusions. AddExclusionAreaToSurface passes the same kind of
            // input in the third slot instead.
            parameters.DocumentContext.Catalog.History.Do(new AddSurfaceConstraintOperation(surfaceReference, Enumerable.Empty<ILine>(), Enumerable.Empty<IFeature>(), parameters.Features));
        }

        /// <summary>
        /// Adds a breakline to a surface.
        /// </summary>
        /// <param name="obj">The parameters for the breakline addition.</param>
        private static void AddBreaklineToSurface(object obj)
        {
            var parameters = obj as AddBreaklineToSurfaceParameters;

            if (parameters == null)
            {
                throw new ArgumentNotOfExceptedTypeException("parameters", typeof(AddBreaklineToSurfaceParameters));
            }

            if (!LicenseManager.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.SurfaceVolumes))
            {
                return;
            }

            IObjectReference surfaceReference = parameters.SurfaceReference;

            if (surfaceReference == null)
            {
                return;
            }

            // A Line value that does not implement ILine ends the command quietly instead of
            // throwing, unlike a wrong parameter type.
            var breakLine = parameters.Line as ILine;

            if (breakLine == null)
            {
                return;
            }

            // The reference must point at an ISurface or a subtype. For example, a reference whose
            // LeafType is an area leaves the document untouched.
            if (!typeof(ISurface).IsAssignableFrom(surfaceReference.LeafType))
            {
                return;
            }

            // Exactly one breakline is wrapped in a new list, and both area slots are empty.
            parameters.DocumentContext.Catalog.History.Do(new AddSurfaceConstraintOperation(surfaceReference, new List<ILine>() { breakLine }, Enumerable.Empty<IArea>(), Enumerable.Empty<IArea>()));
        }

        /// <summary>
        /// Adds an exclusion area to a surface.
        /// </summary>
        /// <param name="obj">The parameters for the exclusion area addition.</param>
        private static void AddExclusionAreaToSurface(object obj)
        {
            var parameters = obj as ModifySurfaceBoundariesParameters;

            if (parameters == null)
            {
                throw new ArgumentNotOfExceptedTypeException("parameters", typeof(ModifySurfaceBoundariesParameters));
            }

            if (!LicenseManager.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.SurfaceVolumes))
            {
                return;
            }

            IObjectReference surfaceReference = parameters.SurfaceReference;

            if (surfaceReference == null)
            {
                return;
            }

            if (!parameters.Features.Any(c => c is IArea))
            {
                return;
            }

            // The features fill the third slot, the exclusion slot, and the boundary slot stays
            // empty. This mirrors AddBoundaryToSurface with the positions swapped.
            parameters.DocumentContext.Catalog.History.Do(new AddSurfaceConstraintOperation(surfaceReference, Enumerable.Empty<ILine>(), parameters.Features, Enumerable.Empty<IFeature>()));
        }

        /// <summary>
        /// Adds points to a surface.
        /// </summary>
        /// <param name="obj">The parameters for the point addition.</param>
        private static void AddPointsToSurface(object obj)
        {
            var parameters = obj as AddPointsToSurfaceParameters;

            if (parameters == null)
            {
                throw new ArgumentNotOfExceptedTypeException("parameters", typeof(AddPointsToSurfaceParameters));
            }

            if (!LicenseManager.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.SurfaceVolumes))
            {
                return;
            }

            IEnumerable<ITechnicalPoint> points = parameters.Points;
            // An existing IList is reused as is; any other sequence is materialized once. This
            // means the Any check and the later Select see the same items, and a lazy query is not
            // evaluated twice.
            IList<ITechnicalPoint> pointList = points as IList<ITechnicalPoint> ?? points.ToList();

            // An empty point set returns here, before the surface reference is even looked at.
            if (!pointList.Any())
            {
                return;
            }

            IObjectReference surfaceReference = parameters.SurfaceReference;

            if (surfaceReference == null)
            {
                return;
            }

            if (!typeof(ISurface).IsAssignableFrom(surfaceReference.LeafType))
            {
                return;
            }

            // Each technical point becomes a SurfaceReference whose Shape is that point. The
            // surface is remeshed with no breaklines, no exclusion or boundary areas, and a null
            // region filter.
            parameters.DocumentContext.Catalog.History.Do(
                new RemeshSurfaceOperation(surfaceReference, pointList.Select(x => new SurfaceReference { Shape = x }).ToList(), Enumerable.Empty<ILine>(), Enumerable.Empty<IArea>(), Enumerable.Empty<IArea>(), null));
        }

        /// <summary>
        /// Adds whatever is currently selected to the surface named by the parameters, rather than
        /// taking the content from the parameters themselves.
        /// </summary>
        private static void AddToSurface(object obj)
        {
            var parameters = obj as AddToSurfaceParameters;

            if (parameters == null)
            {
                throw new ArgumentNotOfExceptedTypeException("parameters", typeof(AddToSurfaceParameters));
            }

            if (!LicenseManager.Instance.TryCheckOut(Alrinor.Sprout.Branding.Product.Features.SurfaceVolumes))
            {
                return;
            }

            // This parameter type exposes the target as ObjectReference, not SurfaceReference.
            IObjectReference surfaceReference = parameters.ObjectReference;

            if (surfaceReference == null)
            {
                return;
            }

            if (!typeof(ISurface).IsAssignableFrom(surfaceReference.LeafType))
            {
                return;
            }

            RegionFilter regionFilter;
            // EstablishSurfaceContributorsToAdd returns the point contributors and also supplies,
            // through the out argument, the region filter that is passed on to the remesh
            // operation below.
            IList<ISurfaceReference> points = EstablishSurfaceContributorsToAdd(parameters.DocumentContext, out regionFilter);
            // Selected Line and Area objects are gathered through
            // GetSelectedWithScanFromScanGroup. Null entries are dropped so that the Any checks
            // below count only real features.
            List<Line> breakLines = DocumentContextSelectionExtensions.GetSelectedWithScanFromScanGroup<Line>(parameters.DocumentContext).Where(x => x != null).ToList();
            List<Area> exclusionAreas = DocumentContextSelectionExtensions.GetSelectedWithScanFromScanGroup<Area>(parameters.DocumentContext).Where(x => x != null).ToList();

            // Points take precedence: when any are present, a single remesh carries the points,
            // breaklines and exclusion areas together. For example, a selection of zero points,
            // two areas and one line takes the exclusion branch, with both the line and the areas.
            // Zero points, zero areas and one line reaches the breakline branch. An empty
            // selection records nothing.
            if (points.Any())
            {
                parameters.DocumentContext.Catalog.History.Do(new RemeshSurfaceOperation(surfaceReference, points, breakLines, exclusionAreas, Enumerable.Empty<IArea>(), regionFilter));
            }
            else if (exclusionAreas.Any())
            {
                parameters.DocumentContext.Catalog.History.Do(new AddSurfaceConstraintOperation(surfaceReference, breakLines, exclusionAreas, Enumerable.Empty<IArea>()));
            }
            else if (breakLines.Any())
            {
                // On this branch exclusionAreas is known to be empty, so only the breaklines
                // contribute to the constraint operation.
                parameters.DocumentContext.Catalog.History.Do(new AddSurfaceConstraintOperation(surfaceReference, breakLines, exclusionAreas, Enumerable.Empty<IArea>()));
            }
        }
    }
}
