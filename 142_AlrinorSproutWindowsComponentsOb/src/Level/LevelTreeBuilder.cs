/*
 * Builds two view-model trees for an object inspector. One tree lists level line applications,
 * each with rows for its setups' measurements and turning points. The other lists level measure
 * applications, each with rows for its measurements. OnCreateTrees checks out the level processing
 * license, then rebuilds each tree under its own lock: it empties that tree's parent node and adds
 * one node per application taken from the query cache, building each node's rows as soon as the
 * node is created. Cancellation is checked between items, so a cancelled rebuild keeps the nodes
 * already added.
 */
using Alrinor.Sprout.Dom.Features;
using System.Collections.Generic;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System.Threading;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    internal sealed class LevelTreeBuilder : TreeBuilderBase
    {
        /// <summary>
        /// Parent node whose children are the level measure application nodes; it is only changed
        /// while levelMeasureApplicationsRootSync is held.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> levelMeasureApplicationsNode;
        private readonly object levelMeasureApplicationsRootSync;
        /// <summary>
        /// Parent node whose children are the level line application nodes; it is only changed
        /// while levelRootSync is held.
        /// </summary>
        private readonly NodeViewModel<BaseViewModel> levelNode;
        private readonly object levelRootSync;

        /// <summary>
        /// Set by each OnCreateTrees call before any tree is built, so every line application node
        /// created in that pass uses the same license result for CanOpenWizard.
        /// </summary>
        private bool isLevelLicenseAvailable;

        private readonly RootContainerViewModel levelMeasureApplicationsRoot;
        private readonly RootContainerViewModel levelRoot;
        public RootContainerViewModel LevelMeasureApplicationsRoot {
            get {
                return levelMeasureApplicationsRoot;
            }
        }
        public RootContainerViewModel LevelRoot {
            get {
                return levelRoot;
            }
        }

        /// <summary>
        /// Yields the level root first and the measure applications root second, evaluated lazily
        /// on each enumeration.
        /// </summary>
        internal IEnumerable<RootContainerViewModel> Roots {
            get {
                var builder = this;
                yield return builder.LevelRoot;
                yield return builder.LevelMeasureApplicationsRoot;
            }
        }

        /// <summary>
        /// Takes the same lock each rebuild uses for that tree, so clearing a tree cannot
        /// interleave with a rebuild of it.
        /// </summary>
        protected override void OnClear()
        {
            lock (levelRootSync)
            {
                levelNode.Children.Clear(true, true);
            }
            lock (levelMeasureApplicationsRootSync)
            {
                levelMeasureApplicationsNode.Children.Clear(true, true);
            }
        }

        protected override void OnCreateTrees(DomainItemViewModelContext vmContext, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // The checkout is retried on every rebuild instead of being cached.
            isLevelLicenseAvailable = LicenseManager.Instance.TryCheckOut(Product.Features.Processing_Level);
            lock (levelRootSync)
            {
                CreateLevelLineApplicationTrees(vmContext, cancellationToken);
            }
            lock (levelMeasureApplicationsRootSync)
            {
                CreateLevelMeasureApplicationTrees(vmContext, cancellationToken);
            }
            cancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Adds the booking-sheet rows for one line application, setup by setup in order. Only the
        /// first setup gets a leading start-point row, taken from its first backsight. Each
        /// measurement then gets a row, except height difference and distance readings. A pending
        /// turning point row is appended at the setup's end. For example, setup 0 holding
        /// Backsight, Foresight, HeightDifference yields: start row, backsight row, foresight row,
        /// turning point row.
        /// </summary>
        private static void AddLevelLineApplicationNodeChildren(object context, object nodeViewModel, object levelLineApplication)
        {
            var domainContext = (DomainItemViewModelContext)context;
            var application = (LevelLineApplication)levelLineApplication;
            var children = ((NodeViewModel)nodeViewModel).Children;
            for (var setupIndex = 0; setupIndex < application.LevelSetups.Count; setupIndex++)
            {
                // Reset for every setup, so a turning point from one setup never carries over into
                // the next.
                NodeViewModel<LevelBookingSheetGridViewModel> turningPointNode = null;
                var levelMeasurements = application.LevelSetups[setupIndex].Measurements;
                if (setupIndex == 0)
                {
                    // Looks only at the first backsight: the break runs whether or not its target
                    // is a LevelTarget. At most one start row is added, and none if that first
                    // backsight's target is of another type.
                    for (var backsightIndex = 0; backsightIndex < levelMeasurements.Count; backsightIndex++)
                    {
                        if (!levelMeasurements[backsightIndex].IsBacksightMeasurement())
                        {
                            continue;
                        }
                        var backsightMeasurement = levelMeasurements[backsightIndex];
                        var backsightTarget = ((IMeasurement)backsightMeasurement).Target as LevelTarget;
                        if (backsightTarget != null)
                        {
                            var startPoint = (ITechnicalPoint)application.TargetTechnicalPoint(backsightMeasurement);
                            var imageKey = ((EntityRepresentationProvider)domainContext.DocumentContext.Perspective.RepresentationProvider).GetRepresentation((IMetadataProvider)startPoint).ImageKey;
                            var startRepresentation = new EntityRepresentation(startPoint.PointId() ?? Resources.EntityLabel_Unknown, imageKey);
                            var startPointRole = EnumTranslationProvider.GetTranslation(startPoint.PointRole);
                            // The start row keeps setup index 0 and the backsight's own
                            // measurement index, and it is flagged as a turning point like the
                            // closing rows.
                            children.Add(new NodeViewModel<LevelBookingSheetGridViewModel>(new LevelTargetGridViewModel(domainContext, (ILevelTarget)backsightTarget, startRepresentation, application, setupIndex, backsightIndex, startPointRole)
                            {
                                IsActive = backsightMeasurement.IsActive,
                                IsTurningPoint = true
                            }));
                        }
                        break;
                    }
                }
                for (var measurementIndex = 0; measurementIndex < levelMeasurements.Count; measurementIndex++)
                {
                    var levelMeasurement = levelMeasurements[measurementIndex];
                    // These readings get no row of their own, but when one is the setup's last
                    // measurement it still flushes the pending turning point.
                    if (levelMeasurement.Kind == LevelMeasurementKind.HeightDifference || levelMeasurement.Kind == LevelMeasurementKind.Distance)
                    {
                        if (measurementIndex == levelMeasurements.Count - 1 && turningPointNode != null)
                        {
                            children.Add(turningPointNode);
                        }
                        continue;
                    }
                    var technicalPoint = (ITechnicalPoint)application.TargetTechnicalPoint(levelMeasurement);
                    // A missing technical point, or a point without an id, is labelled with the
                    // unknown-entity text. The default image key is used only when the point
                    // itself is missing.
                    var target = technicalPoint == null
                        ? new EntityRepresentation(Resources.EntityLabel_Unknown, EntityRepresentation.DefaultImageKey)
                        : new EntityRepresentation(technicalPoint.PointId() ?? Resources.EntityLabel_Unknown, ((EntityRepresentationProvider)domainContext.DocumentContext.Perspective.RepresentationProvider).GetRepresentation((IMetadataProvider)technicalPoint).ImageKey);
                    // The role column likewise falls back to the unknown text when there is no
                    // technical point.
                    var pointRole = technicalPoint == null ? Resources.EntityLabel_Unknown : EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);
                    children.Add(new NodeViewModel<LevelBookingSheetGridViewModel>(new LevelMeasurementGridViewModel(domainContext, levelMeasurement, target, application, setupIndex, measurementIndex, pointRole)));
                    // A plain Foresight always qualifies. ForesightTwo qualifies only when the
                    // method has multiple sights. A later qualifying reading in the same setup
                    // replaces the pending node, so only the last one is added. If its target is
                    // not a LevelTarget, the earlier pending node is kept.
                    if ((application.Method.HasMultipleSights() && levelMeasurement.Kind == LevelMeasurementKind.ForesightTwo) || levelMeasurement.Kind == LevelMeasurementKind.Foresight)
                    {
                        var levelTarget = ((IMeasurement)levelMeasurement).Target as LevelTarget;
                        if (levelTarget != null)
                        {
                            // The turning point row reuses the foresight's label, role and
                            // measurement index, so it points at the same reading as the row just
                            // added.
                            turningPointNode = new NodeViewModel<LevelBookingSheetGridViewModel>(new LevelTargetGridViewModel(domainContext, (ILevelTarget)levelTarget, target, application, setupIndex, measurementIndex, pointRole)
                            {
                                IsActive = levelMeasurement.IsActive,
                                IsTurningPoint = true
                            });
                        }
                    }
                    // The turning point row is held back and added after the setup's last
                    // measurement, so it closes the setup even when the foresight was not its
                    // final reading. A skipped trailing height difference or distance adds the
                    // pending turning point in its own branch before skipping.
                    if (measurementIndex == levelMeasurements.Count - 1 && turningPointNode != null)
                    {
                        children.Add(turningPointNode);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row per measurement of a measure application, in list order and with no kinds
        /// skipped. Unlike the line version, there are no setups and no turning point rows.
        /// Cancellation is checked after each row.
        /// </summary>
        private static void AddLevelMeasureApplicationNodeChildren(object context, CancellationToken cancellationToken, object nodeViewModel, object levelMeasureApplication)
        {
            var domainContext = (DomainItemViewModelContext)context;
            var application = (ILevelMeasureApplication)levelMeasureApplication;
            var children = ((NodeViewModel)nodeViewModel).Children;
            for (var measurementIndex = 0; measurementIndex < application.Measurements.Count; measurementIndex++)
            {
                var levelMeasurement = application.Measurements[measurementIndex];
                var technicalPoint = (ITechnicalPoint)((IMeasurement)levelMeasurement).TargetTechnicalPoint();
                if (technicalPoint == null)
                {
                    // Without a technical point, the id and the role both show the unknown text
                    // and the image falls back to the default key.
                    var row = new EntityRepresentation(Resources.EntityLabel_Unknown, EntityRepresentation.DefaultImageKey, Resources.EntityLabel_Unknown);
                    children.Add(new NodeViewModel<LevelBookingSheetGridViewModel>(new LevelMeasurementGridViewModel(domainContext, levelMeasurement, row, application, measurementIndex)));
                }
                else
                {
                    // A point with no id still gets its real image and translated role; only the
                    // id text falls back to unknown.
                    var id = technicalPoint.PointId();
                    if (id == null)
                    {
                        id = Resources.EntityLabel_Unknown;
                    }
                    var row2 = new EntityRepresentation(id, ((EntityRepresentationProvider)domainContext.DocumentContext.Perspective.RepresentationProvider).GetRepresentation((IMetadataProvider)technicalPoint).ImageKey, EnumTranslationProvider.GetTranslation(technicalPoint.PointRole));
                    children.Add(new NodeViewModel<LevelBookingSheetGridViewModel>(new LevelMeasurementGridViewModel(domainContext, levelMeasurement, row2, application, measurementIndex)));
                }
                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// The wizard can be opened only when the license was checked out and the method is neither
        /// Other nor Unknown. For example, a licensed application with method Other gets
        /// CanOpenWizard false. The node's rows are filled in before it is returned, so the caller
        /// adds a complete subtree.
        /// </summary>
        private static NodeViewModel<LevelLineApplicationGridViewModel> CreateLevelLineApplicationNode(object context, object levelLineApplication, bool isLevelLicenseAvailable)
        {
            var canOpenWizard = isLevelLicenseAvailable && ((LevelLineApplication)levelLineApplication).Method != LevelMethod.Other && ((LevelLineApplication)levelLineApplication).Method != LevelMethod.Unknown;
            var levelLineApplicationNodeViewModel = new LevelLineApplicationNodeViewModel(new LevelLineApplicationGridViewModel((DomainItemViewModelContext)context, (LevelLineApplication)levelLineApplication, double.NaN)
            {
                CanOpenWizard = canOpenWizard
            }, new string[1]
            {
                "LevelLineApplicationNode"
            });
            AddLevelLineApplicationNodeChildren(context, levelLineApplicationNodeViewModel, levelLineApplication);
            return levelLineApplicationNodeViewModel;
        }

        /// <summary>
        /// Creates the node for one measure application and fills its rows before returning it.
        /// Cancellation can therefore stop the work partway through this application's rows.
        /// </summary>
        private static NodeViewModel<LevelMeasureApplicationGridViewModel> CreateLevelMeasureApplicationNode(object context, CancellationToken cancellationToken, object levelMeasureApplication)
        {
            var node = new NodeViewModel<LevelMeasureApplicationGridViewModel>(new LevelMeasureApplicationGridViewModel((DomainItemViewModelContext)context, (LevelMeasureApplication)levelMeasureApplication), new string[1]
            {
                "LevelMeasureApplicationNode"
            });
            AddLevelMeasureApplicationNodeChildren(context, cancellationToken, node, levelMeasureApplication);
            return node;
        }

        /// <summary>
        /// Called only from OnCreateTrees while levelRootSync is held. It empties the level node
        /// and then adds the applications in the cache's enumeration order.
        /// </summary>
        private void CreateLevelLineApplicationTrees(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var cacheRule = context.QueryCache.LevelLineApplications;
            levelNode.Children.Clear(true, false);
            foreach (var levelLineApplication in cacheRule)
            {
                var node = CreateLevelLineApplicationNode(context, levelLineApplication, isLevelLicenseAvailable);
                levelNode.Children.Add(node);
                // Checked after each node is added, so a cancellation leaves a partly filled tree
                // with whole application nodes.
                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Same pattern as the line trees, but for measure applications, and called while
        /// levelMeasureApplicationsRootSync is held.
        /// </summary>
        private void CreateLevelMeasureApplicationTrees(DomainItemViewModelContext context, CancellationToken cancellationToken)
        {
            var cacheRule = context.QueryCache.LevelMeasureApplications;
            levelMeasureApplicationsNode.Children.Clear(true, false);
            foreach (var levelMeasureApplication in cacheRule)
            {
                levelMeasureApplicationsNode.Children.Add(CreateLevelMeasureApplicationNode(context, cancellationToken, levelMeasureApplication));
                cancellationToken.ThrowIfCancellationRequested();
            }
        }
    }
}
