using System.CodeDom.Compiler;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Web;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Graphics.Xna.Geometry;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// The assembly.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public abstract partial class Assembly
    {
        /// <summary>
        /// The sprout window manager.
        /// </summary>
        private static readonly Lazy<Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager> SproutWindowManager;

        /// <summary>
        /// The valid delete types.
        /// </summary>
        private static readonly HashSet<Type> ValidDeleteTypes;

        /// <summary>
        /// The suppress feedback delete types.
        /// </summary>
        private static readonly HashSet<Type> SuppressFeedbackDeleteTypes;

        /// <summary>
        /// The help browser bridge.
        /// </summary>
        private static readonly HelpBrowserBridge HelpBrowserBridge;

        /// <summary>
        /// The document context manager.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager;

        /// <summary>
        /// Determines whether this group can copy coordinate system to global catalog.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if this instance can copy coordinate system to global catalog, <c>false</c> otherwise.</returns>
        private static bool CanCopyCoordinateSystemToGlobalCatalog(object obj)
        {
            Session session = SessionManager.Instance.ActiveSession;

            ProjectPerspective objectProjectPerspective = null != session ? session.ProjectManager.ActiveProject : null;

            // With no active session or no active project there is no source catalog to copy from.
            if (null == objectProjectPerspective) return false;

            GlobalPerspective globalPerspective = session["Global"];

            var globalTransformationSets = globalPerspective.QueryCache.TransformationSets;

            if (obj is IEntity)
            {
                var transformationSet = (obj as IEntity).TryGetObject<TransformationSet>();
                // A set only counts as copyable when no global entry is the very same instance; an
                // equal-looking copy from an earlier copy is a different object, so it does not
                // block another copy.
                return null != transformationSet && !globalTransformationSets.Contains(transformationSet, IdentityComparer<ITransformationSet>.Instance);
            }

            var entities = obj as IEnumerable<IEntity>;
            // For a selection, one set that is missing from the global catalog is enough to enable
            // the command.
            return null != entities && entities.Select(i => i.TryGetObject<TransformationSet>()).WhereNotNull().ToList().Any(t => !globalTransformationSets.Contains(t, IdentityComparer<ITransformationSet>.Instance));
        }

        /// <summary>
        /// Determines whether this group can create time series point.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if this instance can create time series point, <c>false</c> otherwise.</returns>
        private static bool CanCreateTimeSeriesPoint(object obj)
        {
            var parameter = obj as Contracts.CommandParameters.TimeSeriesPointParameters;
            if (null == parameter) return false;
            IPerspective perspective;
            if (!parameter.TryGetPerspective(out perspective)) return false;

            IEnumerable<ITechnicalPoint> parameterTechnicalPoints = parameter.TechnicalPoints.Select(technicalPointProvider => technicalPointProvider.GetObject());
            IEnumerable<ITechnicalPoint> tp = parameterTechnicalPoints.Where(technicalPoint => technicalPoint != null);

            IEnumerable<IGrouping<string, ITechnicalPoint>> groupedTechnicalPoints = tp.GroupBy(t => t.AbstractPoint.PointId);
            // Two or more technical points sharing one abstract point description are enough to
            // allow creation, and the references are not checked in that case.
            if (groupedTechnicalPoints.Any(gtp => gtp.Count() > 1))
                return true;

            foreach (var tp1 in parameter.References)
            {
                // Each reference is resolved and its abstract point is looked up in the
                // perspective's cache; the command stays enabled if any abstract point has more
                // than one non-null technical point.
                var referencePoint = tp1.GetObject();
                if (null == referencePoint) continue;
                var tps = perspective.QueryCache.AbstractPointToTechnicalPoints[referencePoint.AbstractPoint];
                if (tps.Where(technicalPoint => technicalPoint != null).Count() > 1)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether this group can edit time series point.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if this instance can edit time series point, <c>false</c> otherwise.</returns>
        private static bool CanEditTimeSeriesPoint(object obj)
        {
            var parameter = obj as Contracts.CommandParameters.EditTimeSeriesPointParameters;
            if (null == parameter) return false;
            IPerspective perspective;
            if (!parameter.TryGetPerspective(out perspective)) return false;
            // Editing needs a resolvable perspective and an existing result; nothing else about
            // the result is checked.
            return null != parameter.TimeSeriesPointResult;
        }

        /// <summary>
        /// Determines whether this group can set master coordinate system.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if this instance can set master coordinate system, <c>false</c> otherwise.</returns>
        private static bool CanSetMasterCoordinateSystem(object obj)
        {
            var parameter = obj as Pair<ITransformationSet, IDocumentContext>;
            if (null == parameter) return false;
            var trafo = parameter.First;
            if (null == trafo) return false;
            if (parameter.Second == null) return false;
            object documentContext = parameter.Second.Perspective;
            // A master can only be set inside a project, not in the global catalog or any other
            // context.
            if (!(documentContext is ProjectPerspective)) return false;
            // Transient sets cannot become master, and a set that is already master leaves the
            // command disabled.
            if (trafo.IsTransient()) return false;
            return !trafo.IsMaster();
        }

        /// <summary>
        /// Copies the coordinate system to global catalog.
        /// </summary>
        /// <param name="obj">The object.</param>
        private static void CopyCoordinateSystemToGlobalCatalog(object obj)
        {
            Session session = SessionManager.Instance.ActiveSession;

            ProjectPerspective projectPerspective = null != session ? session.ProjectManager.ActiveProject : null;
            if (null == projectPerspective) return;

            GlobalPerspective perspective = session["Global"];

            var globalTransformationSets = perspective.QueryCache.TransformationSets;

            if (obj is IEntity)
            {
                var transformationSet = (obj as IEntity).TryGetObject<TransformationSet>();
                if (null == transformationSet) return;

                if (!globalTransformationSets.Contains(transformationSet, IdentityComparer<ITransformationSet>.Instance))
                {
                    // The busy ticket is held only while the clone is built and queued, and is
                    // released when the using block ends.
                    using (BusyManager.Instance.GetTicket(typeof(Assembly), "Refreshing", "Status.ApplyDataChanges"))
                    {
                        // The catalog receives a clone, never the project's own instance, so the
                        // global and project catalogs do not share one object.
                        var clone = transformationSet.Clone(); // do not use the same instance
                        if (clone.IsMaster())
                        {
                            // Only the Master bit is cleared; every other flag of the clone is
                            // kept as it was.
                            clone.TransformationSetFlags &= ~TransformationSetFlags.Master;
                        }

                        // We need to clean up the inherited owners, this should be implemented somewhere in the framework (Clone)
                        clone.Owners.Clear();
                        
                        perspective.Catalog.History.Do(new CopyCoordinateSystemOperation(projectPerspective.Catalog, clone));
                    }
                }
            }

            // An IEntity that also implements IEnumerable<IEntity> would be handled by both
            // branches.
            var entities = obj as IEnumerable<IEntity>;
            if (null != entities)
            {
                List<TransformationSet> transformationSets = entities.Select(i => i.TryGetObject<TransformationSet>()).WhereNotNull().ToList();
                // With nothing to copy, no busy ticket is taken and no history entry is queued.
                if (transformationSets.Count == 0)
                {
                    return;
                }

                using (BusyManager.Instance.GetTicket(typeof(Assembly), "Refreshing", "Status.ApplyDataChanges"))
                {
                    // Sets already present in the global catalog are skipped, so this list may end
                    // up empty even though the input was not.
                    var operations = new List<Operation>();
                    foreach (var transformationSet in transformationSets)
                    {
                        if (globalTransformationSets.Contains(transformationSet, IdentityComparer<ITransformationSet>.Instance))
                        {
                            continue;
                        }

                        var clone = transformationSet.Clone(); // do not use the same instance

                        // Names are made unique against the global sets as they stood before this
                        // loop; clones added in the same run are not part of that list.
                        clone.EnsureUniqueNames(globalTransformationSets.Cast<ITransformationSet>().ToList());

                        // We need to clean up the inherited owners, this should be implemented somewhere in the framework (Clone)
                        clone.Owners.Clear();

                        if (clone.IsMaster())
                        {
                            clone.TransformationSetFlags &= ~TransformationSetFlags.Master;
                        }

                        operations.Add(new CopyCoordinateSystemOperation(projectPerspective.Catalog, clone));
                    }

                    // All copies go into the global history as one entry, so a single undo reverts
                    // the whole batch.
                    perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
                }
            }
        }
    }
}
