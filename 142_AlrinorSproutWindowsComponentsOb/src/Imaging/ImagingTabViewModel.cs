/*
 * Exposes the imaging tab's grids, each taken from a shared tree builder, and turns finished
 * remote jobs into tree refreshes. While the tab is active it listens to the pending-job observer.
 * A completed or failed job that has a result and a status publishes a refresh event naming the
 * result's type. When the builder later reports a tree update that carries that request and
 * includes an MVS processing result type, the newest such result gets its grid node selected, and
 * its orientation node expanded, on the UI thread at idle priority.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Windows.Threading;
    using Caliburn.Micro;
    using Dom.Imaging.Applications;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Operations;
    using Remoting.Jobs;
    using Alrinor.Sprout.Model.Identifyables;

    internal sealed partial class ImagingTabViewModel : TabViewModelBase
    {
        /// <summary>
        /// The builder owns every root grid; the grid properties below only forward its roots.
        /// </summary>
        private readonly ImagingTreeBuilder imagingTreeBuilder;

        public RootContainerViewModel AllImagesGrid => this.imagingTreeBuilder.AllImagesRoot;

        public RootContainerViewModel GeoreferencedImagesGrid => this.imagingTreeBuilder.GeoreferencedImagesRoot;

        /// <summary>
        /// Grids are checked in a fixed order and the first non-empty one returns true; false comes
        /// back only when all seven are empty.
        /// </summary>
        public override bool HasItems
        {
            get
            {
                if (this.TPSSetupsImagesGrid.HasItems)
                {
                    return true;
                }

                if (this.MvsProcessingResultsGrid.HasItems)
                {
                    return true;
                }

                if (this.PanoramasGrid.HasItems)
                {
                    return true;
                }
                
                if (this.ImageGroupsGrid.HasItems)
                {
                    return true;
                }

                if (this.GeoreferencedImagesGrid.HasItems)
                {
                    return true;
                }

                if (this.LinkedAndUnlinkedImagesGrid.HasItems)
                {
                    return true;
                }

                return this.AllImagesGrid.HasItems;
            }
        }

        public RootContainerViewModel ImageGroupsGrid => this.imagingTreeBuilder.ImageGroupsRoot;

        public RootContainerViewModel LinkedAndUnlinkedImagesGrid => this.imagingTreeBuilder.LinkedAndUnlinkedImagesRoot;

        public RootContainerViewModel MvsProcessingResultsGrid => this.imagingTreeBuilder.MvsProcessingResultsRoot;

        public RootContainerViewModel PanoramasGrid => this.imagingTreeBuilder.PanoramasRoot;

        public RootContainerViewModel TPSSetupsImagesGrid => this.imagingTreeBuilder.TPSSetupsImagesRoot;

        protected override void OnActivate()
        {
            base.OnActivate();

            // Removing before adding keeps a single subscription across repeated activations, so
            // one dequeued job publishes one refresh rather than several.
            PendingJobResultObserver.Instance.PendingJobDequeued -= this.OnPendingJobDequeued;
            PendingJobResultObserver.Instance.PendingJobDequeued += this.OnPendingJobDequeued;
        }

        protected override void OnDeactivate(bool close)
        {
            // Handlers are detached only on a closing deactivation; a tab that is merely
            // deactivated keeps receiving job events.
            if (close)
            {
                PendingJobResultObserver.Instance.PendingJobDequeued -= this.OnPendingJobDequeued;

                this.imagingTreeBuilder.TreeUpdated -= this.OnTreeUpdated;
            }

            base.OnDeactivate(close);
        }

        private void OnPendingJobDequeued(object sender, PendingJobResultObserver.PendingJobDequeuedEventArgs e)
        {
            // Each guard drops events that cannot name a changed type. Only the Completed and
            // Failed states pass, so jobs that are still running trigger nothing.
            if (e.JobId == Guid.Empty)
            {
                return;
            }

            if (e.JobResult == null)
            {
                return;
            }

            if (e.JobStatus == null)
            {
                return;
            }

            if (e.JobStatus.State != JobState.Completed && e.JobStatus.State != JobState.Failed)
            {
                return;
            }

            // The request carries the runtime type of the job result, which OnTreeUpdated later
            // tests against MvsProcessingResult.
            this.Publish(new TreeBuilderRefreshEventArgs(e.JobResult.GetType()));
        }

        private void OnTreeUpdated(object sender, TreeUpdatedEventArgs e)
        {
            if (e.Context == null)
            {
                return;
            }

            // The refresh request reaches this handler through the context's Expando under the
            // shared key; updates without it are ignored.
            if (e.Context.Expando.TryGetValue(TreeBuilderRefreshEventArgs.ExpandoKey, out var refreshRequestObj) == false)
            {
                return;
            }

            if (!(refreshRequestObj is TreeBuilderRefreshEventArgs refreshRequest))
            {
                return;
            }

            if (refreshRequest.ChangedTypes.Any(ct => typeof(MvsProcessingResult).IsAssignableFrom(ct)) == false)
            {
                return;
            }

            // The newest result by Created wins. For example, results created at times 1 and 2
            // yield the one from time 2.
            MvsProcessingResult mvsProcessingResult = e.Context.QueryCache.MvsProcessingResults.OrderByDescending(n => n.Created).FirstOrDefault();

            // Only direct children of the root are searched; without a matching node the method
            // stops before scheduling any UI work.
            NodeViewModel nodeViewModel = this.MvsProcessingResultsGrid.Root?.Children?.FirstOrDefault(n => n.IsIdentical(mvsProcessingResult));

            if (nodeViewModel == null)
            {
                return;
            }

            Action inUiThread = () =>
            {
                var application = mvsProcessingResult?.MvsApplication;
                var orientationResult = application?.OrientationResult;

                if (string.IsNullOrEmpty(orientationResult) == false)
                {
                    // Nested children are searched only when the root is this MVS processing node
                    // type; otherwise the cast yields null and nothing is expanded.
                    NodeViewModel orientationNodeViewModel = (this.MvsProcessingResultsGrid.Root as MvsProcessingNodeViewModel<Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel>)?.NestedChildrenView?.FirstOrDefault(n => n.IsIdentical(orientationResult));

                    if (orientationNodeViewModel != null)
                    {
                        orientationNodeViewModel.IsExpanded = true;
                    }
                }

                nodeViewModel.IsSelected = true;
            };

            // ApplicationIdle runs the selection after the dispatcher's higher-priority pending
            // work, so the updated tree is in place first.
            Execute.BeginOnUIThread(inUiThread, DispatcherPriority.ApplicationIdle);
        }
    }
}
