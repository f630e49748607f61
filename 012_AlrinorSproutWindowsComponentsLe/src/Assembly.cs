/*
 * Registers five level-line commands (convert turning points to library points, reset heights,
 * reverse, join, split) and supplies the can-execute predicate and the action behind each. Every
 * predicate and action first checks out the processing-level license feature, requires a
 * LevelLineApplicationParameters argument and resolves a document context from it or from the
 * project, stopping when no usable perspective exists. The selection arrives as object providers
 * resolved through the context's resolver, or as object references to level targets or level
 * measurements. Actions change data through the catalog history only, either as modify operations
 * built from a writable clone or as dedicated operations. Initialize must run before any of the
 * commands exist; Uninitialize does nothing.
 */
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Level
{
    public abstract class Assembly
    {
        /// <summary>
        /// Resolved on first access rather than at type initialization, so the service provider
        /// only has to export the manager by the time a command first runs or is queried without
        /// its own document context.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        /// <summary>
        /// Must be called once before the commands can be found by their keys; calling it again
        /// would repeat the registrations.
        /// </summary>
        public static void Initialize()
        {
            RegisterCommands();
        }

        public static void Uninitialize()
        {
        }

        /// <summary>
        /// Can-execute predicate for the turning point conversion, checked in the same order the
        /// action dispatches: object providers first, then level target references, then level
        /// measurement references. Only the first non-empty source decides the answer, so a
        /// selection holding both providers and references is judged by the providers alone.
        /// </summary>
        private static bool CanConvertTurningPoints(object obj)
        {
            // Failing the license check disables the command before any parameter is inspected.
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                return false;
            }

            if (obj is not LevelLineApplicationParameters levelLineApplicationParameters)
            {
                return false;
            }

            // An explicit context in the parameters wins; otherwise the project-wide context is
            // used.
            IDocumentContext documentContext = levelLineApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            // The lifted comparison is true for a null context, a null perspective or a disposed
            // perspective. Only IsDisposed == false passes, so all three cases disable the
            // command.
            if (documentContext?.Perspective?.IsDisposed != false)
            {
                return false;
            }

            // Enabled when at least one resolved application has level setups; null providers and
            // null resolved objects are skipped.
            if (levelLineApplicationParameters.ObjectProviders?.Any() == true)
            {
                return levelLineApplicationParameters.ObjectProviders.WhereNotNull().Select(dop => dop.GetObject(documentContext.Resolver)).Any(la => la?.LevelSetups?.Count > 0);
            }

            if (levelLineApplicationParameters.LevelTargetObjectReferences?.Any() == true)
            {
                // A target reference counts only when its root is a level line application and its
                // leaf is a level target; references into other roots are ignored.
                return levelLineApplicationParameters.LevelTargetObjectReferences.Any(r => typeof(ILevelLineApplication).IsAssignableFrom(r.RootType) && typeof(ILevelTarget).IsAssignableFrom(r.LeafType));
            }

            // A null measurement list disables the command; an empty one falls through to Any
            // below and also yields false.
            if (levelLineApplicationParameters.LevelMeasurementObjectReferences == null)
            {
                return false;
            }

            // Measurement references are accepted under either root kind, matching the two
            // branches that ConvertTurningPointsFromLevelMeasurement handles.
            return levelLineApplicationParameters.LevelMeasurementObjectReferences.Any(o => typeof(ILevelMeasurement).IsAssignableFrom(o.LeafType) && (typeof(ILevelLineApplication).IsAssignableFrom(o.RootType) || typeof(ILevelMeasureApplication).IsAssignableFrom(o.RootType)));
        }

        /// <summary>
        /// Can-execute predicate for joining. The first resolved line, excluding simple level
        /// troughs, is the one others must be able to join onto. With a single selected line the
        /// candidates are every other line in the query cache; with several, only the rest of the
        /// selection.
        /// </summary>
        private static bool CanJoinLevelLines(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                return false;
            }

            if (obj is not LevelLineApplicationParameters levelLineApplicationParameters)
            {
                return false;
            }

            IDocumentContext documentContext = levelLineApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext?.Perspective?.IsDisposed != false)
            {
                return false;
            }

            if (levelLineApplicationParameters.ObjectProviders == null)
            {
                return false;
            }

            // Simple level trough lines are filtered out here, so a selection made only of them
            // gives an empty set and disables the command.
            EntitySet<LevelLineApplication> levelLineApplications = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(levelLineApplicationParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).Where(l => l != null && l.Method != LevelMethod.SimpleLevelTrough));
            if (levelLineApplications == null || levelLineApplications.Count == 0)
            {
                return false;
            }

            LevelLineApplication levelLineApplication = levelLineApplications.FirstOrDefault();
            if (levelLineApplication == null)
            {
                return false;
            }

            if (levelLineApplication.Method == LevelMethod.Unknown)
            {
                return false;
            }

            if (levelLineApplication.Method == LevelMethod.SimpleLevelTrough)
            {
                return false;
            }

            // Loop lines cannot take part in a join.
            if (levelLineApplication.IsLoop())
            {
                return false;
            }

            // Example: selecting only line A counts cached lines L other than A for which
            // L.CanJoin(A) holds; selecting A and B evaluates only B.CanJoin(A). Identity is
            // compared by entity id, so a resolved copy of A is still excluded as itself.
            return levelLineApplications.Count == 1 ? documentContext.QueryCache.LevelLineApplications.Where(l => !EntityIdComparer.Instance.Equals(l, levelLineApplication)).Count(l => l.CanJoin(levelLineApplication)) > 0 : levelLineApplications.Where(l => !EntityIdComparer.Instance.Equals(l, levelLineApplication)).Count(l => l.CanJoin(levelLineApplication)) > 0;
        }

        /// <summary>
        /// Enabled when any selected line has a result whose balance method is adjusted and at
        /// least one level setup; the ResetHeightsLevelLines action applies the same filter.
        /// </summary>
        private static bool CanResetHeightsLevelLines(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                return false;
            }

            if (obj is not LevelLineApplicationParameters levelLineApplicationParameters)
            {
                return false;
            }

            IDocumentContext documentContext = levelLineApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext?.Perspective?.IsDisposed != false)
            {
                return false;
            }

            if (levelLineApplicationParameters.ObjectProviders == null)
            {
                return false;
            }

            // ReSharper disable once SuggestVarOrType_SimpleTypes
            IEnumerable<LevelLineApplication> levelLineApplications = levelLineApplicationParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver));

            // The query is lazy, so providers are resolved only until the first match is found.
            return levelLineApplications.Any(application => application?.Result != null && application.Result.UsedBalanceMethod.IsAdjusted() && application.LevelSetups.Count > 0);
        }

        /// <summary>
        /// Enabled when at least one selected line is neither a simple level trough, of unknown
        /// method nor a loop. ReverseLevelLines applies the same filter, so the predicate and the
        /// action agree on what is reversible.
        /// </summary>
        private static bool CanReverseLevelLines(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                return false;
            }

            if (obj is not LevelLineApplicationParameters levelLineApplicationParameters)
            {
                return false;
            }

            IDocumentContext documentContext = levelLineApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext?.Perspective?.IsDisposed != false)
            {
                return false;
            }

            if (levelLineApplicationParameters.ObjectProviders == null)
            {
                return false;
            }

            // ReSharper disable once SuggestVarOrType_SimpleTypes
            EntitySet<LevelLineApplication>? levelLineApplications = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(levelLineApplicationParameters.ObjectProviders.WhereNotNull().Select(dop => dop.GetObject(documentContext.Resolver)).Where(l => l != null && l.Method != LevelMethod.SimpleLevelTrough && l.Method != LevelMethod.Unknown && !l.IsLoop()));

            return levelLineApplications != null && levelLineApplications.Count > 0;
        }

        /// <summary>
        /// Can-execute predicate for splitting. Only the first target reference is used; its line
        /// needs at least two setups, and the target must be foresighted in a setup that is not the
        /// last, so both halves are left with setups.
        /// </summary>
        private static bool CanSplitLevelLine(object obj)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                return false;
            }

            if (obj is not LevelLineApplicationParameters levelLineApplicationParameters)
            {
                return false;
            }

            IDocumentContext documentContext = levelLineApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext?.Perspective?.IsDisposed != false)
            {
                return false;
            }

            // A null list disables the command; an empty list is caught by the FirstOrDefault
            // check below.
            if (levelLineApplicationParameters.LevelTargetObjectReferences == null)
            {
                return false;
            }

            IObjectReference objectReference = levelLineApplicationParameters.LevelTargetObjectReferences.FirstOrDefault();
            if (objectReference == null)
            {
                return false;
            }

            if (!typeof(ILevelLineApplication).IsAssignableFrom(objectReference.RootType))
            {
                return false;
            }

            if (!typeof(ILevelTarget).IsAssignableFrom(objectReference.LeafType))
            {
                return false;
            }

            // The line is looked up in the query cache by the reference's root id, so the cache
            // must already hold level line applications. This is why the split command is
            // registered with a cache-preparing delegate.
            LevelLineApplication levelLineApplication = documentContext.QueryCache.LevelLineApplications.Find(objectReference.RootId);

            // A line with fewer than two setups leaves nothing to split off.
            if (levelLineApplication == null || levelLineApplication.LevelSetups.Count < 2)
            {
                return false;
            }

            // A target that has no technical point cannot serve as the split point.
            ILevelTarget levelTarget = objectReference.GetLeaf<ILevelTarget>(levelLineApplication);
            if (levelTarget?.TechnicalPoint == null)
            {
                return false;
            }

            // Example: for a line with three setups whose target is foresighted in setup 1, the
            // index is 1, which is neither -1 nor 2 (the last index), so the command is enabled.
            // Foresighted in setup 2 it would be disabled.
            int levelTargetSetupIndex = GetSplitIndex(levelLineApplication, levelTarget);
            if (levelTargetSetupIndex < 0)
            {
                return false;
            }

            if (levelTargetSetupIndex == levelLineApplication.LevelSetups.Count - 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Action for the turning point conversion; it only checks the license and the parameter
        /// type before delegating.
        /// </summary>
        private static void ConvertTurningPoints(object obj)
        {
            if (LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                if (obj is not LevelLineApplicationParameters levelLineApplicationParameters)
                {
                    return;
                }

                ConvertTurningPointsFromParameters(levelLineApplicationParameters);
            }
        }

        /// <summary>
        /// The caller has already verified the type, so the direct cast cannot fail on the route
        /// used here.
        /// </summary>
        private static void ConvertTurningPointsFromParameters(object commandParameters)
        {
            LevelLineApplicationParameters levelLineApplicationParameters = (LevelLineApplicationParameters)commandParameters;

            // ReSharper disable once SuggestVarOrType_SimpleTypes
            IDocumentContext? documentContext = levelLineApplicationParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext?.Perspective?.IsDisposed != false)
            {
                return;
            }

            // Exactly one source is used, in the same order CanConvertTurningPoints checks them;
            // when all three are null or empty nothing happens.
            if (levelLineApplicationParameters.ObjectProviders?.Any() == true)
            {
                ConvertTurningPointsFromLevelApplication(documentContext, levelLineApplicationParameters.ObjectProviders);
            }
            else if (levelLineApplicationParameters.LevelTargetObjectReferences?.Any() == true)
            {
                ConvertTurningPointsFromLevelTarget(documentContext, levelLineApplicationParameters.LevelTargetObjectReferences);
            }
            else if (levelLineApplicationParameters.LevelMeasurementObjectReferences?.Any() == true)
            {
                ConvertTurningPointsFromLevelMeasurement(documentContext, levelLineApplicationParameters.LevelMeasurementObjectReferences);
            }
        }

        /// <summary>
        /// Converts, within each selected line, every virtual technical point whose point id
        /// already has a library point. Each line is changed on a writable clone, and only the
        /// lines that actually changed become modify operations.
        /// </summary>
        private static void ConvertTurningPointsFromLevelApplication(object documentContext, IEnumerable<ObjectProvider<LevelLineApplication>> domainObjectProviders)
        {
            // ReSharper disable once InconsistentNaming
            IDocumentContext documentContext1 = (IDocumentContext)documentContext;
            if (domainObjectProviders == null)
            {
                return;
            }

            // Simple level trough lines are excluded from the conversion.
            ICollection<LevelLineApplication> levelLineApplications = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(domainObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext1.Resolver)).Where(l => l != null && l.Method != LevelMethod.SimpleLevelTrough));

            IQueryCache queryCache = documentContext1.QueryCache;

            // Point ids that already map to library technical points in the query cache; only
            // virtual points with one of these ids are converted.
            HashSet<string> technicalPointIdsMeasured = queryCache.AbstractPointToLibraryTechnicalPoints.Select(kvp => kvp.Key.PointId).ToHashSet();

            // ReSharper disable once SuggestVarOrType_SimpleTypes
            List<Operation> operationList = new();

            // The clone receives the edits while the original stays untouched, and the pair forms
            // the before/after state of the modify operation.
            foreach (LevelLineApplication levelLineApplication1 in levelLineApplications)
            {
                bool isToBeModified = false;
                // ReSharper disable once SuggestVarOrType_SimpleTypes
                LevelLineApplication levelLineApplication2 = levelLineApplication1.CreateWritableClone();
                // Each virtual point gets one new TechnicalPoint, which is shared by all
                // measurements that target it, so those measurements keep pointing at the same
                // point after conversion.
                foreach (VirtualTechnicalPoint virtualTechnicalPoint in levelLineApplication2.GetTechnicalPoints().OfType<VirtualTechnicalPoint>().Where(vtp => technicalPointIdsMeasured.Contains(vtp.PointId())))
                {
                    // ReSharper disable once SuggestVarOrType_SimpleTypes
                    List<ILevelMeasurement> relatedLevelMeasurements = levelLineApplication2.LevelSetups.SelectMany(s => s.Measurements).Where(m => virtualTechnicalPoint == m.TargetTechnicalPoint()).ToList();

                    // ReSharper disable once ConvertToUsingDeclaration
                    TechnicalPoint technicalPoint = new TechnicalPoint(virtualTechnicalPoint);
                    // The flag is set only when at least one measurement actually targets the
                    // virtual point, so lines with unused virtual points produce no operation.
                    foreach (ILevelMeasurement levelMeasurement in relatedLevelMeasurements)
                    {
                        levelMeasurement.Target.TechnicalPoint = technicalPoint;
                        if (!isToBeModified)
                        {
                            isToBeModified = true;
                        }
                    }
                }

                // Unchanged lines are dropped, so converting an already converted selection
                // records no history entry.
                if (isToBeModified)
                {
                    operationList.Add(Operation.Factory.NewModifyOperation(levelLineApplication1, levelLineApplication2));
                }
            }

            // All modified lines go to History.Do in one call as a single or composite operation.
            if (operationList.Count > 0)
            {
                documentContext1.Perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operationList));
            }
        }

        /// <summary>
        /// Converts the targets of the referenced measurements, grouped by root id so that several
        /// measurements under the same root share one clone. Line application roots and measure
        /// application roots are tracked in separate dictionaries of (before, after, modified)
        /// tuples, and modify operations are built for entries flagged as modified.
        /// </summary>
        private static void ConvertTurningPointsFromLevelMeasurement(object documentContext, IEnumerable<IObjectReference> objectReferences)
        {
            if (objectReferences == null)
            {
                return;
            }

            // The cast to string assumes root ids are strings; references whose leaf is not a
            // level measurement are dropped before grouping.
            IEnumerable<IGrouping<string, IObjectReference>> levelMeasurementReferences = from reference in objectReferences.Where(or => typeof(ILevelMeasurement).IsAssignableFrom(or.LeafType)) group reference by (string)reference.RootId;

            // ReSharper disable once SuggestVarOrType_Elsewhere
            Dictionary<string, (LevelLineApplication LevelLineApplicationBefore, LevelLineApplication LevelLineApplicationAfter, bool IsModified)> levelLineApplicationReferences = new();

            // ReSharper disable once SuggestVarOrType_Elsewhere
            Dictionary<string, (LevelMeasureApplication LevelMeasureApplicationBefore, LevelMeasureApplication LevelMeasureApplicationAfter, bool IsModified)> levelMeasureApplicationReferences = new();

            IQueryCache queryCache = ((IDocumentContext)documentContext).QueryCache;

            // A root key can appear in both dictionaries if the group mixes root types, since each
            // branch looks the key up in its own dictionary.
            foreach (IGrouping<string, IObjectReference> levelMeasurementReference in levelMeasurementReferences)
            {
                foreach (IObjectReference objectReference in levelMeasurementReference)
                {
                    // On first sight of a root, its application is found in the query cache and
                    // cloned; later references in the same group reuse that clone through the
                    // dictionary.
                    if (typeof(ILevelLineApplication).IsAssignableFrom(objectReference.RootType))
                    {
                        // ReSharper disable once SuggestVarOrType_Elsewhere
                        if (!levelLineApplicationReferences.TryGetValue(levelMeasurementReference.Key, out (LevelLineApplication LevelLineApplicationBefore, LevelLineApplication LevelLineApplicationAfter, bool IsModified) reference))
                        {
                            LevelLineApplication levelLineApplicationBefore = queryCache.LevelLineApplications.Find(levelMeasurementReference.Key);
                            if (levelLineApplicationBefore == null)
                            {
                                // A root id missing from the cache ends the whole method, so
                                // nothing is recorded, including edits already made to earlier
                                // clones.
                                return;
                            }

                            // ReSharper disable once SuggestVarOrType_SimpleTypes
                            LevelLineApplication levelLineApplicationAfter = levelLineApplicationBefore.CreateWritableClone();
                            reference = (levelLineApplicationBefore, levelLineApplicationAfter, false);

                            levelLineApplicationReferences.Add(levelMeasurementReference.Key, reference);
                        }

                        // The measurement is resolved against the clone, so the change lands on
                        // the after state and not on the cached original.
                        if (reference.LevelLineApplicationAfter != null)
                        {
                            ILevelMeasurement levelMeasurement = objectReference.GetLeaf<ILevelMeasurement>(reference.LevelLineApplicationAfter);
                            VirtualTechnicalPoint virtualTechnicalPoint = levelMeasurement?.TargetTechnicalPoint() as VirtualTechnicalPoint;
                            if (virtualTechnicalPoint != null)
                            {
                                // ReSharper disable once SuggestVarOrType_SimpleTypes
                                List<ILevelMeasurement> relatedLevelMeasurements = reference.LevelLineApplicationAfter.LevelSetups.SelectMany(ls => ls.Measurements).Where(m => virtualTechnicalPoint == m.TargetTechnicalPoint()).ToList();
                                // Every measurement in the line that targets the same virtual
                                // point is retargeted to one new TechnicalPoint, not only the
                                // referenced measurement.
                                if (relatedLevelMeasurements.Count != 0)
                                {
                                    reference.IsModified = true;

                                    // ReSharper disable once ConvertToUsingDeclaration
                                    TechnicalPoint technicalPoint = new TechnicalPoint(virtualTechnicalPoint);
                                    foreach (ILevelMeasurement relatedLevelMeasurement in relatedLevelMeasurements)
                                    {
                                        relatedLevelMeasurement.Target.TechnicalPoint = technicalPoint;
                                    }

                                    // The tuple is a value type, so setting IsModified changed
                                    // only the local copy; writing it back keeps the flag for the
                                    // operation pass below.
                                    levelLineApplicationReferences[levelMeasurementReference.Key] = reference;
                                }
                            }
                        }
                    }
                    else if (typeof(ILevelMeasureApplication).IsAssignableFrom(objectReference.RootType))
                    {
                        // ReSharper disable once SuggestVarOrType_Elsewhere

                        if (!levelMeasureApplicationReferences.TryGetValue(levelMeasurementReference.Key, out (LevelMeasureApplication LevelMeasureApplicationBefore, LevelMeasureApplication LevelMeasureApplicationAfter, bool IsModified) reference))
                        {
                            // Level measure applications are looked up in their own cache
                            // collection but follow the same clone-on-first-sight scheme.
                            LevelMeasureApplication levelMeasureApplicationBefore = queryCache.LevelMeasureApplications.Find(levelMeasurementReference.Key);
                            if (levelMeasureApplicationBefore == null)
                            {
                                return;
                            }

                            // ReSharper disable once SuggestVarOrType_SimpleTypes
                            LevelMeasureApplication levelMeasureApplicationAfter = levelMeasureApplicationBefore.CreateWritableClone();
                            reference = (levelMeasureApplicationBefore, levelMeasureApplicationAfter, false);

                            levelMeasureApplicationReferences.Add(levelMeasurementReference.Key, reference);
                        }

                        // In this branch only the referenced measurement is retargeted; other
                        // measurements on the same virtual point are left as they are.
                        if (reference.LevelMeasureApplicationAfter != null)
                        {
                            ILevelMeasurement levelMeasurement = objectReference.GetLeaf<ILevelMeasurement>(reference.LevelMeasureApplicationAfter);
                            VirtualTechnicalPoint virtualTechnicalPoint = levelMeasurement?.TargetTechnicalPoint() as VirtualTechnicalPoint;
                            if (virtualTechnicalPoint != null)
                            {
                                // The tuple is written back before retargeting, since IsModified
                                // on the local copy would otherwise be lost; the retargeting
                                // itself changes the clone held by reference.
                                reference.IsModified = true;
                                levelMeasureApplicationReferences[levelMeasurementReference.Key] = reference;
                                levelMeasurement.Target.TechnicalPoint = new TechnicalPoint(virtualTechnicalPoint);
                            }
                        }
                    }
                }
            }

            // ReSharper disable once SuggestVarOrType_SimpleTypes
            List<Operation> operationList = new();

            // Only entries whose flag was written back produce operations; clones that were never
            // changed are discarded.
            foreach ((LevelLineApplication levelLineApplicationBefore, LevelLineApplication levelLineApplicationAfter, bool isToBeModified) in levelLineApplicationReferences.Values)
            {
                if (isToBeModified)
                {
                    operationList.Add(Operation.Factory.NewModifyOperation(levelLineApplicationBefore, levelLineApplicationAfter));
                }
            }

            // After the line application operations, modify operations for measure applications
            // are appended, and both kinds go to History.Do in the one call below.
            foreach ((LevelMeasureApplication levelMeasureApplicationBefore, LevelMeasureApplication levelMeasureApplicationAfter, bool isToBeModified) in levelMeasureApplicationReferences.Values)
            {
                if (isToBeModified)
                {
                    operationList.Add(Operation.Factory.NewModifyOperation(levelMeasureApplicationBefore, levelMeasureApplicationAfter));
                }
            }

            ((IDocumentContext)documentContext).Perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operationList));
        }

        /// <summary>
        /// Converts the virtual points behind the selected level targets. Only the first
        /// reference's root line is looked up and cloned, and every reference in the list is
        /// resolved against that one clone, so a single modify operation covers the whole
        /// conversion.
        /// </summary>
        private static void ConvertTurningPointsFromLevelTarget(object documentContext, IEnumerable<IObjectReference> objectReferences)
        {
            if (objectReferences == null)
            {
                return;
            }

            // ReSharper disable once SuggestVarOrType_SimpleTypes
            List<IObjectReference> levelTargetReferences = objectReferences.Where(or => typeof(ILevelLineApplication).IsAssignableFrom(or.RootType) && typeof(ILevelTarget).IsAssignableFrom(or.LeafType)).ToList();
            if (levelTargetReferences.Count == 0)
            {
                return;
            }

            // The line application collection of the query cache, used to find the root line by
            // id.
            Alrinor.Sprout.Model.Cache.ICollectionCacheRule<LevelLineApplication> levelLineApplications = ((IDocumentContext)documentContext).QueryCache.LevelLineApplications;

            // The list is non-empty and already filtered on both types, so this check only repeats
            // the filter for the first element.
            IObjectReference levelTargetReference = levelTargetReferences.FirstOrDefault();
            if (levelTargetReference is null || !typeof(ILevelLineApplication).IsAssignableFrom(levelTargetReference.RootType) || !typeof(ILevelTarget).IsAssignableFrom(levelTargetReference.LeafType))
            {
                return;
            }

            // A root id unknown to the cache ends the conversion without changes.
            LevelLineApplication levelLineApplicationBefore = levelLineApplications.Find(levelTargetReference.RootId);
            if (levelLineApplicationBefore == null)
            {
                return;
            }

            bool isToBeModified = false;

            // ReSharper disable once SuggestVarOrType_SimpleTypes
            LevelLineApplication levelLineApplicationAfter = levelLineApplicationBefore.CreateWritableClone();

            // A reference whose leaf does not resolve on this clone, or whose target is already a
            // real point, is skipped.
            foreach (IObjectReference levelTargetReference_1 in levelTargetReferences)
            {
                VirtualTechnicalPoint virtualTechnicalPoint = levelTargetReference_1.GetLeaf<ILevelTarget>(levelLineApplicationAfter)?.TechnicalPoint as VirtualTechnicalPoint;
                if (virtualTechnicalPoint != null)
                {
                    // ReSharper disable once SuggestVarOrType_SimpleTypes
                    List<ILevelMeasurement> relatedLevelMeasurements = levelLineApplicationAfter.LevelSetups.SelectMany(ls => ls.Measurements).Where(m => virtualTechnicalPoint == m.TargetTechnicalPoint()).ToList();
                    // All measurements targeting the virtual point, anywhere in the line, are
                    // moved to the one new real point, which keeps them pointing at the same
                    // point.
                    if (relatedLevelMeasurements.Count != 0)
                    {
                        // ReSharper disable once ConvertToUsingDeclaration
                        TechnicalPoint realTechnicalPoint = new TechnicalPoint(virtualTechnicalPoint);

                        if (!isToBeModified)
                        {
                            isToBeModified = true;
                        }

                        foreach (ILevelMeasurement relatedLevelMeasurement in relatedLevelMeasurements)
                        {
                            relatedLevelMeasurement.Target.TechnicalPoint = realTechnicalPoint;
                        }
                    }
                }
            }

            // If no reference led to a change, no operation is recorded.
            if (isToBeModified)
            {
                ((IDocumentContext)documentContext).Perspective.Catalog.History.Do(Operation.Factory.NewModifyOperation(levelLineApplicationBefore, levelLineApplicationAfter));
            }
        }

        /// <summary>
        /// Returns the index of the first setup containing a foresight measurement whose target
        /// equals the given target, or -1 when none does. Setups are scanned in order, so a target
        /// foresighted in several setups reports the earliest.
        /// </summary>
        private static int GetSplitIndex(object levelLineApplication, object levelTarget)
        {
            // ReSharper disable once InconsistentNaming
            ILevelLineApplication levelLineApplication1 = (ILevelLineApplication)levelLineApplication;

            // ReSharper disable once InconsistentNaming
            ILevelTarget levelTarget1 = (ILevelTarget)levelTarget;
            for (int i = 0; i < levelLineApplication1.LevelSetups.Count; i++)
            {
                // Only foresight measurements count; a target seen solely as a backsight gives -1
                // and disables splitting.
                if (levelLineApplication1.LevelSetups[i].Measurements.Any(levelMeasurement => levelMeasurement.IsForesightMeasurement() && levelTarget1.Equals(levelMeasurement.Target)))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Action for joining: collects the selected lines, minus simple level troughs, and hands
        /// them to one JoinLevelLineOperation. Which lines join onto which is left to that
        /// operation.
        /// </summary>
        private static void JoinLevelLines(object obj)
        {
            if (LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                if (obj is not LevelLineApplicationParameters commandParameters)
                {
                    return;
                }

                // ReSharper disable once SuggestVarOrType_SimpleTypes
                IDocumentContext? documentContext = commandParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
                if (documentContext?.Perspective?.IsDisposed != false)
                {
                    return;
                }

                if (commandParameters.ObjectProviders == null)
                {
                    return;
                }

                // ReSharper disable once SuggestVarOrType_SimpleTypes
                EntitySet<LevelLineApplication> levelLineApplications = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(commandParameters.ObjectProviders.WhereNotNull().Select(domainObjectProvider => domainObjectProvider.GetObject(documentContext.Resolver)).Where(l => l != null && l.Method != LevelMethod.SimpleLevelTrough));

                // An empty selection after filtering records nothing.
                if (levelLineApplications.Count == 0)
                {
                    return;
                }

                documentContext.Catalog.History.Do(new JoinLevelLineOperation(levelLineApplications));
            }
        }

        /// <summary>
        /// Each command is registered under its key with an execute and a can-execute delegate and
        /// is then hooked to selection changes, so its enabled state is recomputed whenever the
        /// selection changes.
        /// </summary>
        private static void RegisterCommands()
        {
            // The first three commands are registered with the execute and can-execute delegates
            // alone.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.ConvertTurningPointsToLibraryPoints, ConvertTurningPoints, CanConvertTurningPoints));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.ResetHeightsLevelLine, ResetHeightsLevelLines, CanResetHeightsLevelLines));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.ReverseLevelLine, ReverseLevelLines, CanReverseLevelLines));
            // Join and split take two extra delegates handed to AsyncCommandParametersHelper: one
            // touches the query cache's level line applications, the other reports whether that
            // collection IsCreated. Both CanJoinLevelLines and CanSplitLevelLine read that cache
            // collection.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister("JoinLevelLine", JoinLevelLines, CanJoinLevelLines, async (o, c) => await AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.LevelLineApplications.Any()), o => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.LevelLineApplications.IsCreated)));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister("SplitLevelLine", SplitLevelLine, CanSplitLevelLine, async (o, c) => await AsyncCommandParametersHelper.PrepareCanExecute(o, c, q => q.LevelLineApplications.Any()), o => AsyncCommandParametersHelper.IsCanExecutePrepared(o, q => q.LevelLineApplications.IsCreated)));
        }

        /// <summary>
        /// Action for reversing: every selected line that passes the same filter as
        /// CanReverseLevelLines gets its own ReverseLevelLineOperation.
        /// </summary>
        private static void ReverseLevelLines(object obj)
        {
            if (LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                if (obj is not LevelLineApplicationParameters commandParameters)
                {
                    return;
                }

                // ReSharper disable once SuggestVarOrType_SimpleTypes
                IDocumentContext? documentContext = commandParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
                if (documentContext?.Perspective?.IsDisposed != false)
                {
                    return;
                }

                if (commandParameters.ObjectProviders == null)
                {
                    return;
                }

                // ReSharper disable once SuggestVarOrType_SimpleTypes
                EntitySet<LevelLineApplication>? levelLineApplications = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(commandParameters.ObjectProviders.WhereNotNull().Select(dop => dop.GetObject(documentContext.Resolver)).Where(l => l != null && l.Method != LevelMethod.SimpleLevelTrough && l.Method != LevelMethod.Unknown && !l.IsLoop()));

                if (levelLineApplications == null || levelLineApplications.Count <= 0)
                {
                    return;
                }

                // The per-line operations are combined by NewSingleOrCompositeOperation and
                // recorded in one History.Do call.
                documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(levelLineApplications.Select(levelLineApplication => new ReverseLevelLineOperation(levelLineApplication))));
            }
        }

        /// <summary>
        /// Action for resetting heights: selects lines with an adjusted result and at least one
        /// setup, as CanResetHeightsLevelLines does, and records one ResetLevelLineOperation per
        /// line in one History.Do call.
        /// </summary>
        private static void ResetHeightsLevelLines(object obj)
        {
            if (LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Processing_Level) is false)
            {
                return;
            }

            if (obj is not LevelLineApplicationParameters commandParameters)
            {
                return;
            }

            IDocumentContext? documentContext = commandParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext?.Perspective?.IsDisposed != false)
            {
                return;
            }

            if (commandParameters.ObjectProviders == null)
            {
                return;
            }

            // Lines without a result, or whose balance method is not adjusted, are dropped here,
            // so a mixed selection resets only the adjusted lines.
            EntitySet<LevelLineApplication>? levelLineApplications = Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(commandParameters.ObjectProviders.WhereNotNull().Select(dop => dop.GetObject(documentContext.Resolver)).Where(application => application?.Result != null && application.Result.UsedBalanceMethod.IsAdjusted() && application.LevelSetups.Count > 0));

            if (levelLineApplications.Count <= 0)
            {
                return;
            }

            documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(levelLineApplications.Select(levelLineApplication => new ResetLevelLineOperation(levelLineApplication))));
        }

        /// <summary>
        /// Action for splitting; it repeats the structural checks of CanSplitLevelLine on the first
        /// target reference before creating the operation.
        /// </summary>
        private static void SplitLevelLine(object obj)
        {
            if (!LicenseManager.Instance.TryCheckOut(Branding.Product.Features.Processing_Level))
            {
                return;
            }

            if (obj is not LevelLineApplicationParameters commandParameters)
            {
                return;
            }

            IDocumentContext documentContext = commandParameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();
            if (documentContext?.Perspective?.IsDisposed != false)
            {
                return;
            }

            IEnumerable<IObjectReference>? levelTargetObjectReferences = commandParameters.LevelTargetObjectReferences;
            if (levelTargetObjectReferences == null)
            {
                return;
            }

            IObjectReference? levelTargetObjectReference = levelTargetObjectReferences.FirstOrDefault();
            if (levelTargetObjectReference == null)
            {
                return;
            }

            if (!typeof(ILevelLineApplication).IsAssignableFrom(levelTargetObjectReference.RootType))
            {
                return;
            }

            if (!typeof(ILevelTarget).IsAssignableFrom(levelTargetObjectReference.LeafType))
            {
                return;
            }

            // The line comes from the query cache by root id, as in the predicate, so the same
            // cache requirement applies.
            LevelLineApplication? levelLineApplication = documentContext.QueryCache.LevelLineApplications.Find(levelTargetObjectReference.RootId);

            // Fewer than two setups leaves nothing to split, so the call returns without recording
            // anything.
            if (levelLineApplication == null || levelLineApplication.LevelSetups.Count < 2)
            {
                return;
            }

            ILevelTarget? levelTarget = levelTargetObjectReference.GetLeaf<ILevelTarget>(levelLineApplication);
            if (levelTarget?.TechnicalPoint == null)
            {
                return;
            }

            // The new line's id is built by the perspective's name builder from the original line
            // id, so the split-off part gets a name derived from its source. The choice of split
            // setup is left to SplitLevelLineOperation.
            documentContext.Catalog.History.Do(new SplitLevelLineOperation(levelLineApplication, levelTarget, documentContext.Perspective.NameBuilder.CreateNewSplittedLevelLineId(levelLineApplication.LineId)));
        }
    }
}
