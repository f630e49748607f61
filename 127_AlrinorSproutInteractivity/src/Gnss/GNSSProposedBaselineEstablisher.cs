/*
 * Builds proposed GNSS baselines from pairs of overlapping control intervals in the active
 * project's query cache and publishes them to a shape manager and to listeners. Model-change,
 * shape-manager and project-activation events lead into Refresh. Refresh either rebuilds
 * everything through EstablishProposedBaselines, which resolves a priori positions with
 * GetAprioriPoint and ToWGS84Cartesian, or only reruns ApplyProcessingConfiguration.
 * ApplyProcessingConfiguration assigns processing tools and directions, sorts the result and
 * resets the lazily built per-point mapping. The baseline collections are shared state guarded by
 * syncRoot. Nothing is computed until a project activation has set the perspective. The same
 * baselines are also served by id to the project's object reference resolver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.KdTree;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Interactivity.Gnss
{
    public sealed class GNSSProposedBaselineEstablisher : IGNSSProposedBaselineEstablisher, 
                                                          IObjectReferenceResolver, 
                                                          IHandle<ModelClearedEventArgs>, 
                                                          IWeakEventListener<ProjectDeactivatingEventArgs>, 
                                                          IWeakEventListener<ProjectActivatingEventArgs>, 
                                                          IHandle<ModelChangedEventArgs>,
                                                          IDisposable
    {
        #region Types
        
        #region GNSSProposedBaselineComparer
        
        /// <summary>
        /// Orders proposed baselines first by processing tool and then by ascending occupation time
        /// of their position; the sorted list behind ProposedBaselines uses this order.
        /// </summary>
        private sealed class GNSSProposedBaselineComparer : IComparer<GNSSProposedBaseline>
        {
            #region Class members

            /// <summary>
            /// Shared stateless instance, passed to List.Sort in ApplyProcessingConfiguration.
            /// </summary>
            public static GNSSProposedBaselineComparer Instance { get; } = new GNSSProposedBaselineComparer();
            #endregion

            #region Instance interface
            
            #region IComparer<GNSSProposedBaseline> Members

            /// <summary>
            /// Tool ranking when tools differ: an Unknown x sorts after y, an MDB x sorts before y,
            /// and a BAE x sorts before an Unknown y and after anything else. For example, x = BAE
            /// and y = MDB returns 1. If x has some other tool, such as Manual, no rule matches and
            /// the occupation times decide, as they do when both tools are equal.
            /// </summary>
            public int Compare(GNSSProposedBaseline x, GNSSProposedBaseline y)
            {
                // first criteria: ProcessingTool -> MDB < BAE < None
                if (x.ProcessingTool != y.ProcessingTool)
                {
                    var xProcessingTool = x.ProcessingTool;
                    if (xProcessingTool == ProcessingTool.Unknown)
                    {
                        return 1;
                    }

                    if (xProcessingTool == ProcessingTool.MDB)
                    {
                        return -1;
                    }

                    if (xProcessingTool == ProcessingTool.BAE)
                    {
                        if (y.ProcessingTool == ProcessingTool.Unknown)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }

                // last criteria: Occupation time
                var xOccupationTime = x.Position.OccupationTime;
                return xOccupationTime.CompareTo(y.Position.OccupationTime);
            }
            #endregion
            #endregion
        }
        #endregion
        
        #endregion
        
        #region Public Events

        /// <summary>
        /// Raised after a full rebuild through Refresh(true).
        /// </summary>
        public event EventHandler<EventArgs> ProposedBaselinesEstablished;
        
        /// <summary>
        /// Raised after Refresh(false) reapplies the processing configuration, and by Clear when it
        /// removed at least one baseline.
        /// </summary>
        public event EventHandler<EventArgs> ProposedBaselinesRefreshed;
        #endregion

        #region Public Properties

        /// <summary>
        /// Built on first read after each ResetMapping, so it always reflects the baselines as of
        /// the last rebuild or reconfiguration.
        /// </summary>
        public IReadOnlyDictionary<IAbstractPoint, ISet<GNSSProposedBaseline>> AbstractPointToGNSSProposedBaseline
        {
            get
            {
                return this.abstractPointToGNSSProposedBaseline.Value;
            }
        }

        /// <summary>
        /// Returns the internal sorted list itself rather than a copy, which is why Refresh and
        /// Clear take a ToList snapshot before changing it.
        /// </summary>
        public IEnumerable<GNSSProposedBaseline> ProposedBaselines
        {
            get
            {
                return this.orderedProposedBaselines;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Dereferences perspective without a null check; it is reached only through Refresh, which
        /// returns early while perspective is null.
        /// </summary>
        private IGNSSSettings GNSSSettings
        {
            get
            {
                return this.perspective.GNSSSettings.Current;
            }
        }

        private bool IsLayerVisible
        {
            get
            {
                return this.perspective.LayerProvider.IsLayerVisible(Workspace.PredefinedLayers.GNSSChainLayerId);
            }
        }

        private IQueryCache QueryCache
        {
            get
            {
                return this.perspective.QueryCache;
            }
        }

        private ITransformationSetProvider TransformationSetProvider
        {
            get
            {
                return this.perspective.TransformationSetProvider;
            }
        }
        #endregion
        
        #region Methods
        
        #region Private Methods

        /// <summary>
        /// Returns true when the message's "Settings" differences include a change to a property
        /// named GNSSSettings. It returns false when ModifiedSettings is null or has no "Settings"
        /// entry. The cast throws if message is not a PersistenceCatalogEventArgs.
        /// </summary>
        private static bool IsGNSSProcessingParametersModified(object message)
        {
            var modifiedSettings = ((PersistenceCatalogEventArgs)message).ModifiedSettings;
            if (modifiedSettings != null)
            {
                List<DomainObjectDifference> added;
                if (modifiedSettings.TryGetValue("Settings", out added))
                {
                    return added.Any(s => s.ModifiedProperty.Property.Name == "GNSSSettings");
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as one "Layers" difference concerns the GNSS chain layer or the
        /// proposed-baselines layer. The layer is taken from the old instance, falling back to the
        /// new one, so additions, removals and edits are all detected. Differences that are not
        /// predefined layers are skipped.
        /// </summary>
        private static bool IsLayerModified(object message)
        {
            var modifiedSettings = ((PersistenceCatalogEventArgs)message).ModifiedSettings;
            if (modifiedSettings != null)
            {
                List<DomainObjectDifference> added;
                if (modifiedSettings.TryGetValue("Layers", out added))
                {
                    foreach (var domainObjectDifference in added)
                    {
                        var layer = (domainObjectDifference.OldInstance as IPredefinedLayer) ?? (domainObjectDifference.NewInstance as IPredefinedLayer);
                        if (layer == null)
                        {
                            continue;
                        }

                        if (string.Equals(Workspace.PredefinedLayers.GNSSChainLayerId, layer.Id) ||
                            string.Equals(Workspace.PredefinedLayers.GNSSProposedBaselinesLayerId, layer.Id))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the same "Settings"/GNSSSettings test as IsGNSSProcessingParametersModified and
        /// has the same cast requirement.
        /// </summary>
        private static bool IsProcessingConfigurationModified(object message)
        {
            var modifiedSettings = ((PersistenceCatalogEventArgs)message).ModifiedSettings;
            if (modifiedSettings != null)
            {
                List<DomainObjectDifference> added;
                if (modifiedSettings.TryGetValue("Settings", out added))
                {
                    return added.Any(s => s.ModifiedProperty.Property.Name == "GNSSSettings");
                }
            }

            return false;
        }

        /// <summary>
        /// Reassigns processing tools and directions for all current baselines from the project's
        /// processing selection, then rebuilds the sorted list. Every tool is first reset to
        /// Unknown, so only the current selection counts. The Manual/MDB pass runs before the BAE
        /// pass because the BAE pass also accepts setups that the MDB pass has just used.
        /// </summary>
        private void ApplyProcessingConfiguration()
        {
            this.proposedBaselines.ForEach(kv => kv.Value.ProcessingTool = ProcessingTool.Unknown);

            // Maps each tool to the instrument setups selected for it, including setups reached
            // indirectly through a selected interval or track.
            var referencedInstrumentSetups = new Dictionary<ProcessingTool, EntitySet<IGNSSInstrumentSetup>>();
            // When settings, configuration or selection is missing, every baseline stays Unknown
            // but is still sorted below.
            var processingSelection = this.GNSSSettings?.ProcessingConfiguration?.ProcessingSelection;
            if (processingSelection != null)
            {
                var queryCache = this.QueryCache;
                foreach (var processingEntry in processingSelection)
                {
                    // One selection value is folded into MDB, so both selection values are treated
                    // as the same tool from here on.
                    var tool = processingEntry.Value == ProcessingTool.Trimble ? ProcessingTool.MDB : processingEntry.Value;

                    // A selection key is looked up first as a setup id, then as an interval id,
                    // then as a track id. The first match wins and the remaining lookups are
                    // skipped.
                    var instrumentSetup = queryCache.GNSSInstrumentSetups.Find(processingEntry.Key);
                    if (instrumentSetup != null)
                    {
                        // The Add overload creates the per-tool set through the factory on first
                        // use, so tools with no resolved setups never get an entry.
                        referencedInstrumentSetups.Add(tool, t => new EntitySet<IGNSSInstrumentSetup>(), (IGNSSInstrumentSetup)instrumentSetup);
                        continue;
                    }

                    var interval = queryCache.GNSSIntervals.Find(processingEntry.Key);
                    if (interval != null)
                    {
                        foreach (IGNSSInstrumentSetup gnssInstrumentSetup in queryCache.GNSSIntervalToGNSSInstrumentSetups[interval])
                        {
                            referencedInstrumentSetups.Add(tool, t => new EntitySet<IGNSSInstrumentSetup>(), gnssInstrumentSetup);
                        }
                        continue;
                    }

                    var track = queryCache.GNSSTracks.Find(processingEntry.Key);
                    if (track != null)
                    {
                        foreach (IGNSSInstrumentSetup gnssInstrumentSetup in queryCache.GNSSTrackToGNSSInstrumentSetups[track])
                        {
                            referencedInstrumentSetups.Add(tool, t => new EntitySet<IGNSSInstrumentSetup>(), gnssInstrumentSetup);
                        }
                    }
                }

                var usedInstrumentSetups = new EntitySet<IGNSSInstrumentSetup>();
                // MDB is assigned only when the selection contains both Manual and MDB setups, and
                // only to baselines that join a Manual setup with an MDB setup.
                if (referencedInstrumentSetups.TryGetValue(ProcessingTool.Manual, out var manualSetups) &&
                    referencedInstrumentSetups.TryGetValue(ProcessingTool.MDB, out var mdbSetups))
                {
                    // Setups are visited in order of occupation start. ToList snapshots the set
                    // before the loop body runs.
                    foreach (var setup in manualSetups.OrderBy(s => s.StartOfOccupation).ToList())
                    {
                        if (!this.proposedBaselineMapping.TryGetValue(setup, out var setupBaselines))
                        {
                            continue;
                        }

                        // Only baselines that are still Unknown are handled, so a baseline reached
                        // from both of its setups is assigned once.
                        foreach (var baseline in setupBaselines.Where(bl => bl.ProcessingTool == ProcessingTool.Unknown))
                        {
                            var sourceSetup = baseline.Position.SourceGNSSInstrumentSetup();
                            var targetSetup = baseline.Position.TargetGNSSInstrumentSetup();
                            // Keeps or flips the direction so that the Manual setup is the source
                            // and the MDB setup is the target.
                            if (manualSetups.Contains(sourceSetup) && mdbSetups.Contains(targetSetup))
                            {
                                baseline.ProcessingTool = ProcessingTool.MDB;
                            }
                            else if (mdbSetups.Contains(sourceSetup) && manualSetups.Contains(targetSetup))
                            {
                                baseline.Reverse();
                                baseline.ProcessingTool = ProcessingTool.MDB;
                            }

                            // Endpoints of MDB baselines are recorded so the BAE pass can pair BAE
                            // setups with them.
                            if (baseline.ProcessingTool == ProcessingTool.MDB)
                            {
                                usedInstrumentSetups.Add(sourceSetup);
                                usedInstrumentSetups.Add(targetSetup);
                            }
                        }
                    }
                }

                if (referencedInstrumentSetups.TryGetValue(ProcessingTool.BAE, out var baeSetups))
                {
                    // Candidates are the BAE setups plus the setups already used by MDB baselines.
                    var candidateSetups = new EntitySet<IGNSSInstrumentSetup>(baeSetups);
                    candidateSetups.AddRange(usedInstrumentSetups);
                    foreach (var setup in candidateSetups.OrderBy(s => s.StartOfOccupation).ToList())
                    {
                        if (!this.proposedBaselineMapping.TryGetValue(setup, out var setupBaselines))
                        {
                            continue;
                        }

                        foreach (var baseline in setupBaselines.Where(bl => bl.ProcessingTool == ProcessingTool.Unknown))
                        {
                            var sourceSetup = baseline.Position.SourceGNSSInstrumentSetup();
                            var targetSetup = baseline.Position.TargetGNSSInstrumentSetup();
                            if (!candidateSetups.Contains(sourceSetup) || !candidateSetups.Contains(targetSetup))
                            {
                                continue;
                            }

                            if (!baeSetups.Contains(sourceSetup) && !baeSetups.Contains(targetSetup))
                            {
                                continue;
                            }

                            baseline.ProcessingTool = ProcessingTool.BAE;
                            // Reverse is called when the target carries VRS info or when the
                            // source's point role ranks below the target's.
                            if (targetSetup.VRSInfo != null ||
                                sourceSetup.TechnicalPoint.PointRole.IsLessThan(targetSetup.TechnicalPoint.PointRole))
                            {
                                baseline.Reverse();
                            }
                        }
                    }
                }
            }

            // The list is cleared before Capacity is set, so the new capacity is never below
            // Count, which List would reject.
            this.orderedProposedBaselines.Clear();
            this.orderedProposedBaselines.Capacity = this.proposedBaselines.Count;
            this.orderedProposedBaselines.AddRange(this.proposedBaselines.Values);
            this.orderedProposedBaselines.Sort(GNSSProposedBaselineComparer.Instance);
            // Drops the cached point mapping because directions may have changed, and the mapping
            // keys on the source point.
            this.ResetMapping();
        }

        /// <summary>
        /// Groups the current baselines by the abstract point of their source end. Baselines whose
        /// source has no abstract point, or only a transient one, are left out.
        /// </summary>
        private IReadOnlyDictionary<IAbstractPoint, ISet<GNSSProposedBaseline>> BuildAbstractPointToGNSSProposedBaseline()
        {
            var abstractPointToProposedBaselines = new EntityDictionary<IAbstractPoint, ISet<GNSSProposedBaseline>>();
            foreach (var proposedBaseline in this.ProposedBaselines)
            {
                var abstractPoint = proposedBaseline.Position.SourceAbstractPoint();
                if (abstractPoint != null && !abstractPoint.IsTransient())
                {
                    abstractPointToProposedBaselines.Add(abstractPoint, a => new IdentifyableSet<GNSSProposedBaseline>(), proposedBaseline);
                }
            }

            return new ReadOnlyDictionary<IAbstractPoint, ISet<GNSSProposedBaseline>>(abstractPointToProposedBaselines, new IdentifyableSet<GNSSProposedBaseline>());
        }

        /// <summary>
        /// Empties every baseline collection and tells the render cache, the shape manager and
        /// listeners about the removed baselines. When there were no baselines, only the mapping is
        /// reset and no event is raised.
        /// </summary>
        private void Clear()
        {
            // Snapshot taken before clearing, so the removed baselines can still be handed to the
            // cache and the shape manager afterwards.
            var proposedBaselines = this.ProposedBaselines.ToList();
            if (proposedBaselines.Count > 0)
            {
                lock (this.syncRoot)
                {
                    this.proposedBaselines.Clear();
                    this.proposedBaselineLookup.Clear();
                    this.proposedBaselineMapping.Clear();
                    this.orderedProposedBaselines.Clear();
                }

                // perspective may already be null here, as in the project-deactivation path; the
                // representation cache is then skipped.
                this.perspective?.RepresentationProvider.ClearCache(proposedBaselines);
                this.shapeManager.UpdateShapes(null, null, proposedBaselines);

                var handler = this.ProposedBaselinesRefreshed;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }

            this.ResetMapping();
        }

        /// <summary>
        /// Rebuilds the proposed baselines from scratch. It must run inside Refresh's lock with
        /// perspective set. orderedProposedBaselines is not cleared here because
        /// ApplyProcessingConfiguration at the end rebuilds it.
        /// </summary>
        private void EstablishProposedBaselines()
        {
            var queryCache = this.QueryCache;
            this.perspective.RepresentationProvider.ClearCache(this.proposedBaselines.Values);
            this.proposedBaselines.Clear();
            this.proposedBaselineLookup.Clear();
            this.proposedBaselineMapping.Clear();

            // positionCache holds one tree per abstract point id, so setups at a matching position
            // of the same point share one virtual point. aprioriPositions memoizes the result per
            // setup for this run. matchingIntervalPairs uses a symmetric comparer, so (a, b) and
            // (b, a) count as the same pair.
            var positionCache = new Dictionary<string, Point3KdTree<ITechnicalPoint>>();
            var aprioriPositions = new EntityDictionary<ISetup, ITechnicalPoint>();
            var matchingIntervalPairs = new HashSet<Pair<string>>(Alrinor.Sprout.Utility.Comparer.SymmetricPairComparer<string>.Instance);

            // Create a list of interval pairs which already have a computed baseline
            var baselines = queryCache.GNSSBaselines.Where(bl => bl.Source is GNSSInstrumentSetupEntity &&
                                                                 bl.TargetGNSSInstrumentSetup() is GNSSInstrumentSetupEntity &&
                                                                 bl.TargetTechnicalPoint().IsGnssMeasuredPP());
            // Records interval pairs that already have a computed baseline to a control interval
            // with observations, so they can be skipped unless recomputation is requested.
            foreach (var baseline in baselines)
            {
                var sourceInterval = baseline.SourceGNSSInstrumentSetup().Interval;
                var targetInterval = baseline.TargetGNSSInstrumentSetup().Interval;
                if (sourceInterval == null || targetInterval == null)
                {
                    continue;
                }

                if (targetInterval.OccupationKind != OccupationKind.Control || targetInterval.Track?.Observations == null)
                {
                    continue;
                }

                matchingIntervalPairs.Add(new Pair<string>(sourceInterval.Id(), targetInterval.Id()));
            }

            // Candidates are control intervals that have observations, sorted by occupation start,
            // so in each pair the first interval starts no later than the second.
            var orderedGnssIntervals = queryCache.GNSSIntervals.Where(interval => interval.OccupationKind == OccupationKind.Control && interval.Track?.Observations != null)
                                                               .OrderBy(interval => interval.StartOfOccupation)
                                                               .ToList();

            var settings = this.GNSSSettings;

            // Get processing parameters from Project settings. If they are missing we create new ones.
            IGNSSProcessingParameters processingParameters = settings?.ProcessingParameters ?? new GNSSProcessingParameters();

            // Visits each unordered pair once (j > i). With 4 intervals that is 6 pairs, each then
            // filtered by the checks below.
            for (int i = 0; i < orderedGnssIntervals.Count; i++)
            {
                for (int j = i + 1; j < orderedGnssIntervals.Count; j++)
                {
                    var firstGnssInterval = orderedGnssIntervals[i];
                    var secondGnssInterval = orderedGnssIntervals[j];

                    // Pairs whose common time is shorter than MinTimeForCommonData are dropped
                    // before any position work is done.
                    if (firstGnssInterval.Overlap(secondGnssInterval) < processingParameters.MinTimeForCommonData)
                        continue;

                    // The first setup of each interval is cloned, and the chosen technical point
                    // is later set on the clone rather than on the setup from the cache.
                    var n = queryCache.GNSSIntervalToGNSSInstrumentSetups[firstGnssInterval].FirstOrDefault().Clone();
                    var controlPoint = this.GetAprioriPoint(positionCache, aprioriPositions, firstGnssInterval.Track, n);
                    var m = queryCache.GNSSIntervalToGNSSInstrumentSetups[secondGnssInterval].FirstOrDefault().Clone();
                    var referencePoint = this.GetAprioriPoint(positionCache, aprioriPositions, secondGnssInterval.Track, m);

                    if (controlPoint == null || referencePoint == null)
                    {
                        continue;
                    }

                    // A pair where both setups carry VRS info is never proposed.
                    if (n.VRSInfo != null && m.VRSInfo != null)
                    {
                        continue;
                    }

                    if (!processingParameters.RecomputeAlreadyComputedBaselines &&
                        matchingIntervalPairs.Contains(new Pair<string>(firstGnssInterval.Id, secondGnssInterval.Id)))
                    {
                        continue;
                    }

                    if (!processingParameters.ComputeBaselinesBetweenControlPoints && controlPoint.IsControl() && referencePoint.IsControl())
                    {
                        continue;
                    }

                    n.TechnicalPoint = controlPoint;
                    m.TechnicalPoint = referencePoint;
                    var baseline = GNSSProposedBaseline.Create(n, m);

                    // The negated comparison also rejects lengths for which <= is false, such as
                    // NaN.
                    if (!(baseline.Position.CalculateLength() <= processingParameters.MaxBaselineLength))
                    {
                        continue;
                    }

                    // Orientation runs in stages. A VRS setup on the second interval triggers a
                    // reversal here. The rules below then apply only when the source has no VRS
                    // info, that is when neither setup has it.
                    if (m.VRSInfo != null)
                    {
                        baseline.Reverse();
                    }

                    if (baseline.Position.SourceGNSSInstrumentSetup().VRSInfo == null)
                    {
                        var firstGnssTrack = GNSSTrackExtensions.TrackKind(firstGnssInterval.Track, queryCache.GNSSTrackToGNSSIntervals[firstGnssInterval.Track]);

                        var secondGnssTrack = GNSSTrackExtensions.TrackKind(secondGnssInterval.Track, queryCache.GNSSTrackToGNSSIntervals[secondGnssInterval.Track]);

                        // When the track kinds differ, the baseline is reversed only if the second
                        // track is of kind Vrs. When they match, point ids decide: first "B12" and
                        // second "A7" compare above zero, so Reverse is called.
                        if (firstGnssTrack != secondGnssTrack)
                        {
                            if (secondGnssTrack == GNSSTrackKind.Vrs)
                            {
                                baseline.Reverse();
                            }
                        }
                        else if (string.Compare(controlPoint.AbstractPoint.PointId, referencePoint.AbstractPoint.PointId, StringComparison.CurrentCulture) > 0)
                        {
                            baseline.Reverse();
                        }
                    }

                    // Keyed by the symmetric setup-id pair. The same baseline is also indexed by
                    // its own id for the resolver and under both setups for
                    // ApplyProcessingConfiguration. A duplicate pair key makes Dictionary.Add
                    // throw.
                    this.proposedBaselines.Add(new Pair<string>(n.Id(), m.Id()), baseline);
                    this.proposedBaselineLookup.Add(baseline.Id, baseline);
                    this.proposedBaselineMapping.Add(n, s => new IdentifyableSet<GNSSProposedBaseline>(), baseline);
                    this.proposedBaselineMapping.Add(m, s => new IdentifyableSet<GNSSProposedBaseline>(), baseline);
                }
            }

            this.ApplyProcessingConfiguration();
        }

        /// <summary>
        /// Returns a virtual technical point with a WGS84 Cartesian position for the setup, or null
        /// when none can be found. A null setup yields null, and each setup's answer is memoized in
        /// aprioriPositions.
        /// </summary>
        private ITechnicalPoint GetAprioriPoint(Dictionary<string, Point3KdTree<ITechnicalPoint>> positionCache,
                                                EntityDictionary<ISetup, ITechnicalPoint> aprioriPositions,
                                                IGNSSTrack gnssTrack,
                                                ISetup gnssInstrumentSetup)
        {
            if (gnssInstrumentSetup == null)
            {
                return null;
            }
            return aprioriPositions.GetOrAdd(gnssInstrumentSetup, setup =>
                                                                  {
                                                                      var queryCache = this.QueryCache;
                                                                      IPosition position = null;
                                                                      IAbstractPoint abstractPoint = null;
                                                                      var technicalPoint = gnssInstrumentSetup.TechnicalPoint;
                                                                      // First choice: among the technical points of the
                                                                      // setup's non-transient abstract point, those with
                                                                      // at least one GNSS instrument setup and a
                                                                      // convertible position; the highest point role wins.
                                                                      // technicalPoint is nulled first, so it stays null
                                                                      // if none qualifies.
                                                                      if (technicalPoint != null)
                                                                      {
                                                                          abstractPoint = technicalPoint.AbstractPoint;
                                                                          if (abstractPoint != null && !abstractPoint.IsTransient())
                                                                          {
                                                                              technicalPoint = null;
                                                                              foreach (var point in queryCache.AbstractPointToTechnicalPoints[abstractPoint])
                                                                              {
                                                                                  if (!queryCache.TechnicalPointToSetup[point]
                                                                                                 .OfType<IGNSSInstrumentSetup>()
                                                                                                 .Any())
                                                                                  {
                                                                                      continue;
                                                                                  }

                                                                                  IPosition pointPosition = new Position(point.Position);
                                                                                  if (!this.ToWGS84Cartesian(point.DataSource(), ref pointPosition))
                                                                                  {
                                                                                      continue;
                                                                                  }

                                                                                  if (technicalPoint == null || technicalPoint.PointRole.IsLessThan(point.PointRole))
                                                                                  {
                                                                                      technicalPoint = point;
                                                                                      position = pointPosition;
                                                                                  }
                                                                              }
                                                                          }
                                                                      }

                                                                      // Second choice: any technical point of the abstract
                                                                      // point, taken in order of highest point role, with
                                                                      // the first convertible position winning.
                                                                      if (position == null && abstractPoint != null && !abstractPoint.IsTransient())
                                                                      {
                                                                          foreach (var point in queryCache.AbstractPointToTechnicalPoints[abstractPoint]
                                                                                                          .OrderByHighestPointRole())
                                                                          {
                                                                              IPosition pointPosition = new Position(point.Position);
                                                                              if (this.ToWGS84Cartesian(point.DataSource(), ref pointPosition))
                                                                              {
                                                                                  technicalPoint = point;
                                                                                  position = pointPosition;
                                                                                  break;
                                                                              }
                                                                          }
                                                                      }

                                                                      // Last choice: the track's initial position. It can
                                                                      // only produce a result when technicalPoint is still
                                                                      // set, which happens when the setup's point has no
                                                                      // abstract point or a transient one.
                                                                      if (position == null && gnssTrack.InitialPosition != null)
                                                                      {
                                                                          position = new Position(gnssTrack.InitialPosition);
                                                                          if (!this.ToWGS84Cartesian(gnssTrack.DataSource(), ref position))
                                                                          {
                                                                              position = null;
                                                                          }
                                                                      }

                                                                      if (technicalPoint == null || position == null)
                                                                          return null;

                                                                      // Points without an abstract point share the
                                                                      // empty-string tree. The tree's GetOrAdd returns the
                                                                      // existing virtual point when it has one for the
                                                                      // position and creates one otherwise.
                                                                      return positionCache.GetOrAdd(abstractPoint?.PointId ?? string.Empty,
                                                                                            pointId => new Point3KdTree<ITechnicalPoint>(0.0001))
                                                                                  .GetOrAdd(position,
                                                                                       p => new VirtualTechnicalPoint(technicalPoint, position));
                                                                  });
        }

        /// <summary>
        /// Marks the shapes as not current, so a later model change waits for the next load or
        /// refresh instead of running Refresh itself.
        /// </summary>
        private void OnShapesCleared(object sender, ShapesClearedEventArgs e)
        {
            this.shapeManagerRefreshed = false;
        }

        /// <summary>
        /// The first load after deferredRefresh was cleared runs a full rebuild synchronously and
        /// re-arms deferredRefresh, which lets later model changes be handled.
        /// </summary>
        private void OnShapesLoaded(object sender, ShapesLoadedEventArgs e)
        {
            if (!this.deferredRefresh)
            {
                this.deferredRefresh = true;
                this.Refresh(true);
            }

            this.shapeManagerRefreshed = true;
        }

        /// <summary>
        /// Same handling as OnShapesLoaded, for the shape manager's refresh notification.
        /// </summary>
        private void OnShapesRefreshed(object sender, ShapesRefreshedEventArgs e)
        {
            if (!this.deferredRefresh)
            {
                this.deferredRefresh = true;
                this.Refresh(true);
            }

            this.shapeManagerRefreshed = true;
        }

        /// <summary>
        /// Rebuilds (establish true) or only reconfigures (false) the baselines and pushes the
        /// difference to the shape manager, then raises the matching event. It does nothing while
        /// another refresh is running or no project is active.
        /// </summary>
        private void Refresh(bool establish)
        {
            // Unlocked check as a cheap early exit; it is repeated inside the lock, which is the
            // check that counts.
            if (this.isRefreshing)
            {
                return;
            }

            lock (this.syncRoot)
            {
                if (this.isRefreshing || this.perspective == null)
                {
                    return;
                }

                try
                {
                    this.isRefreshing = true;
                    // Snapshot of the previous baselines, so the shape manager receives both the
                    // new set and the set to remove.
                    var oldProposedBaselines = this.ProposedBaselines.ToList();
                    if (establish)
                    {
                        this.EstablishProposedBaselines();
                    }
                    else
                    {
                        this.ApplyProcessingConfiguration();
                    }
                    this.shapeManager.UpdateShapes(this.ProposedBaselines, null, oldProposedBaselines);
                }
                finally
                {
                    // Reset in finally so that an exception does not block every later refresh.
                    this.isRefreshing = false;
                }

                // The events are raised while syncRoot is still held.
                if (establish)
                {
                    var eventHandler2 = this.ProposedBaselinesEstablished;
                    if (eventHandler2 == null)
                    {
                        return;
                    }

                    eventHandler2(this, EventArgs.Empty);
                }
                else
                {
                    var eventHandler2 = this.ProposedBaselinesRefreshed;
                    if (eventHandler2 == null)
                    {
                        return;
                    }

                    eventHandler2(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Replaces the Lazy rather than rebuilding, so the mapping is computed only when next
        /// read. Lazy's default mode builds it at most once per instance across threads.
        /// </summary>
        private void ResetMapping()
        {
            this.abstractPointToGNSSProposedBaseline = new Lazy<IReadOnlyDictionary<IAbstractPoint, ISet<GNSSProposedBaseline>>>(this.BuildAbstractPointToGNSSProposedBaseline);
        }

        /// <summary>
        /// Converts position in place to WGS84 Cartesian and reports success. A position that is
        /// already Cartesian is kept, and an ellipsoidal WGS84 one is converted directly. Anything
        /// else goes through the transformation set provider with the data source. On failure
        /// position is set to null, so callers must not reuse it.
        /// </summary>
        private bool ToWGS84Cartesian(IDataSource dataSource, ref IPosition position)
        {
            if (position.IsWGS84Cartesian())
            {
                return true;
            }
            if (position.ConvertWGS84EllipsoidalToCartesian())
            {
                return true;
            }

            var crs = this.TransformationSetProvider;
            var transformationResult = crs?.Convert(dataSource, position);
            if (transformationResult == null)
            {
                position = null;
                return false;
            }

            position = (IPosition)transformationResult.ToCRS(CoordinateReferenceSystem.WGS84Cartesian);
            return position != null;
        }
        #endregion
        #endregion
        
        #region Instance members

        // any access to the proposedBaselines map and the IGNSSInstrumentSetup keys should be protected by this synRoot object.
        private readonly Dictionary<Pair<string>, GNSSProposedBaseline> proposedBaselines = new Dictionary<Pair<string>, GNSSProposedBaseline>(Alrinor.Sprout.Utility.Comparer.SymmetricPairComparer<string>.Instance);
        /// <summary>
        /// Sorted view of proposedBaselines, rebuilt by ApplyProcessingConfiguration and returned
        /// by ProposedBaselines.
        /// </summary>
        private readonly List<GNSSProposedBaseline> orderedProposedBaselines = new List<GNSSProposedBaseline>();
        /// <summary>
        /// Held by Refresh for the whole rebuild and by Clear while it empties the collections.
        /// </summary>
        private readonly object syncRoot = new object();
        
        private readonly Session activeSession;
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Baselines per setup, used when ApplyProcessingConfiguration walks the baselines of each
        /// selected setup.
        /// </summary>
        private readonly EntityDictionary<IGNSSInstrumentSetup, IdentifyableSet<GNSSProposedBaseline>> proposedBaselineMapping = new EntityDictionary<IGNSSInstrumentSetup, IdentifyableSet<GNSSProposedBaseline>>();
        private Lazy<IReadOnlyDictionary<IAbstractPoint, ISet<GNSSProposedBaseline>>> abstractPointToGNSSProposedBaseline;

        /// <summary>
        /// While false, model changes return early; it is set again by the next shape load or
        /// refresh, which rebuilds the baselines.
        /// </summary>
        private bool deferredRefresh;
        /// <summary>
        /// Baselines by their own id, read by FindRoot.
        /// </summary>
        private readonly Dictionary<string, GNSSProposedBaseline> proposedBaselineLookup = new Dictionary<string, GNSSProposedBaseline>();
        private bool disposed;
        /// <summary>
        /// Guards against a second refresh while one is running; see Refresh.
        /// </summary>
        private bool isRefreshing;
        /// <summary>
        /// Set on project activation and cleared on deactivation. While it is null, Refresh does
        /// nothing.
        /// </summary>
        private ProjectPerspective perspective;
        private readonly ShapeManager shapeManager;
        /// <summary>
        /// True once the shape manager has loaded or refreshed since the last clear or handled
        /// model change. It lets a model change start a background refresh directly.
        /// </summary>
        private bool shapeManagerRefreshed;

        /// <summary>
        /// Requires a shape manager and an active session and throws otherwise. The mapping is
        /// reset before any subscription so the public property never reads a null Lazy. The
        /// project-level aggregator and resolver are attached later, when a project activates.
        /// </summary>
        public GNSSProposedBaselineEstablisher(ShapeManager shapeManager)
        {
            if (shapeManager == null)
            {
                throw new ArgumentNullException(nameof(shapeManager));
            }
            this.activeSession = SessionManager.Instance.ActiveSession;
            if (this.activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }
            this.ResetMapping();
            this.shapeManager = shapeManager;
            this.shapeManager.ShapesLoaded += this.OnShapesLoaded;
            this.shapeManager.ShapesRefreshed += this.OnShapesRefreshed;
            this.shapeManager.ShapesCleared += this.OnShapesCleared;
            this.eventAggregator = ((IServiceLocator)Alrinor.Sprout.Core.Modularity.ServiceProvider.Current).GetExport<IEventAggregator>().Value;
            this.eventAggregator.Subscribe(this);
            this.activeSession.EventAggregator.Subscribe(this);
            Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.RegisterExport<IGNSSProposedBaselineEstablisher>(this, null);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Detaches from the shape manager and from both aggregators. It runs only once because of
        /// the disposed flag.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                this.shapeManager.ShapesCleared -= this.OnShapesCleared;
                this.shapeManager.ShapesRefreshed -= this.OnShapesRefreshed;
                this.shapeManager.ShapesLoaded -= this.OnShapesLoaded;
                var aggregator = this.eventAggregator;
                if (aggregator != null)
                {
                    aggregator.Unsubscribe(this);
                }
                var local = this.activeSession;
                if (local != null)
                {
                    local.EventAggregator.Unsubscribe(this);
                }
                this.disposed = true;
            }
        }
        #endregion

        #region IHandle<ModelChangedEventArgs> Members

        /// <summary>
        /// Ignored until deferredRefresh is set. The branches are tested in order and only the
        /// first that matches runs.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (!this.deferredRefresh)
            {
                return;
            }

            // Changes to points, setups or computed baselines disarm deferredRefresh. A background
            // rebuild starts only when the shapes are current and the change is not a reload;
            // otherwise the next shape load or refresh performs the rebuild.
            if (message.Reload ||
                message.AnyChangesOfType<TechnicalPoint>() ||
                message.AnyChangesOfType<GNSSInstrumentSetupEntity>() ||
                message.AnyChangesOfType<GNSSBaseline>())
            {
                this.deferredRefresh = false;
                if (this.shapeManagerRefreshed && !message.Reload)
                {
                    Task.Run(delegate
                    {
                        this.Refresh(true);
                    }).ContinueWithErrorLogging();
                }
            }
            else if (message.AnyRemovedEntityOfType<GNSSInterval>() ||
                     message.AnyRemovedEntityOfType<GNSSInstrumentSetupEntity>() ||
                     GNSSProposedBaselineEstablisher.IsGNSSProcessingParametersModified(message))
            {
                Task.Run(delegate
                {
                    this.Refresh(true);
                }).ContinueWithErrorLogging();
            }
            else if (GNSSProposedBaselineEstablisher.IsProcessingConfigurationModified(message))
            {
                // Refresh(false) keeps the existing baselines and only reassigns tools, directions
                // and order.
                Task.Run(delegate
                {
                    this.Refresh(false);
                }).ContinueWithErrorLogging();
            }
            else if (GNSSProposedBaselineEstablisher.IsLayerModified(message))
            {
                // A layer change passes the same baselines as both added and removed, so their
                // shapes are redrawn without recomputation.
                Task.Run(delegate
                {
                    var proposedBaselines = this.ProposedBaselines.ToList();
                    this.shapeManager.UpdateShapes(proposedBaselines, null, proposedBaselines);
                });
            }

            // Reached by every message that passes the first check, including those that match no
            // branch.
            this.shapeManagerRefreshed = false;
        }

        #endregion

        #region IHandle<ModelClearedEventArgs> Members

        /// <summary>
        /// Empties the baselines and disarms both flags, so nothing is recomputed until the shape
        /// manager loads or refreshes again.
        /// </summary>
        void IHandle<ModelClearedEventArgs>.Handle(ModelClearedEventArgs message)
        {
            this.Clear();
            this.deferredRefresh = false;
            this.shapeManagerRefreshed = false;
        }
        #endregion

        #region IObjectReferenceResolver Members

        /// <summary>
        /// Resolves the root baseline by the reference's RootId and then the leaf within it. It
        /// returns default when either step fails.
        /// </summary>
        T IObjectReferenceResolver.Find<T>(IObjectReference objectReference)
        {
            var root = ((IObjectReferenceResolver)this).FindRoot<Identifyable>(objectReference);
            T leaf;
            if (root == null || !objectReference.TryGetLeaf<T>(root, out leaf))
            {
                return default(T);
            }
            return leaf;
        }

        /// <summary>
        /// Yields default for each reference that cannot be resolved, so the output has one entry
        /// per input. A null input yields nothing.
        /// </summary>
        IEnumerable<T> IObjectReferenceResolver.FindMany<T>(IEnumerable<IObjectReference> objectReferences)
        {
            if (objectReferences == null)
            {
                yield break;
            }

            foreach (var objectReference in objectReferences)
            {
                yield return ((IObjectReferenceResolver)this).Find<T>(objectReference);
            }
        }

        /// <summary>
        /// Only proposed baselines are known here. It returns default when the id is unknown or the
        /// baseline is not a T.
        /// </summary>
        T IObjectReferenceResolver.FindRoot<T>(IObjectReference objectReference)
        {
            if (this.proposedBaselineLookup.TryGetValue(objectReference.RootId, out var gNSSProposedBaseline) &&
                gNSSProposedBaseline is T result)
            {
                return result;
            }
            return default(T);
        }

        #endregion

        #region IWeakEventListener<ProjectActivatingEventArgs> Members

        /// <summary>
        /// Stores the project, which enables Refresh, and attaches to its aggregator and resolver.
        /// No baselines are built here; that waits for the shape manager's load or refresh.
        /// </summary>
        void IWeakEventListener<ProjectActivatingEventArgs>.Listen(object sender, ProjectActivatingEventArgs message)
        {
            this.perspective = message.Project;
            message.Project.EventAggregator.Subscribe(this);
            message.Project.Resolver.RegisterResolver(this);
        }

        #endregion

        #region IWeakEventListener<ProjectDeactivatingEventArgs> Members

        /// <summary>
        /// perspective is nulled before Clear, so any later Refresh returns early and Clear skips
        /// the representation cache of the departing project.
        /// </summary>
        void IWeakEventListener<ProjectDeactivatingEventArgs>.Listen(object sender, ProjectDeactivatingEventArgs message)
        {
            message.Project.Resolver.UnregisterResolver(this);
            message.Project.EventAggregator.Unsubscribe(this);
            this.perspective = null;
            this.Clear();
        }
        #endregion
    }
}
