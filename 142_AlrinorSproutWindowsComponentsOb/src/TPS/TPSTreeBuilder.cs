/*
 * Builds the object inspector's survey view-model trees from the document's query cache: five root
 * containers, each wrapping a header node whose children are rebuilt on every build. OnCreateTrees
 * checks out the processing license once, then hands two delegates to
 * TreeBuilderTaskManager.RunTasks. One rebuilds the instrument setup tree and then derives the
 * flat observation list from it. The other rebuilds the traverse, foresight and sets-of-angles
 * trees in turn. Each header node except the observation node has its own lock object, which
 * OnClear takes too, so clearing and rebuilding one node never interleave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    /// <summary>
    /// Keeps one header node and one root container per tree for its whole lifetime; builds swap
    /// only the header nodes' children, so the containers handed out by the properties stay valid
    /// across rebuilds.
    /// </summary>
    internal sealed class TPSTreeBuilder : TreeBuilderBase
    {
        private readonly NodeViewModel<IBaseViewModel> tpsInstrumentSetupNode;
        /// <summary>
        /// Lock for the instrument setup node; the observation node is also rebuilt while this lock
        /// is held, because it is filled from this node's children.
        /// </summary>
        private readonly object? tpsInstrumentSetupSyncRoot;
        private readonly RootContainerViewModel tpsInstrumentSetupRootContainer;
        private readonly NodeViewModel<IBaseViewModel> tpsMeasureForesightApplicationNode;
        private readonly object? tpsMeasureForesightApplicationSyncRoot;
        private readonly RootContainerViewModel tpsMeasureForesightApplicationRootContainer;
        /// <summary>
        /// Has no lock of its own; it is written only inside the instrument setup lock in
        /// OnCreateTrees.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> tpsMeasurementNode;
        private readonly RootContainerViewModel tpsMeasurementsRootContainer;
        private readonly NodeViewModel<IBaseViewModel> tpsSetsOfAnglesApplicationNode;
        private readonly object? tpsSetsOfAnglesApplicationRootSyncRoot;
        private readonly RootContainerViewModel tpsSetsOfAnglesApplicationRootContainer;
        private readonly NodeViewModel<IBaseViewModel> tpsTraverseApplicationNode;
        private readonly object? tpsTraverseApplicationSyncRoot;
        private readonly RootContainerViewModel tpsTraverseApplicationRootContainer;
        /// <summary>
        /// Written at the start of every OnCreateTrees and read by the Create methods to set
        /// CanOpenWizard, so both tasks of one build see the same license result.
        /// </summary>
        private bool isTpsLicenseAvailable;

        /// <summary>
        /// Creates the lock objects and pairs each header node with its container. Four containers
        /// get false as their second argument; the observations container uses the constructor's
        /// default.
        /// </summary>
        public TPSTreeBuilder()
        {
            this.tpsInstrumentSetupSyncRoot = new object();
            this.tpsMeasureForesightApplicationSyncRoot = new object();
            this.tpsSetsOfAnglesApplicationRootSyncRoot = new object();
            this.tpsTraverseApplicationSyncRoot = new object();
            this.tpsInstrumentSetupNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Resources.Inspector_Header_Tab_Setup, Resources.Inspector_Header_Tab_Setup_ToolTip),
                Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);
            this.tpsInstrumentSetupRootContainer = new RootContainerViewModel(this.tpsInstrumentSetupNode, false);
            this.tpsMeasureForesightApplicationNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Resources.Inspector_Header_Tab_Foresights, Resources.Inspector_Header_Tab_Foresights_ToolTip),
                Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);
            this.tpsMeasureForesightApplicationRootContainer = new RootContainerViewModel(this.tpsMeasureForesightApplicationNode, false);
            this.tpsMeasurementNode = new NodeViewModel<BaseViewModel>(
                new BaseViewModel(Resources.Observations),
                Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);
            this.tpsMeasurementsRootContainer = new RootContainerViewModel(this.tpsMeasurementNode);
            this.tpsSetsOfAnglesApplicationNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Resources.Inspector_Header_Tab_SetsOfAngles, Resources.Inspector_Header_Tab_SetsOfAngles_ToolTip),
                Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);
            this.tpsSetsOfAnglesApplicationRootContainer = new RootContainerViewModel(this.tpsSetsOfAnglesApplicationNode, false);
            this.tpsTraverseApplicationNode = new NodeViewModel<IBaseViewModel>(
                new BaseViewModel(Resources.Inspector_Header_Tab_Traverse, Resources.Inspector_Header_Tab_Traverse_ToolTip),
                Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);
            this.tpsTraverseApplicationRootContainer = new RootContainerViewModel(this.tpsTraverseApplicationNode, false);
        }

        #region Public Properties

        /// <summary>
        /// The properties are declared nullable but return fields the constructor always sets, so
        /// none of them is ever null.
        /// </summary>
        public RootContainerViewModel? TPSInstrumentSetupRoot => this.tpsInstrumentSetupRootContainer;
        public RootContainerViewModel? TPSMeasureForesightApplicationRoot => this.tpsMeasureForesightApplicationRootContainer;
        public RootContainerViewModel? TPSMeasurementRoot => this.tpsMeasurementsRootContainer;
        public RootContainerViewModel? TPSSetsOfAnglesApplicationRoot => this.tpsSetsOfAnglesApplicationRootContainer;
        public RootContainerViewModel? TPSTraverseApplicationRoot => this.tpsTraverseApplicationRootContainer;

        /// <summary>
        /// Yields the containers in a fixed order: observations, setups, traverse, sets of angles,
        /// foresights. The null-forgiving operators only silence nullable warnings, because the
        /// backing fields are never null.
        /// </summary>
        internal IEnumerable<RootContainerViewModel> Roots
        {
            get
            {
                yield return this.TPSMeasurementRoot!;
                yield return this.TPSInstrumentSetupRoot!;
                yield return this.TPSTraverseApplicationRoot!;
                yield return this.TPSSetsOfAnglesApplicationRoot!;
                yield return this.TPSMeasureForesightApplicationRoot!;
            }
        }

        #endregion

        #region Internals

        /// <summary>
        /// Reports a change when the base check does, when any representation dependency was
        /// modified, or when the catalog holds changed TPSCorrection entities.
        /// </summary>
        internal override bool HasChanges(ModelChangedEventArgs model)
        {
            if (base.HasChanges(model))
                return true;

            // The direct cast requires the event args to be a PersistenceCatalogEventArgs; any
            // other type throws InvalidCastException here.
            var catalog = (PersistenceCatalogEventArgs)model;
            if (catalog.AnyModifiedRepresentationDependencies)
                return true;

            return catalog.AnyChangesOfType<TPSCorrection>();
        }

        /// <summary>
        /// Empties four header nodes, each under the same lock its rebuild uses. These calls pass
        /// true as the second Clear argument, while the rebuild methods pass false.
        /// </summary>
        protected override void OnClear()
        {
            lock (tpsMeasureForesightApplicationSyncRoot!)
            {
                tpsMeasureForesightApplicationNode!.Children!.Clear(true, true);
            }

            lock (tpsSetsOfAnglesApplicationRootSyncRoot!)
                tpsSetsOfAnglesApplicationNode!.Children!.Clear(true, true);

            lock (tpsInstrumentSetupSyncRoot!)
                tpsInstrumentSetupNode!.Children!.Clear(true, true);

            lock (tpsTraverseApplicationSyncRoot!)
                tpsTraverseApplicationNode!.Children!.Clear(true, true);
        }

        /// <summary>
        /// Builds all trees for one pass; a cancellation raised inside either delegate surfaces as
        /// OperationCanceledException.
        /// </summary>
        protected override void OnCreateTrees(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            // Checks cancellation before the license checkout, so a build cancelled early never
            // touches the license manager.
            cancellationToken.ThrowIfCancellationRequested();
            // Checked out once per build rather than per node; every wizard flag in this pass
            // comes from this one result.
            this.isTpsLicenseAvailable = LicenseManager.Instance.TryCheckOut(Product.Features.Processing_TPS);
            TreeBuilderTaskManager.RunTasks(cancellationToken,
                () =>
                {
                    // The observation tree reads the setup node's children, so it must run after
                    // CreateTPSInstrumentSetupTree and under the same lock. Running it first or
                    // outside the lock could copy a half-built or cleared list.
                    lock (tpsInstrumentSetupSyncRoot!)
                    {
                        this.CreateTPSInstrumentSetupTree(context, cancellationToken);
                        this.CreateTPSMeasurementTree();
                    }
                },
                () =>
                {
                    // Each tree is rebuilt under its own lock and the lock is released before the
                    // next one starts, so OnClear waits for at most one of these nodes at a time.
                    lock (tpsTraverseApplicationSyncRoot!)
                        CreateTPSTraverseApplicationTree(context, cancellationToken);

                    lock (tpsMeasureForesightApplicationSyncRoot!)
                        CreateTPSMeasureForesightApplicationTree(context, cancellationToken);

                    lock (tpsSetsOfAnglesApplicationRootSyncRoot!)
                        CreateTPSSetsOfAnglesApplicationTree(context, cancellationToken);
                });
        }

        #endregion

        #region Workhorses

        /// <summary>
        /// Builds one target node per foresight that has a reduced result. Each target node holds
        /// one node per observation, and that node holds up to two face rows. The object parameters
        /// are cast to their concrete types, so passing another type throws InvalidCastException.
        /// </summary>
        private static void AddReducedMesurementItems(
            object context,
            object tpsMeasureForesightApplication,
            object tpsInstrumentSetup,
            List<NodeViewModel<ForesightTargetGridViewModel>> childViewModels)
        {
            // Counts every foresight, including those later skipped for lacking a reduced result,
            // so a target's index is its position in Foresights. With three foresights where the
            // second has no result, the nodes shown carry indices 0 and 2.
            int targetIndex = 0;
            foreach (ITPSMeasureForesightTarget foresight in ((ITPSMeasureForesightApplication)tpsMeasureForesightApplication).Foresights)
            {
                var obsVmList = new List<NodeViewModel<ForesightObservationGridViewModel>>();

                // The reduced angles and distance go to every row of the target; they stay NaN
                // when the target has no reduced result or is inactive.
                double hz = double.NaN, v = double.NaN, sd = double.NaN;
                if (foresight.Reduced != null && foresight.IsActive)
                {
                    hz = foresight.Reduced.HorizontalAngle;
                    v = foresight.Reduced.VerticalAngle;
                    sd = foresight.Reduced.SlopeDistance;
                }

                // The observation's position within this target's Observations, counted over all
                // observations.
                int observationIndex = 0;
                foreach (ITPSMeasureForesightObservation observation in foresight.Observations)
                {
                    var obsVmListChildren = new List<NodeViewModel<ForesightObservationGridViewModel>>(2);
                    // One-based position of the set that holds this observation, or -1 when no set
                    // contains it.
                    int setNumber = GetForesightSetNumber(tpsMeasureForesightApplication, observation);

                    // first the face one measurement
                    if (observation.FaceOne != null)
                    {
                        // The face-one row comes first, so when both faces exist the child order
                        // is face one, then face two.
                        obsVmListChildren.Add(
                                new(new((DomainItemViewModelContext)context,
                                    (TPSInstrumentSetup)tpsInstrumentSetup,
                                    observation.FaceOne,
                                    (ITPSMeasureForesightApplication)tpsMeasureForesightApplication,
                                    observation,
                                    observation.FaceOne.Representation(),
                                    hz, v, sd,
                                    targetIndex,
                                    observationIndex),
                                   Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab));
                    }

                    // next the face two measurement
                    if (observation.FaceTwo != null)
                    {
                        obsVmListChildren.Add(
                                new(new((DomainItemViewModelContext)context,
                                  (TPSInstrumentSetup)tpsInstrumentSetup,
                                  observation.FaceTwo,
                                  (ITPSMeasureForesightApplication)tpsMeasureForesightApplication,
                                  observation,
                                  observation.FaceTwo.Representation(),
                                  hz, v, sd,
                                  targetIndex,
                                  observationIndex),
                                   Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab));
                    }

                    // The node id joins the setup's Id, the hash code of the application object
                    // and the set number. For example, Id "A", hash 42 and set 2 give "A:42:2".
                    var newObsVmChild = new NodeViewModel<ForesightObservationGridViewModel>($"{((IMetadataProvider)tpsInstrumentSetup).Id()}:{tpsMeasureForesightApplication.GetHashCode()}:{setNumber}",
                          new ForesightObservationGridViewModel((DomainItemViewModelContext)context,
                          (TPSInstrumentSetup)tpsInstrumentSetup,
                          (ITPSMeasureForesightApplication)tpsMeasureForesightApplication,
                          observation,
                          observation.Representation(),
                          setNumber,
                          hz, v, sd,
                          targetIndex,
                          observationIndex),
                      Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);

                    // Attaches the face rows below the observation row.
                    newObsVmChild.Children.AddRange(obsVmListChildren);
                    obsVmList.Add(newObsVmChild);

                    observationIndex++;
                }

                // Only foresights with a reduced result get a node. For the others the observation
                // nodes built above are discarded.
                if (foresight.Reduced is not null)
                {
                    var vmChild = new NodeViewModel<ForesightTargetGridViewModel>(
                       new ForesightTargetGridViewModel((DomainItemViewModelContext)context,
                          (ITPSInstrumentSetup)tpsInstrumentSetup,
                          (ITPSMeasureForesightApplication)tpsMeasureForesightApplication,
                          foresight));
                    vmChild.Children.AddRange(obsVmList);

                    childViewModels.Add(vmChild);
                }

                // Advances even when no node was added, keeping indices aligned with Foresights.
                targetIndex++;
            }
        }

        /// <summary>
        /// Same shape as the foresight overload, with two differences: observations whose set is
        /// not flagged in validSets get no node, and every row also gets the application's reduced
        /// orientation.
        /// </summary>
        private static void AddReducedMesurementItems(
            object context,
            object tpsSetsOfAnglesApplication,
            Dictionary<int, bool> validSets,
            object tpsInstrumentSetup,
            List<NodeViewModel<TPSSetsOfAnglesTargetGridViewModel>> reducedMesurementItems)
        {
            // Counts every target, including those skipped for lacking a reduced result, so
            // indices match positions in Targets.
            int targetIndex = 0;
            foreach (ITPSSetsOfAnglesTarget target in ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).Targets)
            {
                var obsVmList = new List<NodeViewModel<TPSSetsOfAnglesObservationGridViewModel>>();

                // NaN unless the target has a reduced result and is active; these values are
                // passed to each face row, observation row and nothing else.
                double hz = double.NaN, v = double.NaN, sd = double.NaN;
                if (target.Reduced != null && target.IsActive)
                {
                    hz = target.Reduced.HorizontalAngle;
                    v = target.Reduced.VerticalAngle;
                    sd = target.Reduced.SlopeDistance;
                }

                int observationIndex = 0;
                // The null-forgiving operator only silences a warning; a null Observations
                // collection would throw NullReferenceException here.
                foreach (ITPSSetsOfAnglesObservation observation in target.Observations!)
                {
                    var obsVmListChildren = new List<NodeViewModel<TPSSetsOfAnglesObservationMeasurementViewModel>>(2);
                    // One-based set position, or -1 when no set contains the observation.
                    int setNumber = GetSetNumber(tpsSetsOfAnglesApplication, observation);

                    // first the face one measurement
                    if (observation.FaceOne != null)
                    {
                        // Face-one row first, then face two, each built only when that face
                        // exists.
                        obsVmListChildren.Add(
                                new(new((DomainItemViewModelContext)context,
                                    observation,
                                    observation.FaceOne.Representation(),
                                    observation.FaceOne,
                                    setNumber,
                                    ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).ReducedOrientation,
                                    hz, v, sd),
                                   Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab));
                    }

                    // next the face two measurement
                    if (observation.FaceTwo != null)
                    {
                        obsVmListChildren.Add(
                                new(new((DomainItemViewModelContext)context,
                                  observation,
                                  observation.FaceTwo.Representation(),
                                  observation.FaceTwo,
                                  setNumber,
                                  ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).ReducedOrientation,
                                  hz, v, sd),
                                   Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab));
                    }

                    // The set number from GetSetNumber is one-based, and -1 when the observation
                    // belongs to no set, while validSets is keyed by zero-based index, so the lookup
                    // subtracts one. A missing key leaves isValidSet false, so that observation is
                    // left out of the tree, but its index still advances.
                    validSets.TryGetValue(setNumber - 1, out bool isValidSet);
                    // Face rows built above for an observation in an invalid set are dropped along
                    // with it.
                    if (isValidSet)
                    {
                        var newObsVmChild = new NodeViewModel<TPSSetsOfAnglesObservationGridViewModel>(
                          new TPSSetsOfAnglesObservationGridViewModel((DomainItemViewModelContext)context,
                          observation,
                          observation.Representation(),
                          setNumber,
                          ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).ReducedOrientation,
                          hz, v, sd,
                          (TPSInstrumentSetup)tpsInstrumentSetup,
                          targetIndex,
                          observationIndex),
                      Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);
                        newObsVmChild.Children.AddRange(obsVmListChildren);
                        obsVmList.Add(newObsVmChild);
                    }

                    observationIndex++;
                }

                // Targets without a reduced result get no node, even when some of their
                // observations were in valid sets.
                if (target.Reduced is not null)
                {
                    var vmChild = new NodeViewModel<TPSSetsOfAnglesTargetGridViewModel>(
                       new TPSSetsOfAnglesTargetGridViewModel((DomainItemViewModelContext)context,
                          target,
                          ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).ReducedOrientation,
                          (TPSInstrumentSetup)tpsInstrumentSetup,
                          targetIndex));
                    vmChild.Children.AddRange(obsVmList);

                    reducedMesurementItems.Add(vmChild);
                }

                targetIndex++;
            }
        }

        /// <summary>
        /// Adds one node per traverse setup below the application node. Each setup node holds up to
        /// two children: the backsight group first, then the foresight group.
        /// </summary>
        private static void AddTPSTraverseApplicationNodeChildren(object context, object vm, object tpsTraverseApplication)
        {
            // Incremented before use, so indices are one-based: the first traverse setup is shown
            // as 1.
            int traverseSetupIndex = 0;
            foreach (ITPSTraverseSetup traverseSetup in ((ITPSTraverseApplication)tpsTraverseApplication).TraverseSetups)
            {
                traverseSetupIndex++;

                var newParentVm = CreateTPSTraverseSetupNodeViewModel(context,
                   tpsTraverseApplication,
                   traverseSetup,
                   traverseSetupIndex,
                   Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);

                var childVmList = new List<NodeViewModel>(2);

                if (traverseSetup.Backsight != null)
                {
                    // Backsight must be an instrument measurement or a reduced measurement; for
                    // other types the helper returns null and the Where call throws
                    // ArgumentNullException. Measurements for which IsDisabledReducedMeasurement
                    // returns true are left out.
                    List<TPSMeasurementGridViewModel> setupMeasurements = GetSetupMeasurementViewModelList(context, traverseSetup.Backsight, isBacksight: true)!
                        .Where(tpsMeasurementGridViewModel => !tpsMeasurementGridViewModel.Measurement.IsDisabledReducedMeasurement())
                        .ToList();
                    // The same filtered list is given to the group's view model and added as child
                    // rows, so both always show the same measurements.
                    NodeViewModel<TPSReducedMeasurementGridViewModel> backSightReducedMeasureParent = CreateReducedMeasurementNodeViewModel(context, traverseSetup.Backsight, setupMeasurements, isBacksight: true);
                    foreach (TPSMeasurementGridViewModel? setupMeasurement in setupMeasurements)
                    {
                        backSightReducedMeasureParent.Children!.Add(new NodeViewModel<TPSMeasurementGridViewModel>(setupMeasurement, Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab));
                    }
                    childVmList.Add(backSightReducedMeasureParent);
                }

                if (traverseSetup.Foresight != null)
                {
                    // Same filtering as for the backsight, with IsBacksight false on every row.
                    List<TPSMeasurementGridViewModel> setupForesightMeasurements = GetSetupMeasurementViewModelList(context, traverseSetup.Foresight, isBacksight: false)!
                         .Where(tpsMeasurementGridViewModel => !tpsMeasurementGridViewModel.Measurement.IsDisabledReducedMeasurement())
                         .ToList();
                    NodeViewModel<TPSReducedMeasurementGridViewModel> foresightReducedMeasureParent = CreateReducedMeasurementNodeViewModel(context, traverseSetup.Foresight, setupForesightMeasurements, isBacksight: false);
                    foreach (TPSMeasurementGridViewModel? setupForesightMeasurement in setupForesightMeasurements)
                    {
                        foresightReducedMeasureParent.Children!.Add(new NodeViewModel<TPSMeasurementGridViewModel>(setupForesightMeasurement, Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab));
                    }
                    childVmList.Add(foresightReducedMeasureParent);
                }

                newParentVm.Children!.AddRange(childVmList);
                ((NodeViewModelList)(((NodeViewModel)vm).Children!)).Add(newParentVm);
            }
        }

        /// <summary>
        /// Wraps a reduced measurement with its component rows; ToList copies the sequence, so
        /// later changes to the caller's list do not reach the view model.
        /// </summary>
        private static NodeViewModel<TPSReducedMeasurementGridViewModel> CreateReducedMeasurementNodeViewModel(
            object context,
            object reducedMeasurement,
            IEnumerable<TPSMeasurementGridViewModel> measurements,
            bool isBacksight)
        {
            return new NodeViewModel<TPSReducedMeasurementGridViewModel>(
                new TPSReducedMeasurementGridViewModel(
                    (DomainItemViewModelContext)context, (ITPSMeasurement)reducedMeasurement, measurements.ToList())
                { IsBacksight = isBacksight },
                Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);
        }

        /// <summary>
        /// Builds a setup node whose children are the setup's TPSMeasurement entries taken from the
        /// query cache's SetupToMeasurement lookup. The license result decides whether the wizard
        /// can be opened.
        /// </summary>
        private static NodeViewModel<TPSInstrumentSetupGridViewModel> CreateTPSInstrumentSetupNodeViewModel(object context, object tpsInstrumentSetup, bool isTpsLicenseAvailable)
        {
            var domainItemContext = (DomainItemViewModelContext)context;
            var viewModel = new TPSInstrumentSetupGridViewModel(domainItemContext, (TPSInstrumentSetup)tpsInstrumentSetup)
            {
                CanOpenWizard = isTpsLicenseAvailable,
            };

            // Collects the measurements used by the setup application's observations. When
            // SetupApplication or SetupObservations is null, null is passed on to ToEntitySet.
            var setupMeasurements = DomExtensions.ToEntitySet(((TPSInstrumentSetup)tpsInstrumentSetup).SetupApplication?.SetupObservations?.Select(so => (ITPSMeasurement)so.Measurement));

            var result = new NodeViewModel<TPSInstrumentSetupGridViewModel>(
                viewModel,
                Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);
            // Measurements of other types under the setup are skipped by OfType. Each remaining
            // one is marked by whether it is in the set collected above.
            result.Children!.AddRange(
                domainItemContext.QueryCache.SetupToMeasurement[(TPSInstrumentSetup)tpsInstrumentSetup]
                    .OfType<TPSMeasurement>()
                    .Select(measurement => CreateTPSMeasurementNodeViewModel(domainItemContext, measurement, setupMeasurements)));

            return result;
        }

        /// <summary>
        /// The flag passed to the representation provider is true only when the set exists and
        /// contains this measurement; a null set gives false.
        /// </summary>
        private static NodeViewModel<TPSMeasurementGridViewModel> CreateTPSMeasurementNodeViewModel(
            object context,
            object tpsMeasurement,
            EntitySet<ITPSMeasurement>? setupMeasurements)
        {
            var representation = ((DomainItemViewModelContext)context).DocumentContext.Perspective.RepresentationProvider
                .GetRepresentationForTPSMeasurement((IMeasurement)tpsMeasurement, setupMeasurements?.Contains((ITPSMeasurement)tpsMeasurement) == true);

            return new NodeViewModel<TPSMeasurementGridViewModel>(
                new TPSMeasurementGridViewModel((DomainItemViewModelContext)context, (ITPSMeasurement)tpsMeasurement, representation));
        }

        /// <summary>
        /// Builds the sets-of-angles node for one setup. SetCounts is the number of sets flagged
        /// valid: counts 4, 4 and 3 flag the first two, giving 2.
        /// </summary>
        private static NodeViewModel<TPSSetsOfAngleApplicationGridViewModel> CreateTPSSetsOfAnglesApplicationNodeViewModel(
            object context,
            object tpsInstrumentSetup,
            bool canOpenWizard)
        {
            // Requires SetsOfAnglesApplication to be non-null, which the calling loop guarantees
            // by filtering.
            Dictionary<int, bool> validSets = GetValidSets(((TPSInstrumentSetup)tpsInstrumentSetup).SetsOfAnglesApplication);
            int setCount = validSets.Count(set => set.Value);

            // The node is keyed by the setup's Id, so each setup contributes at most one
            // sets-of-angles node.
            var appViewModel = new NodeViewModel<TPSSetsOfAngleApplicationGridViewModel>(((TPSInstrumentSetup)tpsInstrumentSetup).Id,
                new TPSSetsOfAngleApplicationGridViewModel((DomainItemViewModelContext)context, (ITPSInstrumentSetup)tpsInstrumentSetup) { SetCounts = setCount, CanOpenWizard = canOpenWizard }, Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);

            var reducedMeasurements = new List<NodeViewModel<TPSSetsOfAnglesTargetGridViewModel>>();
            // Fills target nodes using the validity map computed above, so SetCounts and the
            // observations shown come from the same flags.
            AddReducedMesurementItems(context, ((TPSInstrumentSetup)tpsInstrumentSetup).SetsOfAnglesApplication!, validSets, tpsInstrumentSetup, reducedMeasurements);
            appViewModel.Children!.AddRange(reducedMeasurements);

            return appViewModel;
        }

        /// <summary>
        /// Builds a traverse application node and then adds one child per traverse setup. The
        /// application must be a TPSTraverseApplication, or the cast throws.
        /// </summary>
        private static NodeViewModel<TPSTraverseApplicationGridViewModel> CreateTPSTraverseApplicationNodeViewModel(
             object context,
             object tpsTraverseApplication,
             bool isTpsLicenseAvailable)
        {
            var result = new NodeViewModel<TPSTraverseApplicationGridViewModel>(
                new TPSTraverseApplicationGridViewModel((DomainItemViewModelContext)context, (TPSTraverseApplication)tpsTraverseApplication)
                {
                    CanOpenWizard = isTpsLicenseAvailable,
                },
                Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);

            AddTPSTraverseApplicationNodeChildren(context, result, tpsTraverseApplication);

            return result;
        }

        /// <summary>
        /// The data-template keys are forwarded unchanged; the one caller passes EmbeddedTab.
        /// </summary>
        private static NodeViewModel CreateTPSTraverseSetupNodeViewModel(object context,
           object tpsTraverseApplication,
           object traverseSetup,
           int index,
           params string[] dataTemplateKeys)
        {
            return new NodeViewModel<IndexedTPSTraverseSetupGridViewModel>(
               new IndexedTPSTraverseSetupGridViewModel((DomainItemViewModelContext)context, (ITPSTraverseApplication)tpsTraverseApplication, (ITPSTraverseSetup)traverseSetup, index),
               dataTemplateKeys);
        }

        /// <summary>
        /// Searches the sets in order and compares by reference, so the first set that holds this
        /// exact observation object wins. An observation in Sets[1] gives 2; one in no set gives
        /// -1. Each call scans every set up to the match.
        /// </summary>
        private static int GetSetNumber(object tpsSetsOfAnglesApplication, object observation)
        {
            // we cannot rely on the index of the observation in the application sets, 
            // but we have to find the correct directions + the observation we want
            // according to this, we should return index+1
            for (int setIndex = 0; setIndex < ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).Sets.Count; setIndex++)
            {
                if (((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).Sets[setIndex].Observations.Any(obs => ReferenceEquals(observation, obs)))
                    return setIndex + 1;
            }

            return -1;
        }

        /// <summary>
        /// Same one-based search as GetSetNumber over the foresight application's sets: Sets[0]
        /// gives 1, no match gives -1.
        /// </summary>
        private static int GetForesightSetNumber(object tpsMeasureForesightApplication, object observation)
        {
            // we cannot rely on the index of the observation in the observation sets, 
            // but we have to find the correct directions + the observation we want
            // according to this, we should return index+1
            for (int setIndex = 0; setIndex < ((ITPSMeasureForesightApplication)tpsMeasureForesightApplication).Sets.Count; setIndex++)
            {
                if (((ITPSMeasureForesightApplication)tpsMeasureForesightApplication).Sets[setIndex].Observations.Any(obs => ReferenceEquals(observation, obs)))
                    return setIndex + 1;
            }

            return -1;
        }

        /// <summary>
        /// Turns a backsight or foresight into grid rows. Every row carries the isBacksight flag,
        /// which the traverse tree uses to separate the two groups.
        /// </summary>
        private static List<TPSMeasurementGridViewModel>? GetSetupMeasurementViewModelList(
            object context,
            object tpsMeasurement,
            bool isBacksight)
        {
            var domainItemContext = (DomainItemViewModelContext)context;

            // A single instrument measurement becomes a one-element list.
            if (tpsMeasurement is TPSInstrumentMeasurement tpsInstrumentMeasurement)
                return new List<TPSMeasurementGridViewModel>()
                {
                    new TPSInstrumentMeasurementGridViewModel(domainItemContext, tpsInstrumentMeasurement)
                    {
                        IsBacksight = isBacksight,
                    }
                };

            // Any other type that is not a reduced measurement yields null.
            if (tpsMeasurement is not ITPSReducedMeasurement tpsReducedMeasurement)
                return null;

            // Capacity is the full component count, but only instrument and reduced components are
            // added. Instrument rows come before reduced rows, whatever the original order.
            var result = new List<TPSMeasurementGridViewModel>(tpsReducedMeasurement.Measurements.Count);
            result.AddRange(tpsReducedMeasurement.Measurements.OfType<TPSInstrumentMeasurement>().Select(m => new TPSInstrumentMeasurementGridViewModel(domainItemContext, m) { IsBacksight = isBacksight }));
            // Nested reduced measurements get a null component list, so only one level of
            // components is expanded.
            result.AddRange(tpsReducedMeasurement.Measurements.OfType<TPSReducedMeasurement>().Select(m => new TPSReducedMeasurementGridViewModel(domainItemContext, m, null) { IsBacksight = isBacksight }));
            return result;
        }

        /// <summary>
        /// Maps each zero-based set index to whether that set has as many qualifying observations
        /// as the best set; ties are all valid.
        /// </summary>
        private static Dictionary<int, bool> GetValidSets(object tpsSetsOfAnglesApplication)
        {
            // True when any observation in any set has a face-two measurement; this decides which
            // observations count below.
            bool useFaceTwo = ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).Sets.Any(set => set.Observations.Any(obs => obs?.FaceTwo != null));

            // for this application, take valid observations into account
            Dictionary<int, int> validSetsList = new();
            for (int i = 0; i < ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).Sets.Count; i++)
            {
                // When useFaceTwo is false, every observation counts. When it is true, an
                // observation counts only if it has a face-two measurement or no face-one
                // measurement. For example, observations (F1,F2), (F1 only) and (F2 only) count 2.
                validSetsList.Add(i, ((ITPSSetsOfAnglesApplication)tpsSetsOfAnglesApplication).Sets[i].Observations!.Count(obs => !((obs.FaceOne != null) && useFaceTwo) || (obs.FaceTwo != null)));
            }

            // No sets gives a max of 0 and an empty map; if every set counts 0, all of them equal
            // the max and are flagged valid.
            int maxValidSets = validSetsList.Values.Any() ? validSetsList.Values.Max() : 0;
            // Counts {0:4, 1:4, 2:3} give {0:true, 1:true, 2:false}.
            return validSetsList.ToDictionary(set => set.Key, set => set.Value == maxValidSets);
        }

        /// <summary>
        /// Rebuilds the setup node from every setup that has measurements or scans, keeping only
        /// TPSInstrumentSetup entries.
        /// </summary>
        private void CreateTPSInstrumentSetupTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var queryCache = context.QueryCache;
            var measurementsLookup = queryCache.SetupToMeasurement;
            var scanLookup = queryCache.SetupToScan;

            tpsInstrumentSetupNode!.Children!.Clear(true, false);

            // EntityIdComparer removes duplicates by entity id, so a setup present in both lookups
            // is listed once, in first-seen order.
            foreach (TPSInstrumentSetup tpsInstrumentSetup in measurementsLookup.Keys.Concat(scanLookup.Keys).Distinct(EntityIdComparer<ISetup>.Instance).OfType<TPSInstrumentSetup>())
            {
                tpsInstrumentSetupNode!.Children!.Add(CreateTPSInstrumentSetupNodeViewModel(context, tpsInstrumentSetup, this.isTpsLicenseAvailable));
                // Cancellation is checked after each setup is added, so a cancelled build leaves a
                // partly filled node.
                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Builds one foresight application node with its target nodes; tpsInstrumentSetup must be
        /// a TPSInstrumentSetup for the cast below.
        /// </summary>
        private NodeViewModel CreateTPSMeasureForesightApplicationNodeViewModel(
            DomainItemViewModelContext context,
            ITPSInstrumentSetup tpsInstrumentSetup,
            ITPSMeasureForesightApplication tpsMeasureForesightApplication,
            bool hasLicense)
        {
            var vmChild = new NodeViewModel<ForesightApplicationGridViewModel>(
                new ForesightApplicationGridViewModel(context,
                   (TPSMeasureForesightApplication)tpsMeasureForesightApplication,
                   tpsInstrumentSetup,
                   hasLicense),
               Alrinor.Sprout.ComponentModel.DataTemplates.Key.EmbeddedTab);

            var targetList = new List<NodeViewModel<ForesightTargetGridViewModel>>();
            AddReducedMesurementItems(context, tpsMeasureForesightApplication, (TPSInstrumentSetup)tpsInstrumentSetup, targetList);
            vmChild.Children!.AddRange(targetList);
            // TargetsCount is the number of target nodes, which counts only foresights with a
            // reduced result rather than every foresight.
            vmChild.Value!.TargetsCount = targetList.Count;

            return vmChild;
        }

        /// <summary>
        /// Rebuilds the foresight header from setups that have foresight applications, one node per
        /// application. A setup with two applications adds two sibling nodes.
        /// </summary>
        private void CreateTPSMeasureForesightApplicationTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            this.tpsMeasureForesightApplicationNode!.Children!.Clear(true, false);

            foreach (var tpsInstrumentSetup in context.QueryCache.TPSInstrumentSetups.Where(s => s.MeasureForesightApplications != null))
            {
                foreach (ITPSMeasureForesightApplication tpsMeasureForsightApp in tpsInstrumentSetup.MeasureForesightApplications!)
                {
                    var vm = CreateTPSMeasureForesightApplicationNodeViewModel(context, tpsInstrumentSetup, tpsMeasureForsightApp, this.isTpsLicenseAvailable);
                    this.tpsMeasureForesightApplicationNode!.Children!.Add(vm);
                }

                // Cancellation is checked once per setup, after all of its applications have been
                // added.
                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Flattens the measurement rows under every setup node into a single list. The same
        /// view-model instances are reused and wrapped in new nodes keyed by their Id, so this must
        /// run after the setup tree is rebuilt.
        /// </summary>
        private void CreateTPSMeasurementTree()
        {
            tpsMeasurementNode!.Children!.Clear(true, false);

            IEnumerable<TPSMeasurementGridViewModel> tpsMeasurementGridViewModel;
            foreach (NodeViewModel nodeViewModel in tpsInstrumentSetupNode!.Children!)
            {
                // Children whose value is not a TPSMeasurementGridViewModel are skipped by OfType.
                tpsMeasurementGridViewModel = nodeViewModel.Children!.Select(c => c.ValueViewModel!).OfType<TPSMeasurementGridViewModel>();
                foreach (TPSMeasurementGridViewModel tpsMeasurementGridViewModelKVP in tpsMeasurementGridViewModel)
                {
                    tpsMeasurementNode!.Children!.Add(new NodeViewModel<TPSMeasurementGridViewModel>(tpsMeasurementGridViewModelKVP.Id!, tpsMeasurementGridViewModelKVP));
                }
            }
        }

        /// <summary>
        /// Rebuilds the sets-of-angles header with one node per setup that has a sets-of-angles
        /// application.
        /// </summary>
        private void CreateTPSSetsOfAnglesApplicationTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            tpsSetsOfAnglesApplicationNode!.Children!.Clear(true, false);

            foreach (TPSInstrumentSetup tpsInstrumentSetup in context.QueryCache.TPSInstrumentSetups.Where(s => s.SetsOfAnglesApplication != null))
            {
                NodeViewModel<TPSSetsOfAngleApplicationGridViewModel> vm = CreateTPSSetsOfAnglesApplicationNodeViewModel(context, tpsInstrumentSetup, this.isTpsLicenseAvailable);
                tpsSetsOfAnglesApplicationNode!.Children!.Add(vm);
                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        private void CreateTPSTraverseApplicationTree(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            // Unlike the other rebuilds, this uses the single-argument Clear overload with only
            // notifications suppressed.
            tpsTraverseApplicationNode!.Children!.Clear(suppressCollectionChangedNotification: true);

            // One node per traverse application in the query cache, with cancellation checked
            // after each one.
            foreach (TPSTraverseApplication? traverseApplication in context.QueryCache.TPSTraverseApplications)
            {
                tpsTraverseApplicationNode.Children.Add(CreateTPSTraverseApplicationNodeViewModel(context, traverseApplication, this.isTpsLicenseAvailable));
                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        #endregion
    }
}
