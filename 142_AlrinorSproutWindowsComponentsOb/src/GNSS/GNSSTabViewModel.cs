/*
 * Holds the GNSS tab of the object inspector, whose grids all come from one GNSSTreeBuilder. When
 * a tree update follows a GNSS baseline processing run whose settings ask for it, the tab brings
 * the new processing result forward: it opens the results grid at that result's node, activates
 * this tab in its parent inspector and selects the result. Interval updates refresh the timeline
 * control found in the tab's view. Both UI actions are queued on the dispatcher at ApplicationIdle
 * priority.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Model.Identifyables;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    internal sealed partial class GNSSTabViewModel : TabViewModelBase
    {
        /// <summary>
        /// Each grid property reads its root from this builder on every access.
        /// </summary>
        private readonly GNSSTreeBuilder treeBuilder;

        public RootContainerViewModel BaselinesGrid => treeBuilder.BaselinesRoot;
        public RootContainerViewModel ChainsGrid => treeBuilder.ChainsRoot;
        public RootContainerViewModel GNSSProcessingResultsGrid => treeBuilder.GNSSProcessingResultsRoot;

        /// <summary>
        /// True when any of the baselines, observations, PPP technical points, intervals or
        /// processing results grids has items.
        /// </summary>
        public override bool HasItems => BaselinesGrid.HasItems || ObservationssGrid.HasItems || PPPTechnicalPointsGrid.HasItems || IntervalsGrid.HasItems || GNSSProcessingResultsGrid.HasItems;

        public RootContainerViewModel IntervalsGrid => treeBuilder.IntervalsRoot;
        public RootContainerViewModel ObservationssGrid => treeBuilder.ObservationsRoot;
        public RootContainerViewModel PPPTechnicalPointsGrid => treeBuilder.PPPTechnicalPointsRoot;

        protected override void ChangeActiveItem(RootContainerViewModel newItem, bool closePrevious)
        {
            base.ChangeActiveItem(newItem, closePrevious);
            // Keeps SelectedIndex in step with the conductor's active grid; it is -1 when
            // ActiveItem is not in Items.
            SelectedIndex = this.Items.IndexOf(this.ActiveItem);
        }

        protected override bool UpdateIfNotActive(ModelChangedEventArgs args, Func<IDocumentContext> documentContext)
        {
            // With no args, or args without an operation, the base class decides; otherwise an
            // inactive tab updates only if the flattened operation tree contains a
            // ProcessGNSSBaselineOperation.
            return args?.Operation != null ? Operation.Flatten(args.Operation).Any(o => o is ProcessGNSSBaselineOperation) : base.UpdateIfNotActive(args, documentContext);
        }

        private void OnIntervalsUpdated(object sender, EventArgs e)
        {
            UpdateTimeline();
        }

        private void OnTreeUpdated(object sender, TreeUpdatedEventArgs e)
        {
            if (e.Context == null)
                return;
            // The model change that caused the rebuild travels in the context's Expando under
            // ModelChangedEventArgsKey.
            if (!e.Context.Expando.TryGetValue(ModelChangedEventArgs.ModelChangedEventArgsKey, out var value))
                return;

            var args = value as ModelChangedEventArgs;
            if (args == null || args.Operation == null)
                return;

            var operation = Operation.Flatten(args.Operation).FirstOrDefault(o => o is ProcessGNSSBaselineOperation) as ProcessGNSSBaselineOperation;
            if (operation == null)
                return;

            // A null Settings or null flag counts as false.
            bool? switchResults = operation.Settings?.SwitchToResultsAfterProcessing;
            if (switchResults != true)
                return;

            // The hard cast throws InvalidCastException unless the args are
            // PersistenceCatalogEventArgs; only the first new GNSSProcessingResult is shown.
            var newResult = ((PersistenceCatalogEventArgs)args).NewEntitiesOfType<GNSSProcessingResult>().FirstOrDefault();
            if (newResult == null)
                return;

            // Only top-level children of the results root are searched, matched by the result's
            // Id.
            var node = GNSSProcessingResultsGrid.Root.Children.FirstOrDefault(c => c.IsIdentical(newResult.Id));
            if (node == null)
                return;

            // The path is set before the grid and the tab are activated, and the result is
            // selected last.
            Execute.BeginOnUIThread(() => {
                GNSSProcessingResultsGrid.CurrentPath = node.CompleteNavigationPath;
                ActiveItem = GNSSProcessingResultsGrid;
                ((ObjectInspectorViewModel)this.Parent).ActiveItem = this;
                e.Context.DocumentContext.SelectionManager.Select(this, new SelectedItem(newResult));
            }, DispatcherPriority.ApplicationIdle);
        }

        private void UpdateTimeline()
        {
            // Queued at ApplicationIdle so the lookup runs after pending layout work.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new System.Action(GetTimelineControl));
        }

        private void GetTimelineControl()
        {
            // Returns without action when the view is not a FrameworkElement or contains no
            // TimelineControl.
            var gb = this.GetView() as FrameworkElement;
            TimelineControl timelineControl = null;
            if (gb != null)
                timelineControl = gb.ChildrenOfType<TimelineControl>().FirstOrDefault();
            if (timelineControl == null)
                return;

            timelineControl.ForceUpdate();
        }
    }
}
