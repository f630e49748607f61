using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Properties;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Loader;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.Source
{
    using Alrinor.Sprout.ComponentModel.ViewModels;

    /// <summary>
    /// Builder of source tree
    /// </summary>
    internal sealed class SourceTreeBuilder
    {
        /// <summary>
        /// Root container node of whole source tree
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> sourceNode = new NodeViewModel<BaseViewModel>(FastConvert.ToString(Guid.NewGuid()), new BaseViewModel(Properties.Resources.Navigator_Header_Source), SortKind.Name, SourceTreeTemplateKeys.SourceRootNodeDataTemplate);

        /// <summary>
        /// Thread synchronization for source tree
        /// </summary>
        private readonly object sourceRootSync = new object();

        /// <summary>
        /// The entity representation provider.
        /// </summary>
        private EntityRepresentationProvider representationProvider;

        /// <summary>
        /// Context container of the root view models.
        /// </summary>
        private readonly RootContainerViewModel sourceRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceTreeBuilder"/> class.
        /// </summary>
        public SourceTreeBuilder()
        {
            this.sourceRoot = new RootContainerViewModel(this.sourceNode, "NodesTreeViewLevel1");
            // The root is registered once, in the constructor, so later rebuilds only change its
            // children and never need to register it again.
            EntityVisibilityManager.Instance.RegisterRootNode(this.sourceNode);
        }

        /// <summary>
        /// Gets the source tree root
        /// </summary>
        public RootContainerViewModel SourceRoot
        {
            get
            {
                return this.sourceRoot;
            }
        }

        /// <summary>
        /// Clear the source root
        /// </summary>
        public void Clear()
        {
            lock (this.sourceRootSync)
            {
                // Clearing is locked with the same object as CreateOrUpdateTrees, so it cannot
                // interleave with a running build.
                this.sourceNode.Children.Clear(true, true);
            }
        }

        /// <summary>
        /// Create or update source trees dependent on model changed event args
        /// </summary>
        /// <param name="modelChangedEventArgs">
        /// The model changed event args.
        /// </param>
        /// <param name="documentContext">
        /// The document context to build for.
        /// </param>
        public void CreateOrUpdateTrees(ModelChangedEventArgs modelChangedEventArgs, IDocumentContext documentContext)
        {
            lock (this.sourceRootSync)
            {
                // The provider is stored on the instance because CreateMeasurementNode reads it
                // later during the build, and UpdateTrees copies it into the side builder.
                this.representationProvider = (EntityRepresentationProvider)documentContext.Perspective.RepresentationProvider;
                var context = DomainItemViewModelContextProvider.Instance.GetViewModelContext(documentContext);
                // An empty root means nothing has been built yet, so a full build is done.
                // Otherwise only an incremental update runs. A legitimately empty project
                // therefore goes through CreateTrees again on every change.
                if (this.sourceNode.Children.Count == 0)
                {
                    this.CreateTrees(context);
                }
                else
                {
                    this.UpdateTrees(context, modelChangedEventArgs);
                }
            }

            // Validation runs outside the lock, after the children have been replaced or merged,
            // so it sees the finished tree.
            EntityVisibilityManager.Instance.ValidateNode(this.sourceNode);
        }

        /// <summary>
        /// Create a node for a dxf file.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <returns>
        /// The <see cref="NavigatorItemNode"/>.
        /// </returns>
        private static NodeViewModel CreateDxfSourceNode(object context, object dataSource)
        {
            var representation = ((DataSource)dataSource).Representation();
            return new NavigatorItemNode(
                (DomainItemViewModelContext)context, 
                (IDomainObject)dataSource, 
                representation.Label, 
                representation.ImageKey, 
                ((DataSource)dataSource).Created,
                true,
                true,
                true);
        }

        /// <summary>
        /// The create gnss interval node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="gnssInterval">
        /// The gnss interval.
        /// </param>
        /// <returns>
        /// The <see cref="NodeViewModel"/>.
        /// </returns>
        private static NodeViewModel CreateGNSSIntervalNode(object context, object gnssInterval)
        {
            return (NodeViewModel)NavigatorItemNode.Create((DomainItemViewModelContext)context, (IDomainObject)gnssInterval, false);
        }

        /// <summary>
        /// The create gnss track node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="gnssTrack">
        /// The gnss track.
        /// </param>
        /// <returns>
        /// The <see cref="NodeViewModel"/>.
        /// </returns>
        private static NodeViewModel CreateGNSSTrackNode(object context, object gnssTrack)
        {
            return NavigatorItemNode.Create((DomainItemViewModelContext)context, (IDomainObject)gnssTrack, false);
        }

        /// <summary>
        /// Create a node for ifc file.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <returns>
        /// The <see cref="NavigatorItemNode"/>.
        /// </returns>
        private static NavigatorItemNode CreateIfcFileSourceNode(object context, object dataSource)
        {
            string imageKey;
            if ("CAS".Equals(((DataSource)dataSource).DataFormat))
            {
                imageKey = ImageKeyConstants.XmlImageKeyMedium;
            }
            else if ("M11".Equals(((DataSource)dataSource).DataFormat))
            {
                imageKey = ImageKeyConstants.M11Key;
            }
            else
            {
                imageKey = ImageKeyConstants.Bim360ImageKeyMedium;
            }

            return new NavigatorItemNode(
                (DomainItemViewModelContext)context,
                (IDomainObject)dataSource,
                ((DataSource)dataSource).Name,
                imageKey,
                ((DataSource)dataSource).Created,
                true,
                true,
                true);
        }

        /// <summary>
        /// The create level line node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="levelLineApplication">
        /// The level line application.
        /// </param>
        /// <returns>
        /// The <see cref="NodeViewModel"/>.
        /// </returns>
        private static NodeViewModel CreateLevelLineNode(object context, object levelLineApplication)
        {
            return (NodeViewModel)NavigatorItemNode.Create((DomainItemViewModelContext)context, (IDomainObject)levelLineApplication, true);
        }

        /// <summary>
        /// Create a scan node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="scan">
        /// The scan.
        /// </param>
        /// <returns>
        /// The <see cref="NodeViewModel"/>.
        /// </returns>
        private static NavigatorItemNode CreateScanNode(object context, object scan)
        {
            return (NavigatorItemNode)NavigatorItemNode.Create(
                (DomainItemViewModelContext)context, 
                (IDomainObject)scan, 
                ((Scan)scan).DateTime, 
                true,
                true,
                false);
        }

        /// <summary>
        /// Gets the navigator item view model for the given node.
        /// </summary>
        /// <param name="nodeViewModel">
        /// The navigator item node.
        /// </param>
        /// <returns>
        /// The <see cref="NavigatorItemViewModel"/>.
        /// </returns>
        private static NavigatorItemViewModel GetNavigatorItemViewModel(NodeViewModel nodeViewModel)
        {
            return (NavigatorItemViewModel)nodeViewModel.ValueViewModel;
        }

        /// <summary>
        /// Checks whether the specified data source has any content.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <returns>
        /// A value indicating whether the data source has content.
        /// </returns>
        private static bool HasDataSourceContent(object context, object dataSource)
        {
            var queryCache = ((DomainItemViewModelContext)context).DocumentContext.QueryCache;
            if (((DataSource)dataSource).DataFormat == "DXF")
            {
                // For DXF, only non-block features count. A file that holds nothing but block
                // definitions is treated as empty.
                return queryCache.DataSourceToFeatures[(IDataSource)dataSource].Any(e => !(e is IBlock));
            }

            // IFC, CAS and M11 always count as having content and skip all the cache lookups
            // below.
            if ("IFC".Equals(((DataSource)dataSource).DataFormat))
            {
                return true;
            }

            if ("CAS".Equals(((DataSource)dataSource).DataFormat))
            {
                return true;
            }

            if ("M11".Equals(((DataSource)dataSource).DataFormat))
            {
                return true;
            }

            if (queryCache.DataSourceToGNSSTracks[(IDataSource)dataSource].Count > 0)
            {
                return true;
            }

            if (queryCache.DataSourceToFeatures[(IDataSource)dataSource].Count > 0)
            {
                return true;
            }

            if (queryCache.DataSourceToImages[(IDataSource)dataSource].Count > 0)
            {
                return true;
            }

            if (queryCache.DataSourceToSetups[(IDataSource)dataSource].Count > 0)
            {
                return true;
            }

            if (queryCache.DataSourceToMvsTrajectories[(IDataSource)dataSource].Count > 0)
            {
                return true;
            }

            if (queryCache.DataSourceToApplications[(IDataSource)dataSource].Count > 0)
            {
                return true;
            }

            if (queryCache.DataSourceToTechnicalPoints[(IDataSource)dataSource].Count > 0)
            {
                return true;
            }

            if (queryCache.DataSourceToCodeTables[(IDataSource)dataSource].Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the specified source nodes to the parent data source node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="parent">
        /// The node which these source nodes should be added to.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        private void AddDataSourceNode(DomainItemViewModelContext context, NodeViewModel parent, DataSource dataSource)
        {
            var queryCache = context.DocumentContext.QueryCache;

            NodeViewModel vm = null;
            var dataFormat = (string)dataSource.DataFormat;
            if (dataFormat == "DXF")
            {
                // This DXF check repeats the one in HasDataSourceContent, because this branch is
                // reached without that filter having been applied.
                if (queryCache.DataSourceToFeatures[(IDataSource)dataSource].Any(e => !(e is IBlock)))
                {
                    vm = CreateDxfSourceNode(context, dataSource);
                }
            }
            else if (dataFormat == "CAS" || dataFormat == "M11" || dataFormat == "IFC")
            {
                vm = CreateIfcFileSourceNode(context, dataSource);
            }
            else if (dataFormat == NativeLoader.DecryptResourceText(910)
                     || dataFormat == NativeLoader.DecryptResourceText(920)
                     || dataFormat == NativeLoader.DecryptResourceText(938)
                     || dataFormat == NativeLoader.DecryptResourceText(948)
                     || dataFormat == NativeLoader.DecryptResourceText(958)
                     || dataFormat == NativeLoader.DecryptResourceText(968))
            {
                vm = this.CreateImageSourceNode(context, dataSource);
            }
            else if (HasDataSourceContent(context, dataSource))
            {
                if (dataSource.IsUserEntered())
                {
                    vm = this.CreateUserEnteredSourceNode(context, dataSource);
                    // A user-entered source that has no setups and no level lines is dropped, even
                    // though HasDataSourceContent may have returned true because of other content
                    // types such as tracks or features.
                    if (vm.Children.Count == 0)
                    {
                        vm = null;
                    }
                }
                else
                {
                    // Only this branch and the multi-image path in CreateImageSourceNode attach
                    // setups, tracks, level lines, trajectories and image groups.
                    vm = this.CreateOtherSourceNode(context, dataSource);
                }
            }

            // vm stays null for a DXF with only blocks, a source without content, or an empty
            // user-entered source. In those cases nothing is added.
            parent.Children.AddIfNotNull(vm);
        }

        /// <summary>
        /// Add gnss tracks and intervals to the old computed node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSourceNode">
        /// The data Source node.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        private void AddGNSSTracks(
            DomainItemViewModelContext context, 
            NavigatorItemNode dataSourceNode, 
            DataSource dataSource)
        {
            var queryCache = context.DocumentContext.QueryCache;
            var gnssTracks =
                queryCache.DataSourceToGNSSTracks[(IDataSource)dataSource].Where(FilterTrack).OrderBy(t => t.StartOfOccupation);
            // Tracks are kept only if FilterTrack passes, and they are ordered by start of
            // occupation so the node order follows time.
            if (gnssTracks.Count() > 0)
            {
                foreach (
                    var gnssTrack in gnssTracks)
                {
                    var gnssTrackNode = (NodeViewModel)CreateGNSSTrackNode(context, gnssTrack);
                    this.AddIntervals(gnssTrackNode, context, (IGNSSTrack)gnssTrack);
                    dataSourceNode.Children.Add(gnssTrackNode);
                }
            }
        }

        /// <summary>
        /// Creates the nodes of the image groups.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSourceNode">
        /// The data Source node.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        private void AddImageGroups(DomainItemViewModelContext context, NavigatorItemNode dataSourceNode, DataSource dataSource)
        {
            var queryCache = context.DocumentContext.QueryCache;
            var imageGroups =
                queryCache.DataSourceToGroupables[(IDataSource)dataSource].OfType<ImageGroup>().ToList();

            if (imageGroups.Count > 0)
            {
                foreach (var ig in imageGroups.OrderBy(ig => ig.Name, NaturalStringComparer.DefaultInstance))
                {
                    var igNode = NavigatorItemNode.Create(context, (IDomainObject)ig, ig.DateTime, true, true, true);
                    dataSourceNode.Children.Add(igNode);
                    if (ig.StereoPairApplication != null && ig.StereoPairApplication.StereoPairs.Count > 0)
                    {
                        var stereoPairNodes = new List<NavigatorItemNode>();
                        int i;
                        for (i = 0; i < ig.StereoPairApplication.StereoPairs.Count; i++)
                        {
                            var stereoPair = ig.StereoPairApplication.StereoPairs[i];
                            var index = i;
                            var techPoint = stereoPair.TechnicalPoint;
                            if (techPoint != null)
                            {
                                var dataSou = techPoint.DataSource;
                                // A stereo pair is listed under this source only when its
                                // technical point was read from the same data source. Pairs from
                                // other sources stay hidden here.
                                if (dataSou != null && dataSou.IsIdentical(dataSource))
                                {
                                    var representation = ((EntityRepresentationProvider)context.DocumentContext.Perspective.RepresentationProvider).GetRepresentation(stereoPair.TechnicalPoint);

                                    // The index is copied per iteration so the lambda keeps the
                                    // index used when the node was built.
                                    stereoPairNodes.Add(new NavigatorItemNode(context, (IDomainObject)stereoPair, ObjectReference.Create<ImageGroup, IStereoPair>(ig, x => x.StereoPairApplication.StereoPairs[index]), representation.Label, representation.ImageKey, stereoPair.TechnicalPoint.DateTime, false, true, true));
                                }
                            }
                        }

                        if (stereoPairNodes.Count > 0)
                        {
                            igNode.Children.AddRange(stereoPairNodes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add intervals to the GNSSTrackNode.
        /// </summary>
        /// <param name="gnssTrackNode">
        /// The gnss track node.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="gnssTrack">
        /// The gnss track.
        /// </param>
        private void AddIntervals(NodeViewModel gnssTrackNode, DomainItemViewModelContext context, IGNSSTrack gnssTrack)
        {
            var queryCache = context.DocumentContext.QueryCache;
            var gnssIntervals = queryCache.GNSSTrackToGNSSIntervals[gnssTrack];
            // Intervals are shown only when a track has two or more. A single interval would just
            // repeat its track, so the track stays a leaf.
            if (gnssIntervals.Count <= 1)
            {
                return;
            }

            foreach (var gnssInterval in gnssIntervals.OrderBy(i => i.StartOfOccupation))
            {
                var intervalNode = CreateGNSSIntervalNode(context, gnssInterval);
                gnssTrackNode.Children.Add(intervalNode);
            }
        }

        /// <summary>
        /// Add the nodes of the level lines.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSourceNode">
        /// The data source node.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        private void AddLevelLines(DomainItemViewModelContext context, NavigatorItemNode dataSourceNode, DataSource dataSource)
        {
            var queryCache = context.DocumentContext.QueryCache;
            var levelLineApplications = queryCache.DataSourceToLevelLineApplications[(IDataSource)dataSource];
            if (levelLineApplications.Count <= 0)
            {
                return;
            }

            var levelLineNodes = levelLineApplications.Select(l => CreateLevelLineNode(context, l));

            foreach (var levelLineNode in levelLineNodes)
            {
                dataSourceNode.Children.Add(levelLineNode);
            }
        }

        /// <summary>
        /// Add LevelMeasureApplications.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSourceNode">
        /// The data Source Node.
        /// </param>
        /// <param name="dataSource">
        /// The data Source.
        /// </param>
        private void AddLevelMeasureApplications(
            DomainItemViewModelContext context, 
            NodeViewModel dataSourceNode, 
            IDataSource dataSource)
        {
            var queryCache = context.DocumentContext.QueryCache;
            var levelMeasureApplications = queryCache.DataSourceToLevelMeasureApplications[dataSource];
            if (levelMeasureApplications.Count <= 0)
            {
                return;
            }

            var levelMeasureAppNodes = levelMeasureApplications.Select(l => NavigatorItemNode.Create(context, (IDomainObject)l, false));
            foreach (var levelMeasureAppNode in levelMeasureAppNodes)
            {
                dataSourceNode.Children.Add(levelMeasureAppNode);
            }
        }

        /// <summary>
        /// Adds the MvsAerialTrajectories
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSourceNode">
        /// The data source node.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        private void AddMvsAerialTrajectories(DomainItemViewModelContext context, NavigatorItemNode dataSourceNode, DataSource dataSource)
        {
            var queryCache = context.DocumentContext.QueryCache;
            List<MvsAerialTrajectory> mvsAerialTrajectories = queryCache.DataSourceToMvsTrajectories[(IDataSource)dataSource].OfType<MvsAerialTrajectory>().ToList();

            if (mvsAerialTrajectories.Count > 0)
            {
                // Trajectories without images are skipped, and the rest are ordered by name using
                // a natural comparer, so for example "T2" sorts before "T10".
                foreach (MvsAerialTrajectory mvsAerialTrajectory in mvsAerialTrajectories.OrderBy(t => t.Name, NaturalStringComparer.DefaultInstance).Where(t => ((MvsTrajectory)t).Images.Count > 0))
                {
                    var gnssMarkedTracksToImagesDictionary = new EntityDictionary<IGNSSInterval, List<IImage>>();
                    foreach (IImage image in ((MvsTrajectory)mvsAerialTrajectory).Images)
                    {
                        ICameraPose cameraPose = image?.InstrumentSetup as ICameraPose;
                        if (cameraPose != null)
                        {
                            var gnssMarkedTrack = cameraPose.GNSSInstrumentSetup?.Interval?.Track;
                            if (gnssMarkedTrack != null)
                            {
                                // Images are grouped by the GNSS interval of their camera pose. An
                                // image whose pose has no GNSS setup, interval or track is left
                                // out of every group.
                                gnssMarkedTracksToImagesDictionary.GetOrAdd(cameraPose.GNSSInstrumentSetup.Interval, a => new List<IImage>()).Add(image);
                            }
                        }
                    }

                    foreach (var imageGroups in gnssMarkedTracksToImagesDictionary)
                    {
                        NavigatorItemNode chainNode = null;
                        GNSSChain chain = null;
                        var gnssTrack = imageGroups.Key.Track as GNSSTrack;

                        // The node of the first direct chain of the trajectory's tracks.
                        foreach (var chains in mvsAerialTrajectory.Tracks.Select(t => context.QueryCache.GNSSTrackToGNSSChains[t]).WhereNotNull())
                        {
                            // For each track's chains, the earliest direct chain (from TPS or from
                            // GNSS) is chosen. The first track that yields one wins, so track
                            // order decides which chain is used.
                            chain = chains
                                .OrderBy(c => c.Track?.StartOfOccupation)
                                .FirstOrDefault(c => c.ChainKind == GNSSChainKind.DirectFromTPS || c.ChainKind == GNSSChainKind.DirectFromGNSS);
                            if (chain != null)
                            {
                                chainNode = (NavigatorItemNode)NavigatorItemNode.Create(context, (IDomainObject)chain, default(SortKind), true, false, false, false);
                                break;
                            }
                        }

                        // Without a direct chain there is no node to hang the track and images
                        // under, so that interval group is skipped entirely.
                        if (chainNode == null)
                        {
                            continue;
                        }

                        if (this.FilterTrack(gnssTrack))
                        {
                            var gnssTrackNode = CreateGNSSTrackNode(context, gnssTrack);

                            // add intervals
                            this.AddIntervals(gnssTrackNode, context, gnssTrack);
                            chainNode.Children.Add(gnssTrackNode);
                            // The track now sits under the chain node, so any copy of it added
                            // earlier by AddGNSSTracks directly under the source is removed by id.
                            // AddGNSSTracks must therefore run before this method.
                            dataSourceNode.Children.RemoveById(gnssTrackNode.Id);
                        }

                        var setup = chain.Reference as GNSSInstrumentSetupEntity;
                        // The setup node is added only when the setup has at least one GNSS
                        // baseline.
                        if (setup != null && context.QueryCache.SetupToGNSSBaseline[(ISetup)setup].Count > 0)
                        {
                            chainNode.Children.Add(NavigatorItemNode.Create(context, (IDomainObject)setup, SortKind.Name, true, false, false, false));
                        }

                        var groupNode = new NavigatorGroupNode(Properties.Resources.Images, RootDescriptors.MvsAerialTrajectoryCameraPosesGroupPostfix, false);

                        // Only the images of this interval group are listed here, and they are
                        // ordered by plain name.
                        foreach (var image in imageGroups.Value.WhereNotNull().OrderBy(i => i.Name))
                        {
                            groupNode.Children.Add(NavigatorItemNode.Create(context, (IDomainObject)image, false));
                        }

                        // Add nodes to tree
                        chainNode.Children.Add(groupNode);
                        // One chain node is added per interval group. If several groups resolve to
                        // the same chain, the same chain id can be added more than once.
                        dataSourceNode.Children.Add(chainNode);
                    }
                }
            }
        }

        /// <summary>
        /// Add Setups.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="node">
        /// The node.
        /// </param>
        /// <param name="source">
        /// The source.
        /// </param>
        private void AddSetups(DomainItemViewModelContext context, NodeViewModel node, IDataSource source)
        {
            // Measurements are grouped by their setup entity, with setups compared by id. Each
            // distinct setup gets one paged node.
            var measurementsBySetup = this.GetMeasurementsForDataSource(context, source).GroupBy(m => (SetupEntity)m.Source, EntityIdComparer<SetupEntity>.Instance);

            foreach (var setupMeasurements in measurementsBySetup)
            {
                var setupNode = (NavigatorItemNode)NavigatorItemNode.Create(context, (IDomainObject)setupMeasurements.Key, SortKind.Name, true, true, true, false);
                setupNode.HasPager = true;

                this.BuildSetupNode(context, setupNode, setupMeasurements.Key, setupMeasurements.ToList());
                node.Children.Add(setupNode);
            }
        }

        /// <summary>
        /// Build the subtree of a setup.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="setupNode">
        /// The setup node.
        /// </param>
        /// <param name="setup">
        /// The setup.
        /// </param>
        /// <param name="measurements">
        /// The measurements of the setup.
        /// </param>
        private void BuildSetupNode(DomainItemViewModelContext context, NodeViewModel setupNode, SetupEntity setup, List<MeasurementEntity> measurements)
        {
            var rootViewModelNodes = new List<NodeViewModel<NavigatorItemViewModel>>();

            if (measurements.Count > 0)
            {
                if (setup is TPSInstrumentSetup tpsInstrumentSetup)
                {
                    // Get the TPS observation type measurements
                    var observationSetupMeasurements = tpsInstrumentSetup.SetupApplication?.SetupObservations != null
                                                           ? Alrinor.Sprout.Model.MetadataProviderExtensions.ToEntitySet(tpsInstrumentSetup.SetupApplication.SetupObservations.Select(so => (IMeasurement)so.Measurement))
                                                           : null;

                    rootViewModelNodes.AddRange(measurements.Select(
                        measurement => this.CreateMeasurementNode(context, measurement, observationSetupMeasurements)));
                }
                else
                {
                    rootViewModelNodes.AddRange(
                        measurements.Select(
                            measurement =>
                            (NavigatorItemNode)NavigatorItemNode.Create(context, (IDomainObject)measurement, measurement.DateTime, false, true, false)));
                }
            }

            // Scans come after the measurements, so they are listed below them.
            var scans = context.DocumentContext.QueryCache.SetupToScan[setup];

            if (scans.Count > 0)
            {
                rootViewModelNodes.AddRange(scans.Select(scan => CreateScanNode(context, scan)));
            }

            foreach (var node in rootViewModelNodes)
            {
                // The notification rules can replace a node's image key, so they run before the
                // nodes are attached to the setup node.
                NotificationCenter.Instance.CheckRulesAndUpdateImageKey(context.DocumentContext, node);
            }

            // Add nodes to setupNode
            setupNode.Children.AddRange(rootViewModelNodes);
        }

        /// <summary>
        /// Creates the image source node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <returns>
        /// The source node.
        /// </returns>
        private NodeViewModel CreateImageSourceNode(DomainItemViewModelContext context, DataSource dataSource)
        {
            var queryCache = context.DocumentContext.QueryCache;
            // A format that holds exactly one image is shown as that image itself. With zero or
            // several images it falls back to the general source node.
            if (queryCache.DataSourceToImages[(IDataSource)dataSource].Count == 1)
            {
                var image = queryCache.DataSourceToImages[(IDataSource)dataSource].FirstOrDefault();
                var representation = image.Representation();
                return new NavigatorItemNode(
                    context, 
                    (IDomainObject)image, 
                    SortKind.Name, 
                    representation.Label, 
                    representation.ImageKey, 
                    image.DateTime, 
                    true, 
                    true, 
                    true);
            }

            return this.CreateOtherSourceNode(context, dataSource);
        }

        /// <summary>
        /// The create measurement node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="measurement">
        /// The measurement.
        /// </param>
        /// <param name="observationSetupMeasurements">
        /// A set of TPS observation type measurements. Can be <see langword="null"/>.
        /// </param>
        /// <returns>
        /// The <see cref="NavigatorItemNode"/>.
        /// </returns>
        private NodeViewModel<NavigatorItemViewModel> CreateMeasurementNode(DomainItemViewModelContext context, MeasurementEntity measurement, EntitySet<IMeasurement> observationSetupMeasurements)
        {
            var representation = this.representationProvider.GetRepresentationForTPSMeasurement(measurement, observationSetupMeasurements != null && observationSetupMeasurements.Contains(measurement));

            var domainItemViewModel = new NavigatorItemViewModel(
                context, 
                measurement, 
                representation, 
                measurement.DateTime);

            return new NavigatorItemNode(measurement.Id, domainItemViewModel, false, true, false);
        }

        /// <summary>
        /// Create other source nodes.
        /// </summary>
        /// <param name="context">
        /// The document context.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <returns>
        /// The source node.
        /// </returns>
        private NodeViewModel CreateOtherSourceNode(DomainItemViewModelContext context, DataSource dataSource)
        {
            var representation = dataSource.Representation();
            var node = new NavigatorItemNode(
                context, 
                dataSource, 
                SortKind.Name, 
                representation.Label, 
                representation.ImageKey, 
                dataSource.Created, 
                true, 
                true, 
                true);

            // AddGNSSTracks must run before AddMvsAerialTrajectories, because the trajectory step
            // removes tracks that it moves under a chain node.
            this.AddSetups(context, node, dataSource);
            this.AddGNSSTracks(context, node, dataSource);
            this.AddLevelLines(context, node, dataSource);
            this.AddLevelMeasureApplications(context, node, dataSource);
            this.AddMvsAerialTrajectories(context, node, dataSource);
            this.AddImageGroups(context, node, dataSource);
            return node;
        }

        /// <summary>
        /// Creates the source trees for the given <paramref name="context"/>.
        /// </summary>
        /// <param name="context">
        /// The context for which the tres should be created.
        /// </param>
        private void CreateTrees(DomainItemViewModelContext context)
        {
            // The children are cleared before anything is added, so calling this on a populated
            // node rebuilds it from scratch.
            this.sourceNode.Children.Clear(true, false);
            var queryCache = context.DocumentContext.QueryCache;

            // Group the data sources by the import operation which read them.
            var sources = queryCache.DataSources
                .Where(ds => !string.Equals(ds.DataFormat, NativeLoader.DecryptResourceText(5742)))
                .Where(ds => HasDataSourceContent(context, ds))
                .OrderBy(ds => ds.Created)
                .GroupBy(ds => queryCache.DataSourceToImportResultAuditLogEntry[ds].FirstOrDefault() ?? new OperationAuditLogEntry())
                .ToDictionary(
                    g => g.Key,
                    g => g.ToList());
            foreach (var g in sources)
            {
                NodeViewModel parent = this.sourceNode;
                // An import group node is created only for a real, non-transient operation that
                // read more than one source. With a single source, the source is placed directly
                // under the root.
                if (!g.Key.IsTransient() && g.Value.Count > 1)
                {
                    parent = new NavigatorItemNode(
                        context,
                        (IDomainObject)g.Key,
                        SortKind.Name,
                        string.Concat(
                            EntityRepresentationProvider.GetDataFormatLabel(g.Value.First()),
                            NativeLoader.DecryptResourceText(1046),
                            NativeLoader.DecryptResourceText(1052),
                            DateTimeFormatter.Default.ToString(g.Key.Created),
                            NativeLoader.DecryptResourceText(1058)),
                        NativeLoader.DecryptResourceText(1064),
                        g.Key.Created,
                        true,
                        false,
                        true);
                    this.sourceNode.Children.Add(parent);
                }

                foreach (var ds in g.Value)
                {
                    this.AddDataSourceNode(context, parent, ds);
                }
            }
        }

        /// <summary>
        /// Create the user entered source node.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <returns>
        /// The <see cref="NavigatorItemNode"/>.
        /// </returns>
        private NavigatorItemNode CreateUserEnteredSourceNode(DomainItemViewModelContext context, DataSource dataSource)
        {
            // The fixed image key "CAS" is used here instead of the key from the representation.
            var casSourceNode = new NavigatorItemNode(context, dataSource, dataSource.Name, "CAS", dataSource.Created, true, true, true);

            // Construct the source level 2 nodes
            this.AddSetups(context, casSourceNode, dataSource);
            this.AddLevelLines(context, casSourceNode, dataSource);

            return casSourceNode;
        }

        /// <summary>
        /// Checks whether the specified <paramref name="track"/> matches the track filter criteria
        /// of the data provider service model.
        /// </summary>
        /// <param name="track">
        /// The track.
        /// </param>
        /// <returns>
        /// A value indicating whether the track matches the criteria.
        /// </returns>
        private bool FilterTrack(GNSSTrack track)
        {
            return track.ContainsRawData(1);
        }

        /// <summary>
        /// Gets the data sources from which the measurement of the specified
        /// <paramref name="setup"/> could have been read from.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="setup">
        /// The setup.
        /// </param>
        /// <returns>
        /// The <see cref="T:IEnumerable{IDataSource}"/>.
        /// </returns>
        private IEnumerable<IDataSource> GetDataSourcesForSetup(DomainItemViewModelContext context, ISetup setup)
        {
            var queryCache = context.DocumentContext.QueryCache;
            var sources = new HashSet<IDataSource>();
            foreach (var measurementEntity in queryCache.SetupToMeasurement[setup])
            {
                if (measurementEntity.Target?.TechnicalPoint?.DataSource != null)
                {
                    sources.Add(measurementEntity.Target.TechnicalPoint.DataSource);
                }
            }

            return sources;
        }

        /// <summary>
        /// Get the measurements for the given source.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{MeasurementEntity}"/>.
        /// </returns>
        private IEnumerable<MeasurementEntity> GetMeasurementsForDataSource(
            DomainItemViewModelContext context, 
            IDataSource source)
        {
            var queryCache = context.DocumentContext.QueryCache;
            var measurements = queryCache.DataSourceToMeasurementsByTarget[source];

            // Skip measurements whose target is GNSS measured or a hidden measurement target
            return measurements.Where(m => !m.TargetTechnicalPoint().IsGnssMeasuredPP() && !m.TargetTechnicalPoint().IsHiddenMeasurementTarget());
        }

        /// <summary>
        /// Update the source trees.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="modelChangedEventArgs">
        /// The provider event args.
        /// </param>
        private void UpdateTrees(DomainItemViewModelContext context, ModelChangedEventArgs modelChangedEventArgs)
        {
            // Avoid replacing the full tree when not needed but make sure the
            // source root at least gets recreated when the data changed.
            if (!modelChangedEventArgs.AnyChangesOfType<DataSource>()
                && !modelChangedEventArgs.AnyChangesOfType<GNSSTrack>()
                && !modelChangedEventArgs.AnyChangesOfType<GNSSInterval>()
                && !modelChangedEventArgs.AnyChangesOfType<Image>()
                && !modelChangedEventArgs.AnyChangesOfType<ImageGroup>()
                && !modelChangedEventArgs.AnyChangesOfType<SetupEntity>()
                && !modelChangedEventArgs.AnyChangesOfType<MeasurementEntity>()
                && !modelChangedEventArgs.AnyChangesOfType<Scan>()
                && !modelChangedEventArgs.AnyChangesOfType<AbstractPoint>()
                && !modelChangedEventArgs.AnyChangesOfType<LevelLineApplication>()
                && !modelChangedEventArgs.AnyChangesOfType<LevelMeasureApplication>()
                && !modelChangedEventArgs.AnyChangesOfType<TechnicalPoint>()
                && !modelChangedEventArgs.AnyChangesOfType<GNSSChain>()
                && !modelChangedEventArgs.AnyChangesOfType<GNSSInstrumentSetupEntity>()
                && !modelChangedEventArgs.Reload
                && !modelChangedEventArgs.AnyModifiedRepresentationDependencies)
            {
                // When none of these types changed and no reload or representation dependency is
                // flagged, the existing tree is kept as it is.
                return;
            }

            // A second builder is used so the full rebuild happens off to the side; CreateTrees
            // clears its target first and must not run against the live source node during an
            // update.
            var sourceBuilder = new SourceTreeBuilder { representationProvider = this.representationProvider };
            // The context is wrapped in a new instance for the side tree instead of passing the
            // caller's context directly.
            sourceBuilder.CreateTrees(new DomainItemViewModelContext(context));

            // The fresh tree is merged into the live one rather than swapped in, so the live nodes
            // and their view models stay in place and only differences are applied.
            NavigatorTreeMerger.UpdateFrom(this.sourceNode, sourceBuilder.sourceNode);
        }

        /// <summary>
        /// Comparer for the child nodes of an MvsAerialTrajectory node.
        /// </summary>
        private sealed class MvsAerialTrajectoryNodeComparer : IComparer<IBaseViewModel>
        {
            /// <summary>
            /// Holds the instance of this class.
            /// </summary>
            private static readonly MvsAerialTrajectoryNodeComparer instance = new MvsAerialTrajectoryNodeComparer();

            /// <summary>
            /// Prevents a default instance of the <see cref="MvsAerialTrajectoryNodeComparer"/> class from
            /// being created.
            /// </summary>
            private MvsAerialTrajectoryNodeComparer()
            {
            }

            /// <summary>
            /// Gets the singleton instance of this class.
            /// </summary>
            public static MvsAerialTrajectoryNodeComparer Instance
            {
                get
                {
                    return instance;
                }
            }

            /// <summary>
            /// Compares to objects.
            /// </summary>
            /// <param name="x">The x-Value.</param>
            /// <param name="y">The y-Value.</param>
            /// <returns>The comparison result.</returns>
            public int Compare(IBaseViewModel x, IBaseViewModel y)
            {
                NavigatorGroupViewModel xGroupNode = x as NavigatorGroupViewModel;
                NavigatorGroupViewModel yGroupNode = y as NavigatorGroupViewModel;
                NavigatorItemViewModel xItemNode = x as NavigatorItemViewModel;
                NavigatorItemViewModel yItemNode = y as NavigatorItemViewModel;
                // A group node is ranked by its own Index. An item node is ranked by its domain
                // object type: chains first, then tracks, then everything else. A missing object
                // ranks -1, before all others.
                int xIndex = xGroupNode != null ? xGroupNode.Index : GetIndex(xItemNode?.DomainObject);
                int yIndex = yGroupNode != null ? yGroupNode.Index : GetIndex(yItemNode?.DomainObject);
                return xIndex.CompareTo(yIndex);
            }

            /// <summary>
            /// Calculates the index.
            /// </summary>
            /// <param name="domainObject">The domain object.</param>
            /// <returns>An int serving as group index.</returns>
            private static int GetIndex(object domainObject)
            {
                if (domainObject == null)
                {
                    return -1;
                }

                if (domainObject is IGNSSChain)
                {
                    return 0;
                }

                if (domainObject is IGNSSTrack)
                {
                    return 1;
                }

                return int.MaxValue;
            }
        }
    }
}
