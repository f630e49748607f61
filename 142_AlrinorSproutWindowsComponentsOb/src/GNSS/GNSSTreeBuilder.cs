/*
 * Builds the GNSS part of an object inspector tree as six root containers: baselines, chains,
 * processing results, intervals, observations and PPP technical points. OnCreateTrees binds to the
 * document context's event aggregator and the unit relay. It then fills the baselines,
 * observations, intervals, chains and results nodes in four parallel tasks, each under its own
 * lock, and afterwards runs the sub-builders. Settings and unit-parameter changes arrive through
 * weak listeners and refresh processing tools, exclusion windows and a derived latitude/longitude
 * unit group. OnClear empties every node, drops both subscriptions and forgets the document
 * context.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.Extended.GNSS;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using Alrinor.Sprout.Workspace.Session;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    internal sealed class GNSSTreeBuilder : TreeBuilderBase, IWeakEventListener<SettingsChangedEventArgs<GNSSSettings>>, IWeakEventListener<UnitConverterParameterChangedEventArgs>
    {
        /// <summary>
        /// Tags the unit converter parameter that UpdateUnits publishes; because the unit listener
        /// ignores any parameter with a non-empty group id, the published copy is not processed
        /// again here.
        /// </summary>
        public const string LatitudeLongitudeDeltaGroupId = "LatitudeLongitudeDeltaGroupId";

        private readonly NodeViewModel<BaseViewModel> baselinesNode;
        /// <summary>
        /// Guards both baselinesNode and observationsNode, because the observations list is derived
        /// from the baselines children and both are built and cleared together under this lock.
        /// </summary>
        private readonly object baselinesSyncRoot;

        private readonly NodeViewModel<BaseViewModel> chainsNode;
        private readonly object chainsSyncRoot;

        private readonly GNSSResultsNodeViewModel<BaseViewModel> gnssProcessingResultsNode;
        private readonly object gnssProcessingResultsSyncRoot;

        private readonly IntervalRootNodeViewModel intervalsNode;
        /// <summary>
        /// Held by the interval task and by OnClear; CreateIntervalGrid also locks intervalsNode
        /// itself while it rebuilds the children.
        /// </summary>
        private readonly object intervalsSyncRoot;

        private readonly NodeViewModel<BaseViewModel> observationsNode;

        /// <summary>
        /// Child builders that fill their own category nodes; the list instance doubles as the lock
        /// for iterating them.
        /// </summary>
        private readonly List<TreeBuilderBase> subTreeBuilder;
        /// <summary>
        /// Set by OnCreateTrees and reset to null by OnClear; the settings listener acts only while
        /// it is non-null.
        /// </summary>
        private IDocumentContext currentDocumentContext;

        private readonly RootContainerViewModel baselinesRoot;
        private readonly RootContainerViewModel chainsRoot;
        private readonly RootContainerViewModel gnssProcessingResultsRoot;
        private readonly RootContainerViewModel intervalsRoot;
        private readonly RootContainerViewModel observationsRoot;
        private readonly RootContainerViewModel pppTechnicalPointsRoot;

        /// <summary>
        /// Raised after the interval grid is rebuilt, after a tree merge, and by
        /// UpdateProcessingTool when asked to; the constructor assigns an empty handler so raising
        /// it needs no null check.
        /// </summary>
        public event EventHandler IntervalsUpdated;

        public RootContainerViewModel BaselinesRoot => baselinesRoot;

        public RootContainerViewModel ChainsRoot => chainsRoot;

        public RootContainerViewModel GNSSProcessingResultsRoot => gnssProcessingResultsRoot;

        public RootContainerViewModel IntervalsRoot => intervalsRoot;

        public RootContainerViewModel ObservationsRoot => observationsRoot;

        public RootContainerViewModel PPPTechnicalPointsRoot => pppTechnicalPointsRoot;

        /// <summary>
        /// Yields the six roots in a fixed order: baselines, chains, results, intervals,
        /// observations, PPP technical points.
        /// </summary>
        internal IEnumerable<RootContainerViewModel> Roots
        {
            get
            {
                yield return BaselinesRoot;
                yield return ChainsRoot;
                yield return GNSSProcessingResultsRoot;
                yield return IntervalsRoot;
                yield return ObservationsRoot;
                yield return PPPTechnicalPointsRoot;
            }
        }

        /// <summary>
        /// Creates each group node with its dashboard path and wraps it in a root container; the
        /// PPP category node is also handed to the single sub-builder, which fills it.
        /// </summary>
        public GNSSTreeBuilder()
        {
            baselinesSyncRoot = new object();
            chainsSyncRoot = new object();
            gnssProcessingResultsSyncRoot = new object();
            intervalsSyncRoot = new object();
            IntervalsUpdated = delegate { };
            baselinesNode = new NodeViewModel<BaseViewModel>(Resources.GNSS, new BaseViewModel(Resources.GNSS), new[] { "Dashboard/Root/Base/Gnss" });
            chainsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Tracks), new[] { "Dashboard/Root/Chains/Gnss" });
            gnssProcessingResultsNode = new GNSSResultsNodeViewModel<BaseViewModel>(Resources.Results, new BaseViewModel(Resources.Results), new[] { "Dashboard/Root/Results/Gnss" });
            intervalsNode = new IntervalRootNodeViewModel(Resources.Intervals, new BaseViewModel(Resources.Intervals), new[] { "Dashboard/Root/Intervals/Gnss" });
            observationsNode = new NodeViewModel<BaseViewModel>(new BaseViewModel(Resources.Observations), new[] { "Dashboard/Root/Observations/Gnss" });
            baselinesRoot = new RootContainerViewModel(baselinesNode);
            chainsRoot = new RootContainerViewModel(chainsNode);
            gnssProcessingResultsRoot = new RootContainerViewModel(gnssProcessingResultsNode);
            intervalsRoot = new RootContainerViewModel(intervalsNode);
            observationsRoot = new RootContainerViewModel(observationsNode);
            var category = new CategoryContainerNodeViewModel(Resources.PPPTechnicalPoints, Resources.Inspector_Header_PPPTechnicalPoints, new[] { "Dashboard/Root/PPPTechnicalPoints/Gnss" });

            pppTechnicalPointsRoot = new RootContainerViewModel(category);
            subTreeBuilder = new List<TreeBuilderBase>();
            subTreeBuilder.Add(new Alrinor.Sprout.Windows.Components.ObjectInspector.Features.PPPTechnicalPointTreeBuilder(category));
        }

        /// <summary>
        /// Reacts to changed GNSS settings by reapplying processing tools (raising
        /// IntervalsUpdated), exclusion windows from the new configuration, and the intervals
        /// context menu items.
        /// </summary>
        void IWeakEventListener<SettingsChangedEventArgs<GNSSSettings>>.Listen(object sender, SettingsChangedEventArgs<GNSSSettings> message)
        {
            // Reads the field once so the null check and the three calls below all work on the
            // same context.
            var documentContext = currentDocumentContext;

            if (documentContext != null)
            {
                UpdateProcessingTool(true, documentContext);
                UpdateExclusions(message.NewSettings.ProcessingConfiguration);
                intervalsNode.UpdateCustomContextMenuItems(documentContext);
            }
        }

        void IWeakEventListener<UnitConverterParameterChangedEventArgs>.Listen(object sender, UnitConverterParameterChangedEventArgs message)
        {
            // Only the ungrouped (empty group id) parameter drives the derived latitude/longitude
            // group; grouped parameters, including the one UpdateUnits publishes, stop here.
            if (!string.IsNullOrEmpty(message.NewValue.GroupId))
            {
                return;
            }

            UpdateUnits(message.NewValue);
        }

        /// <summary>
        /// Reports a change if representation dependencies were modified, if the base class sees
        /// one, or if any sub-builder does; returns false only when none of these hold.
        /// </summary>
        internal override bool HasChanges(ModelChangedEventArgs model)
        {
            if (model.AnyModifiedRepresentationDependencies || base.HasChanges(model))
            {
                return true;
            }

            lock (subTreeBuilder)
            {
                foreach (var subTree in subTreeBuilder)
                {
                    if (subTree.HasChanges(model))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Clears every group node and sub-builder under the same locks the build tasks use, then
        /// unsubscribes from the perspective and the unit relay so neither listener fires for an
        /// unbound builder.
        /// </summary>
        protected override void OnClear()
        {
            lock (baselinesSyncRoot)
            {
                baselinesNode.Children.Clear(true, true);
                observationsNode.Children.Clear(true, true);
            }

            lock (gnssProcessingResultsSyncRoot)
            {
                gnssProcessingResultsNode.Children.Clear(true, true);
            }

            lock (intervalsSyncRoot)
            {
                intervalsNode.Children.Clear(true, true);
            }

            lock (chainsSyncRoot)
            {
                chainsNode.Children.Clear(true, true);
            }

            lock (subTreeBuilder)
            {
                foreach (var subTree in subTreeBuilder)
                {
                    subTree.Clear();
                }
            }

            var session = currentDocumentContext;
            var perspective = session?.Perspective;

            if (perspective != null)
            {
                perspective.EventAggregator.Unsubscribe(this);
            }

            currentDocumentContext = null;

            UnitSettingRelay.Instance.Unsubscribe(this);
        }

        /// <summary>
        /// Rebuilds all GNSS trees for a new view-model context; cancellation is checked before any
        /// work, between the two task batches, and inside each build loop.
        /// </summary>
        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // Unsubscribes from the previous perspective first so the builder is never registered
            // with two event aggregators at once.
            var previousPerspective = currentDocumentContext?.Perspective;

            if (previousPerspective != null)
            {
                previousPerspective.EventAggregator.Unsubscribe(this);
            }

            currentDocumentContext = vmContext.DocumentContext;

            var perspective = currentDocumentContext?.Perspective;

            if (perspective != null)
            {
                perspective.EventAggregator.Subscribe(this);
            }

            // Unsubscribing before subscribing keeps a single registration across repeated builds;
            // the current ungrouped parameter is pushed through UpdateUnits first so the derived
            // group exists before any change arrives.
            UnitSettingRelay.Instance.Unsubscribe(this);
            UpdateUnits(UnitSettingRelay.Instance.GetUnitConverterParameter(string.Empty));
            UnitSettingRelay.Instance.Subscribe(this);

            var queryCache = vmContext.QueryCache;

            // Four independent tasks, each holding the lock of the nodes it fills; observations
            // are built in the same task right after baselines because they copy the baselines'
            // children.
            TreeBuilderTaskManager.RunTasks(
                cancellationToken,
                () =>
                {
                    lock (baselinesSyncRoot)
                    {
                        CreateBaselinesTree(vmContext, cancellationToken, queryCache);
                        CreateObservationsTree();
                    }
                },
                () =>
                {
                    lock (intervalsSyncRoot)
                    {
                        CreateIntervalGrid(vmContext, cancellationToken);
                    }
                },
                () =>
                {
                    lock (chainsSyncRoot)
                    {
                        CreateChainsGrid(vmContext, cancellationToken);
                    }
                },
                () =>
                {
                    lock (gnssProcessingResultsSyncRoot)
                    {
                        CreateGNSSProcessingResultGrid(vmContext, cancellationToken);
                    }
                });

            cancellationToken.ThrowIfCancellationRequested();

            // Builds one action per sub-builder and runs them together while holding the list
            // lock.
            lock (subTreeBuilder)
            {
                var actions = new Action[subTreeBuilder.Count];
                var i = 0;

                while (i < subTreeBuilder.Count)
                {
                    // The delegate must capture this per-iteration copy; capturing i would make
                    // every action see its final value, which equals Count and is out of range.
                    var localIndex = i;
                    actions[i] = delegate { subTreeBuilder[localIndex].CreateTrees(vmContext, cancellationToken); };

                    i++;
                }

                TreeBuilderTaskManager.RunTasks(cancellationToken, actions);
            }
        }

        /// <summary>
        /// After the base merge, reapplies processing tools without raising the event, then resets
        /// the period range and visible window, raises IntervalsUpdated once, and re-evaluates
        /// notification rules on every baseline view model under the baselines node.
        /// </summary>
        protected override void OnFinishTreeMerge(DomainItemViewModelContext context, CancellationToken cancellationToken, EventArgs eventArgs, TreeBuilderBase secondBuilder)
        {
            base.OnFinishTreeMerge(context, cancellationToken, eventArgs, secondBuilder);

            UpdateProcessingTool(false, context.DocumentContext);
            UpdatePeriodRange(true, context);

            IntervalsUpdated(this, EventArgs.Empty);

            // Baseline view models sit below setup nodes, so Descendants is used rather than
            // direct children.
            if (baselinesNode == null)
            {
                return;
            }

            var children = baselinesNode.Descendants().Where(t => t.ValueViewModel is GNSSBaselineGridViewModel);

            foreach (var child in children)
            {
                NotificationCenter.Instance.CheckRulesAndUpdateImageKey(context.DocumentContext, child);
            }
        }

        /// <summary>
        /// Wraps one baseline in a grid node; both object arguments are cast, so callers must pass
        /// a DomainItemViewModelContext and an IGNSSBaseline. The image key is set from the
        /// notification rules at creation.
        /// </summary>
        private static NodeViewModel<GNSSBaselineGridViewModel> CreateGNSSBaselineNode(object context, object gnssBaseline)
        {
            var gnssBaselineVm = new GNSSBaselineGridViewModel((DomainItemViewModelContext)context, (IGNSSBaseline)gnssBaseline);
            var baselineNode = new NodeViewModel<GNSSBaselineGridViewModel>(gnssBaselineVm);

            NotificationCenter.Instance.CheckRulesAndUpdateImageKey(((DomainItemViewModelContext)context).DocumentContext, baselineNode);

            return baselineNode;
        }

        /// <summary>
        /// Orders the track's chains with GNSSChainKindComparer descending and shows the first as
        /// the master row. Every chain, including the master, is then added as a child row. The set
        /// must not be empty, since index 0 is read without a check.
        /// </summary>
        private static NodeViewModel<GNSSChainGridViewModel> CreateGNSSChainNode(object context, KeyValuePair<IGNSSTrack, ISet<GNSSChain>> kvp)
        {
            var gnssChains = kvp.Value.OrderByDescending(t => t, GNSSChainKindComparer.Instance).ToList();
            var masterChain = gnssChains[0];
            var gnssChainNode = new GNSSNodeViewModel<GNSSChainGridViewModel>(masterChain.Id, new GNSSChainGridViewModel((DomainItemViewModelContext)context, masterChain, true), new[] { "Dashboard/Root/Chains/Gnss" });

            foreach (var gnssChain in gnssChains)
            {
                var childGnssChainNode = new GNSSNodeViewModel<GNSSChainGridViewModel>(gnssChain.Id, new GNSSChainGridViewModel((DomainItemViewModelContext)context, gnssChain, false), new[] { "Dashboard/Root/Chains/Gnss/Child/Chain" });

                // Measurement rows are added only if the chain has positions and either has no
                // reference or the extended chain resolves a WGS84 reference position; otherwise
                // the child row stays empty.
                if (gnssChain.Positions.Count > 0)
                {
                    var extendedChain = new ExtendedGNSSChain(gnssChain, ((DomainItemViewModelContext)context).DocumentContext.Perspective);

                    if (gnssChain.Reference == null || extendedChain.WGS84ReferencePosition != null)
                    {
                        for (var i = 0; i < gnssChain.Positions.Count; i++)
                        {
                            var gnssMeasurement = gnssChain.Positions[i];
                            var position = extendedChain.ComputePosition(gnssMeasurement);

                            // Measurements whose position cannot be computed are skipped, so a
                            // chain can show fewer rows than it has positions.
                            if (position == null)
                            {
                                continue;
                            }

                            // Per-iteration copy for the lazy reference below, which runs later,
                            // after i has moved on.
                            var localI = i;

                            // The object reference to Positions[localI] is created only when first
                            // requested.
                            var reference = new Lazy<IObjectReference>(() => ObjectReference.Create(gnssChain, x => x.Positions[localI]));

                            // The measurement is marked as adjusted when the chain kind is
                            // Adjusted.
                            var positionVM = new GNSSMeasurementGridViewModel((DomainItemViewModelContext)context, new ExtendedGNSSMeasurement(gnssMeasurement, position, gnssChain.ChainKind == GNSSChainKind.Adjusted, extendedChain.DataSource, ((DomainItemViewModelContext)context).DocumentContext.Perspective), reference);

                            childGnssChainNode.Children.Add(new GNSSNodeViewModel<GNSSMeasurementGridViewModel>(positionVM.Id, positionVM));
                        }
                    }
                }

                gnssChainNode.Children.Add(childGnssChainNode);
            }

            return gnssChainNode;
        }

        /// <summary>
        /// Builds a setup node whose children are baseline nodes for the setup's non-hidden
        /// GNSSBaseline measurements; a setup without such baselines yields a childless node, which
        /// CreateBaselinesTree drops.
        /// </summary>
        private static NodeViewModel<GNSSInstrumentSetupEntityGridViewModel> CreateGNSSInstrumentSetupNode(object context, object gnssInstrumentSetupEntity, ISet<MeasurementEntity> measurementEntities)
        {
            var viewContext = (DomainItemViewModelContext)context;

            var vm = new GNSSInstrumentSetupEntityGridViewModel(viewContext, (IGNSSInstrumentSetup)gnssInstrumentSetupEntity, ((IMetadataProvider)gnssInstrumentSetupEntity).Representation(), string.Empty, ((SetupEntity)gnssInstrumentSetupEntity).DateTime);
            var node = new NodeViewModel<GNSSInstrumentSetupEntityGridViewModel>(((Entity)gnssInstrumentSetupEntity).Id, vm, new[] { "Dashboard/Root/Base/Gnss/Setup" });

            node.Children.AddRange(measurementEntities.OfType<GNSSBaseline>().Where(b => !b.IsHidden()).Select(b => CreateGNSSBaselineNode(viewContext, b)));

            return node;
        }

        /// <summary>
        /// Builds a processing result node whose children (points and baselines) load lazily,
        /// unless the result has just been added to the model.
        /// </summary>
        private static NodeViewModel<GNSSProcessingResultGridViewModel> CreateGNSSProcessingResultNode(object context, object gnssProcessingResult)
        {
            var vm = new GNSSProcessingResultGridViewModel((DomainItemViewModelContext)context, (IGNSSProcessingResult)gnssProcessingResult);
            ModelChangedEventArgs modelChangedEventArgs = null;

            // The context's Expando may carry the triggering ModelChangedEventArgs under this key;
            // when it is absent or of another type, addPositions stays false.
            if (((DomainItemViewModelContext)context).Expando.TryGetValue("ModelChangedEventArgs", out var changedEventArgs))
            {
                modelChangedEventArgs = changedEventArgs as ModelChangedEventArgs;
            }

            var addPositions = modelChangedEventArgs != null && DomExtensions.ToEntitySet(modelChangedEventArgs.NewEntitiesOfType<GNSSProcessingResult>()).Contains<IGNSSProcessingResult>((IGNSSProcessingResult)gnssProcessingResult);

            var node = new GNSSProcessingResultNodeViewModel((DomainItemViewModelContext)context, ((IMetadataProvider)gnssProcessingResult).Id(), vm, new[] { "Dashboard/Root/Results/Gnss/Result" })
            {
                // Reports items whenever the result has a non-empty blob key, regardless of
                // whether children were loaded.
                OverrideHasItems = !string.IsNullOrEmpty(((IResult)gnssProcessingResult).BlobKey),
            };

            // Lazy loading is registered only if the view model counts at least one point or
            // baseline.
            if (vm.CountPointsAndBaselines > 0)
            {
                node.AddLazyChildrenLoadFunction(node.AddChildren, node.UpdatePostionsOnChildren);
            }

            // A result that is among the newly added GNSSProcessingResult entities has its
            // children loaded at once instead of on expansion.
            if (addPositions)
            {
                node.ForceLoadChildren();
            }

            return node;
        }

        /// <summary>
        /// Derives the latitude/longitude group from a base parameter. It copies the parameter,
        /// tags the copy with LatitudeLongitudeDeltaGroupId, and sets its angular unit and
        /// precision to the latitude/longitude unit and precision before publishing it to the
        /// relay. A null parameter is ignored.
        /// </summary>
        private static void UpdateUnits(object parameter)
        {
            if (parameter == null)
            {
                return;
            }

            var newParameter = new UnitConverterParameter((UnitConverterParameter)parameter);
            newParameter.GroupId = LatitudeLongitudeDeltaGroupId;
            newParameter.AngularUnit = newParameter.LatitudeLongitudeUnit;
            newParameter.AngularUnitPrecision = newParameter.LatitudeLongitudeUnitPrecision;

            UnitSettingRelay.Instance.Update(newParameter);
        }

        /// <summary>
        /// Adds one track row to the intervals node. Interval child rows are created only when the
        /// track has more than one interval. A single-interval track stays childless, and
        /// UpdateProcessingTool takes its tool from the query cache instead.
        /// </summary>
        private void AddTrack(DomainItemViewModelContext context, GNSSTrack track, IQueryCache queryCache, IGNSSProcessingConfiguration processingConfiguration)
        {
            var gnssInterval = queryCache.GNSSTrackToGNSSIntervals[track];
            var trackVm = new GNSSTrackViewModel(context, track, queryCache.GNSSIntervalToGNSSInstrumentSetups, gnssInterval);
            var trackNode = new GNSSTrackNodeViewModel(track.Id, trackVm);

            if (gnssInterval.Count > 1)
            {
                trackNode.Children.AddRange(gnssInterval.Select(gi => new GNSSIntervalNodeViewModel(gi.Id, new GNSSIntervalViewModel(context, trackVm, gi, queryCache.GNSSIntervalToGNSSInstrumentSetups))));
            }

            // Exclusion windows are applied before the row is added, so it enters the tree already
            // populated.
            SetExclusions(processingConfiguration, trackVm);

            intervalsNode.Children.Add(trackNode);
        }

        /// <summary>
        /// Rebuilds setup nodes from the setup-to-measurement lookup, keeping only GNSS instrument
        /// setups; the key list is snapshotted before the node is cleared and filled.
        /// </summary>
        private void CreateBaselinesTree(DomainItemViewModelContext context, CancellationToken cancellationToken, IQueryCache queryCache)
        {
            var setupToMeasurementLookup = queryCache.SetupToMeasurement;
            var gnssInstrumentSetups = setupToMeasurementLookup.Keys.OfType<GNSSInstrumentSetupEntity>().ToList();

            baselinesNode.Children.Clear(true, false);

            foreach (var setup in gnssInstrumentSetups)
            {
                var node = CreateGNSSInstrumentSetupNode(context, setup, setupToMeasurementLookup[setup]);

                // Setups without visible baselines are left out; cancellation is checked only
                // after a node is actually added.
                if (node.Children.Count == 0)
                {
                    continue;
                }

                baselinesNode.Children.Add(node);

                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Adds one chain node per track in the track-to-chains lookup, checking cancellation after
        /// each.
        /// </summary>
        private void CreateChainsGrid(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var trackToChainsLookup = context.QueryCache.GNSSTrackToGNSSChains;
            chainsNode.Children.Clear(true, false);

            foreach (var kvp in trackToChainsLookup)
            {
                chainsNode.Children.Add(CreateGNSSChainNode(context, kvp));

                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Adds one lazily loading node per processing result in the query cache, checking
        /// cancellation after each.
        /// </summary>
        private void CreateGNSSProcessingResultGrid(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var gnssResults = context.QueryCache.GNSSProcessingResults;

            gnssProcessingResultsNode.Children.Clear(true, false);

            foreach (var gnssProcessingResult in gnssResults)
            {
                var node = CreateGNSSProcessingResultNode(context, gnssProcessingResult);

                gnssProcessingResultsNode.Children.Add(node);

                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Rebuilds the track rows. Only tracks with a data source are used, and tracks with any
        /// tilt-compensated setup are skipped. Processing tools, period range and IntervalsUpdated
        /// are then refreshed while the caller's intervals lock is still held.
        /// </summary>
        private void CreateIntervalGrid(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var rootIntervalNode = intervalsNode;

            lock (rootIntervalNode)
            {
                intervalsNode.Children.Clear(true, false);

                foreach (var gnssTrack in context.QueryCache.GNSSTracks.Where(g => g.DataSource != null))
                {
                    var instrumentSetup = context.QueryCache.GNSSTrackToGNSSInstrumentSetups[gnssTrack];

                    if (instrumentSetup.Any(t => t != null && t.IsTiltCompensated))
                    {
                        continue;
                    }

                    // The processing configuration may be null here; SetExclusions then clears any
                    // existing windows.
                    AddTrack(context, gnssTrack, context.QueryCache, context.DocumentContext.GNSSSettings?.Current?.ProcessingConfiguration);
                }
            }

            UpdateProcessingTool(false, context.DocumentContext);
            UpdatePeriodRange(true, context);

            IntervalsUpdated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lists every baseline view model found under the setup nodes as a flat set of rows,
        /// reusing the same view model instances; it relies on CreateBaselinesTree having run
        /// first.
        /// </summary>
        private void CreateObservationsTree()
        {
            observationsNode.Children.Clear(true, false);

            foreach (var baselineNode in baselinesNode.Children)
            {
                foreach (var gnssBaselineViewModel in baselineNode.Children.Select(b => b.ValueViewModel).OfType<GNSSBaselineGridViewModel>())
                {
                    observationsNode.Children.Add(new NodeViewModel<GNSSBaselineGridViewModel>(gnssBaselineViewModel.Id, gnssBaselineViewModel));
                }
            }
        }

        /// <summary>
        /// Syncs a track's time and satellite exclusion windows with the configuration entries
        /// keyed by the track id, raising a color change only when windows are rebuilt or cleared.
        /// </summary>
        private void SetExclusions(IGNSSProcessingConfiguration processingConfiguration, GNSSTrackViewModel trackVm)
        {
            if (trackVm == null)
            {
                return;
            }

            if (processingConfiguration?.Exclusion != null && processingConfiguration.Exclusion.TryGetValue(trackVm.Id, out var exclusionWindow))
            {
                // Only counts are compared: when the configured count equals ExclusionWindows, the
                // existing windows are kept; otherwise TimeWindows is rebuilt with start epochs
                // converted to local time.
                if (trackVm.ExclusionWindows.Count() != exclusionWindow.Count)
                {
                    trackVm.TimeWindows.Clear();

                    foreach (var window in exclusionWindow)
                    {
                        var startTime = window.StartEpoch.ToDateTime(DateTimeKind.Local);

                        trackVm.AddExclusionWindow(startTime, window.Validity);
                    }

                    trackVm.RaiseColorViewChanged();
                }
            }
            else if (trackVm.TimeWindows?.Count > 0)
            {
                trackVm.TimeWindows.Clear();

                trackVm.RaiseColorViewChanged();
            }

            if (processingConfiguration?.SatelliteExclusion != null && processingConfiguration.SatelliteExclusion.TryGetValue(trackVm.Id, out var satelliteExclusionWindows))
            {
                // All satellite windows are cleared before the loop, so the per-satellite count
                // below starts at zero. For example, a satellite with three configured windows
                // gives 0 ≠ 3 and gets all three re-added. A satellite with an empty list gives 0
                // = 0 and is skipped without an event.
                trackVm.SatelliteTimeWindows.Clear();

                foreach (var kvp in satelliteExclusionWindows)
                {
                    if (trackVm.SatelliteTimeWindows.Count(s => s.Key.Equals(kvp.Key)) == kvp.Value.Count)
                    {
                        continue;
                    }

                    foreach (var window in kvp.Value)
                    {
                        trackVm.AddSatelliteExclusionWindow(kvp.Key, window.StartEpoch.ToDateTime(DateTimeKind.Local), window.Validity);
                    }

                    trackVm.RaiseColorViewChanged();
                }
            }
            else if (trackVm.SatelliteTimeWindows?.Count > 0)
            {
                trackVm.SatelliteTimeWindows.Clear();

                trackVm.RaiseColorViewChanged();
            }
        }

        /// <summary>
        /// Reapplies exclusions to every row of the intervals node; each child's value is cast to
        /// GNSSTrackViewModel.
        /// </summary>
        private void UpdateExclusions(IGNSSProcessingConfiguration processingConfiguration)
        {
            var childrenList = intervalsNode.Children;

            foreach (var child in childrenList)
            {
                SetExclusions(processingConfiguration, (GNSSTrackViewModel)child.ValueViewModel);
            }
        }

        /// <summary>
        /// Sets the timeline period from the earliest track start to the latest track end, padded
        /// by 5% of the span on each side. The start is floored to the hour, and the end is floored
        /// to the hour plus one hour. Example: 10:20 to 12:00 spans 100 minutes, so the margin is 5
        /// minutes, giving 10:15 and 12:05, then 10:00 and 13:00. Nothing changes when there are no
        /// track rows.
        /// </summary>
        private void UpdatePeriodRange(bool updateVisible, DomainItemViewModelContext context)
        {
            if (!intervalsNode.Children.OfType<NodeViewModel<GNSSTrackViewModel>>().Any())
            {
                return;
            }

            var min = intervalsNode.Children.OfType<NodeViewModel<GNSSTrackViewModel>>().Min(t => t.Value.StartTime);
            var max = intervalsNode.Children.OfType<NodeViewModel<GNSSTrackViewModel>>().Max(t => t.Value.EndTime);

            var difference = max - min;
            var marginTimeSpan = TimeSpan.FromSeconds(difference.TotalSeconds * 0.05);

            min -= marginTimeSpan;
            max += marginTimeSpan;

            intervalsNode.PeriodStart = new DateTime(min.Year, min.Month, min.Day, min.Hour, 0, 0, min.Kind);
            intervalsNode.CurrentContext = context;

            var adjustedMax = new DateTime(max.Year, max.Month, max.Day, max.Hour, 0, 0, max.Kind);

            intervalsNode.PeriodEnd = adjustedMax.AddHours(1);

            // The visible window is reset to the full period when requested, or when it extends
            // beyond the new period on either side.
            if (updateVisible || intervalsNode.VisiblePeriodStart < intervalsNode.PeriodStart || intervalsNode.VisiblePeriodEnd > intervalsNode.PeriodEnd)
            {
                intervalsNode.VisiblePeriodStart = intervalsNode.PeriodStart;
                intervalsNode.VisiblePeriodEnd = intervalsNode.PeriodEnd;
            }
        }

        /// <summary>
        /// Sets each track row's processing tools from the active project's GNSS settings, not from
        /// the given context; the context is used only for its query cache. Nothing happens without
        /// an active project.
        /// </summary>
        private void UpdateProcessingTool(bool raiseEvent, IDocumentContext context)
        {
            var projectManager = SessionManager.Instance.ActiveSession.ProjectManager;

            if (!projectManager.HasActiveProject || intervalsNode == null)
            {
                return;
            }

            var settings = ((ProjectPerspective)projectManager.ActiveProject).GNSSSettings.Current;
            var queryCache = context.QueryCache;

            var intervalNodeList = intervalsNode.Children.OfType<NodeViewModel<GNSSTrackViewModel>>().Where(g => g.Value != null);

            foreach (var trackVm in intervalNodeList)
            {
                // Each interval gets its selected tool, or the default value when no selection
                // exists. The track gets the distinct set, so intervals with tools A, A and
                // default give the track {A, default}.
                var processingTools = new HashSet<ProcessingTool>();

                var orderedIntervals = trackVm.Children.OfType<NodeViewModel<GNSSIntervalViewModel>>().Where(c => c.Value != null).OrderBy(c => c.Value.StartTime);

                foreach (var intervalVm in orderedIntervals)
                {
                    var processingTool = default(ProcessingTool);

                    settings.ProcessingConfiguration?.ProcessingSelection?.TryGetValue(intervalVm.Id, out processingTool);

                    intervalVm.Value.ProcessingTool = processingTool;
                    processingTools.Add(processingTool);
                }

                trackVm.Value.ProcessingTool = processingTools;

                // Tracks with interval rows are done; a childless track takes its tool from its
                // single interval in the query cache and is left unchanged if the cache holds a
                // different number of intervals.
                if (trackVm.Children.Count != 0)
                {
                    continue;
                }

                var iData = queryCache.GNSSTrackToGNSSIntervals[trackVm.Value.GNSSTrack];

                if (iData.Count != 1)
                {
                    continue;
                }

                var trackProcessingTool = default(ProcessingTool);

                settings.ProcessingConfiguration?.ProcessingSelection?.TryGetValue(iData.Single().Id, out trackProcessingTool);

                trackVm.Value.ProcessingTool = new HashSet<ProcessingTool>(new[] { trackProcessingTool });
            }

            // Creation and merge paths pass false because they raise IntervalsUpdated themselves
            // right after this call.
            if (!raiseEvent)
            {
                return;
            }

            IntervalsUpdated(this, EventArgs.Empty);
        }
    }
}
