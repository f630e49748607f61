using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.ViewModels;
using NLog;
using Task = System.Threading.Tasks.Task;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    /// <summary>
    /// Defines the navigator tree view category view model on a high level. It is interested of
    /// events of the system.
    /// </summary>
    public abstract class NavigatorCategoryBase : Screen,
                                                  IHandle<ModelChangedEventArgs>,
                                                  IHandle<ModelClearingEventArgs>,
                                                  IHandle<ModelClearedEventArgs>
    {
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly IDocumentContextManager documentContextManager;
        private readonly string title;

        private Task clearTask;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatorCategoryBase"/> class.
        /// </summary>
        /// <param name="title">
        /// The title.
        /// </param>
        protected NavigatorCategoryBase(string title)
        {
            this.title = title;
            // Resolved once here, so every later selection change and model change uses the same
            // document context manager.
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            // The category registers itself with the event aggregator as soon as it is built, so
            // the three model events can reach it before the derived constructor body runs.
            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title
        {
            get { return this.title; }
        }

        /// <summary>
        /// Clears the category.
        /// </summary>
        public abstract void Clear();

        /// <summary>
        /// Launched whenever the selection of a view model is changing.
        /// </summary>
        /// <param name="args">
        /// The event arguments.
        /// </param>
        public void OnSelectionChanged(System.Windows.RoutedEventArgs args)
        {
            IDocumentContext activeContext;
            // With no project document context open, the selection change is dropped and nothing
            // is forwarded.
            if (!this.documentContextManager.TryGetProjectDocumentContext(out activeContext))
            {
                return;
            }

            EventArgsExtensions.AppendAndRemoveSelection(args, activeContext);
        }

        /// <summary>
        /// Launched whenever the visibility marker is clicked. This method changes the visibility of the entity based on the 
        /// visibility marker.
        /// </summary>
        /// <param name="args">
        /// The event arguments.
        /// </param>
        public void OnVisibilityMarkerClicked(VisibilityMarkerClickedEventArgs args)
        {
            // The parent tree view may be null; the cast only fails when it is some other kind of
            // control.
            var treeview = (Telerik.Windows.Controls.RadTreeView)args.Item.ParentTreeView;
            NodeViewModel nvm = args.Item.DataContext as NodeViewModel;
            // Items whose data context is not a NodeViewModel carry no visibility state, so the
            // click is ignored.
            if (nvm == null)
            {
                return;
            }

            if (treeview != null)
            {
                var selectedItems = treeview.SelectedItems.Cast<NodeViewModel>().ToList();
                // A click on a node inside the current multi-selection applies to the whole
                // selection, not only the clicked node.
                if (selectedItems.Contains(nvm))
                {
                    // Only selected nodes that show a marker and have the same marker value as the
                    // clicked node are changed. For example, with three selected nodes of which
                    // one is already in the other state, only two are passed on.
                    var selectedToChange = selectedItems.Where(i => ((i.ShowVisibilityMarker) && (object.Equals(i.VisibilityMarkerValue, nvm.VisibilityMarkerValue)))).ToArray();
                    EntityVisibilityManager.Instance.OnClicked(selectedToChange, nvm.VisibilityMarkerValue);
                    return;
                }
            }

            // Reached when the clicked node is not selected or there is no tree view; only that
            // one node is toggled.
            EntityVisibilityManager.Instance.OnClicked(nvm);
        }
        /// <summary>
        /// Launched whenever the system clears. This class reacts on it by clearing itself.
        /// </summary>
        /// <param name="message">
        /// The event arguments.
        /// </param>
        void IHandle<ModelClearingEventArgs>.Handle(ModelClearingEventArgs message)
        {
            // The clear runs off the calling thread, and the task is kept so the cleared handler
            // can wait for it to finish.
            this.clearTask = Task.Run(this.Clear);
            this.clearTask.ContinueWithErrorLogging();
        }

        /// <summary>
        /// Launched whenever the system has changed something. Reacts on this event.
        /// </summary>
        /// <param name="message">
        /// The event arguments.
        /// </param>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // The context is read on the thread that handles the event, before the background work
            // starts, so the worker receives a fixed context.
            var context = this.documentContextManager.GetProjectDocumentContext();
            // Errors from the background update are only logged; they are never passed back to the
            // caller.
            Task.Run(() => this.ModelChanged(message, context)).ContinueWithErrorLogging();
        }

        /// <summary>
        /// The model changed.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        protected abstract void ModelChanged(ModelChangedEventArgs message, IDocumentContext context);

        /// <summary>
        /// Launched on model cleared. Waits for a pending clear operation when not called on the UI thread.
        /// </summary>
        /// <param name="message">
        /// The event arguments associated.
        /// </param>
        void IHandle<ModelClearedEventArgs>.Handle(ModelClearedEventArgs message)
        {
            // The pending clear is taken and reset in one step, so each clear is waited on at most
            // once.
            var task = this.clearTask;
            this.clearTask = null;
            // On the UI thread the method does not block, because a clear that needs the UI thread
            // would never finish and the application would hang.
            if (task == null || Execute.CheckAccess())
            {
                return;
            }

            try
            {
                // Blocks until the background clear ends, so the next change never builds on a
                // tree that is still being cleared.
                task.Wait();
            }
            catch (OperationCanceledException)
            {
            }
            catch (AggregateException ex)
            {
                var enumerator = ex.InnerExceptions.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        // Cancelled inner tasks are expected during a clear and are not logged.
                        if (enumerator.Current is OperationCanceledException)
                        {
                            continue;
                        }

                        // Each inner fault that is not a cancellation logs the whole aggregate at
                        // debug level, not just that inner exception.
                        Logger.Debug(ex);
                    }
                }
                finally
                {
                    if (enumerator != null)
                    {
                        enumerator.Dispose();
                    }
                }
            }
        }
    }
}
