/*
 * Holds the tabs of an object inspector, keeps one of them active, and rebuilds their tree when
 * the event aggregator sends model messages. Model-changed and refresh messages start the tree
 * builder on a background task if this tab is active or a subclass's UpdateIfNotActive agrees.
 * Otherwise the work is stored in handleActivate and replayed on the next activation; a replayed
 * model change has Reload forced on. Tree builder callbacks mark every item as updating, then on
 * the UI thread choose an item with content and clear the marks at idle priority.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels
{
    public abstract class TabViewModelBase : Conductor<RootContainerViewModel>.Collection.OneActive,
        ITabItemViewModel,
        IHandle<ModelChangedEventArgs>,
        IHandle<ModelClearingEventArgs>,
        IHandle<ModelClearedEventArgs>,
        IHandle<TreeBuilderRefreshEventArgs>
    {
        /// <summary>
        /// Lazy, so the export is only resolved when a subclass's UpdateIfNotActive invokes
        /// GetDocumentContext.
        /// </summary>
        private readonly Lazy<IDocumentContextManager> documentContextManager;
        private readonly IEventAggregator eventAggregator;
        private readonly TreeBuilderBase treeBuilder;
        private readonly TreeBuilderTaskManager treeBuilderTaskManager;
        /// <summary>
        /// Deferred work from a message received while inactive. Each later message overwrites it,
        /// so only the latest pending update survives. It is reset to a no-op once work starts or
        /// the model is clearing.
        /// </summary>
        private Action handleActivate;
        /// <summary>
        /// -1 means nothing is selected yet. SelectItemWithContent moves it to 0 after a tree
        /// update if Items is not empty.
        /// </summary>
        private int selectedIndex;
        private readonly string title;

        public abstract bool HasItems { get; }

        internal TabViewModelBase(string title, TreeBuilderBase treeBuilder)
        {
            documentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);
            treeBuilderTaskManager = new TreeBuilderTaskManager();
            handleActivate = () => { };
            selectedIndex = -1;

            eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            // Subscribing here is what routes the four IHandle messages to this instance.
            eventAggregator.Subscribe(this);

            this.treeBuilder = treeBuilder;
            this.treeBuilder.TreeUpdating += TreeBuilderTreeUpdating;
            this.treeBuilder.TreeUpdated += TreeBuilderTreeUpdated;

            this.title = title;
        }

        public bool IsEditable
        {
            get { return true; }
        }

        public virtual bool IsLicenseAvailable
        {
            get { return true; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value)
                {
                    return;
                }

                selectedIndex = value;

                NotifyOfPropertyChange("SelectedIndex");

                // The value must be a valid index into Items, otherwise the indexer throws after
                // the change has already been recorded and notified.
                ActivateItem(Items[selectedIndex]);
            }
        }

        public string Title
        {
            get { return title; }
        }

        public override void ActivateItem(RootContainerViewModel item)
        {
            base.ActivateItem(item);

            FilterBySearchTextBoxBehavior.ClearSearchTextBox("");
        }

        #region Event processing

        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            if (this.IsActive || UpdateIfNotActive(message, GetDocumentContext))
            {
                ModelChangedAsync(message);

                return;
            }

            // Builds a new args object with Reload set, so the received message itself is left
            // unmodified.
            handleActivate = () =>
            {
                var args = new ModelChangedEventArgs(message);

                args.Reload = true;

                ModelChangedAsync(args);
            };
        }

        void IHandle<ModelClearedEventArgs>.Handle(ModelClearedEventArgs message)
        {
            // Blocks the thread handling the message until the tree builder's running task
            // finishes.
            treeBuilderTaskManager.WaitForExit();
        }

        void IHandle<ModelClearingEventArgs>.Handle(ModelClearingEventArgs message)
        {
            // Drops pending deferred work so that a stale update is not replayed after the model
            // is cleared.
            handleActivate = () => { };

            Clear();
        }

        void IHandle<TreeBuilderRefreshEventArgs>.Handle(TreeBuilderRefreshEventArgs args)
        {
            if (this.IsActive || UpdateIfNotActive(args, GetDocumentContext))
            {
                TreeBuilderRefreshAsync(args);

                return;
            }

            handleActivate = () => TreeBuilderRefreshAsync(args);
        }

        #endregion Event processing

        internal void ModelChanged(ModelChangedEventArgs message)
        {
            treeBuilderTaskManager.StartCreateOrUpdateTask(treeBuilder, message);

            // Runs right after the task starts, so cached grid data from the previous model is not
            // reused.
            foreach (var item in Items)
            {
                item.ClearGridCache();
            }
        }

        internal void TreeBuilderRefresh(TreeBuilderRefreshEventArgs args)
        {
            treeBuilderTaskManager.StartCreateOrUpdateTask(treeBuilder, args);

            foreach (var item in Items)
            {
                item.ClearGridCache();
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Runs any update that was deferred while the tab was inactive, or does nothing.
            handleActivate();
        }

        protected void Publish(EventArgs args)
        {
            eventAggregator.Publish(args);
        }

        protected virtual bool UpdateIfNotActive(ModelChangedEventArgs args, Func<IDocumentContext> documentContext)
        {
            return false;
        }

        protected virtual bool UpdateIfNotActive(TreeBuilderRefreshEventArgs args, Func<IDocumentContext> documentContext)
        {
            return false;
        }

        private void Clear()
        {
            treeBuilderTaskManager.StartClearTask(treeBuilder);

            foreach (var item in Items)
            {
                item.ClearGridCache();
            }
        }

        private IDocumentContext GetDocumentContext()
        {
            return documentContextManager.Value.GetProjectDocumentContext();
        }

        private void ModelChangedAsync(ModelChangedEventArgs message)
        {
            // Reset before starting so the same work is not repeated on the next activation.
            handleActivate = () => { };

            Task.Run(() => ModelChanged(message)).ContinueWithErrorLogging();
        }

        private void TreeBuilderRefreshAsync(TreeBuilderRefreshEventArgs args)
        {
            handleActivate = () => { };

            Task.Run(() => TreeBuilderRefresh(args)).ContinueWithErrorLogging();
        }

        private void TreeBuilderTreeUpdated(object sender, EventArgs e)
        {
            // Selection is deferred to the UI thread because this event can be raised from the
            // background task. The ApplicationIdle reset of the flags runs after higher-priority
            // dispatcher work.
            Execute.DeferOnUIThread(SelectItemWithContent);

            Execute.LazyOnUIThread(ResetTreeUpdateInProgress, DispatcherPriority.ApplicationIdle);
        }

        private void TreeBuilderTreeUpdating(object sender, EventArgs e)
        {
            Items.ForEach(i => i.TreeUpdateInProgress = true);
        }

        private void ResetTreeUpdateInProgress()
        {
            Items.ForEach(i => i.TreeUpdateInProgress = false);
        }

        private void SelectItemWithContent()
        {
            if (ActiveItem == null)
            {
                if (Items.Count > 0)
                {
                    SelectedIndex = 0;
                }

                return;
            }

            // Keeps the current selection whenever it already shows content.
            if (ActiveItem.HasItems)
            {
                return;
            }

            // Example: the active item A is empty and Items is [A, B], where B has items, so
            // SelectedIndex becomes 1 and B is activated.
            var rootContainerViewModel = Items.FirstOrDefault(i => i.HasItems);

            if (rootContainerViewModel != null)
            {
                SelectedIndex = Items.IndexOf(rootContainerViewModel);

                return;
            }

            if (Items.Count <= 0)
            {
                return;
            }

            // When no item has content, the selection falls back to the first tab. For example,
            // index 2 becomes 0.
            if (selectedIndex != 0)
            {
                SelectedIndex = 0;
            }
        }
    }
}
