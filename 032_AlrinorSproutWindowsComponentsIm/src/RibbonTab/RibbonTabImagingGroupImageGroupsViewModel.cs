/*
 * Keeps three ribbon drop-down menus of image groups in step with the open document. One lists
 * every group to create new points from, one lists every group to add the selected images to, and
 * one lists only the groups that already hold a selected image, for removing them. The lists are
 * rebuilt when the document context changes and when a model-changed message arrives; the add and
 * remove lists are also rebuilt when the selection changes. Group lookups run on a worker task,
 * the menus are then refilled in place, and property-change notifications refresh both the items
 * and the matching Can flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Imaging.Properties;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Imaging.RibbonTab
{
    /// <summary>
    ///     View model for the Image Groups operations group in the Imaging Ribbon Tab.
    /// </summary>
    public sealed class RibbonTabImagingGroupImageGroupsViewModel : RibbonGroupWithDocumentContextViewModel,
        IHandle<ModelChangedEventArgs>
    {
        /// <summary>
        /// Resolved in the constructor and subscribed so that model-change messages reach Handle;
        /// Dispose unsubscribes it again.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// The three menu collections are readonly and only cleared and refilled, so a view bound
        /// to them never needs to rebind to a new instance.
        /// </summary>
        private readonly BindableCollection<ContextMenuItemViewModel> addToImageGroupItems;

        private readonly BindableCollection<ContextMenuItemViewModel> createNewPointFromImageGroupItems;

        private readonly BindableCollection<ContextMenuItemViewModel> removeFromImageGroupItems;

        /// <summary>
        /// Makes a second Dispose call a no-op.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        ///     Initialize a new instance of the <see cref="RibbonTabImagingGroupImageGroupsViewModel" /> class.
        /// </summary>
        public RibbonTabImagingGroupImageGroupsViewModel()
        {
            Text = Properties.Resources.RibbonTab_Imaging_Group_ImageGroups;
            ImageKey = ImagingCommandKeys.CreateNewImageGroup;
            Bind();

            this.addToImageGroupItems = new BindableCollection<ContextMenuItemViewModel>();
            this.createNewPointFromImageGroupItems = new BindableCollection<ContextMenuItemViewModel>();
            this.removeFromImageGroupItems = new BindableCollection<ContextMenuItemViewModel>();

            // Taken from the shared service provider rather than injected, and subscribed at once,
            // so Handle can run as soon as construction ends.
            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.eventAggregator.Subscribe(this);
        }

        public BindableCollection<ContextMenuItemViewModel> AddToImageGroupItems
        {
            get { return this.addToImageGroupItems; }
        }

        public bool CanAddToImageGroup
        {
            get
            {
                // True only when the menu has at least one entry and the project is ready; with no
                // image selected the add list is emptied, so this turns false once the rebuild
                // notifies.
                return this.AddToImageGroupItems.Count > 0 && ProjectCommandEnforcer.IsProjectReady();
            }
        }

        public bool CanCreateNewPointFromImageGroup
        {
            get
            {
                return this.CreateNewPointFromImageGroupItems.Count > 0 && ProjectCommandEnforcer.IsProjectReady();
            }
        }

        public bool CanRemoveFromImageGroup
        {
            get
            {
                // The remove list is empty when none of the selected images belongs to a group,
                // which disables this command even when the project is ready.
                return this.RemoveFromImageGroupItems.Count > 0 && ProjectCommandEnforcer.IsProjectReady();
            }
        }

        public BindableCollection<ContextMenuItemViewModel> CreateNewPointFromImageGroupItems
        {
            get { return this.createNewPointFromImageGroupItems; }
        }

        public BindableCollection<ContextMenuItemViewModel> RemoveFromImageGroupItems
        {
            get { return this.removeFromImageGroupItems; }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        public void Dispose()
        {
            // The flag is set before the cleanup, so a repeated call skips the detach and
            // unsubscribe.
            if (!this.isDisposed)
            {
                this.isDisposed = true;

                // The selection handler is attached only through OnDocumentContextChanged, so with
                // no context there is nothing to detach.
                if (this.DocumentContext != null)
                {
                    this.DocumentContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
                }

                this.eventAggregator.Unsubscribe(this);
            }
        }

        /// <summary>
        ///     Queries for license.
        /// </summary>
        /// <returns>True if license available; false otherwise.</returns>
        public override bool IsLicenseAvailable()
        {
            return LicenseManager.Instance.TryCheckOut(Product.Features.Imaging);
        }

        /// <summary>
        /// A model change may add, rename or delete groups or change which images they hold, so all
        /// three lists are rebuilt.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
            // Refresh the lists in case the model has changed.
            this.UpdateCreateNewPointFromImageGroupItems();
            this.UpdateAddToImageGroupItems();
            this.UpdateRemoveFromImageGroupItems();
        }

        protected override void OnDocumentContextChanged(
            IDocumentContext newContext,
            IDocumentContext oldContext)
        {
            // The old selection manager is detached before the new one is attached, so selection
            // events from the previous document no longer trigger rebuilds against the new
            // context.
            if (oldContext?.SelectionManager != null)
            {
                oldContext.SelectionManager.SelectionChanged -= this.OnSelectionChanged;
            }

            if (newContext?.SelectionManager != null)
            {
                newContext.SelectionManager.SelectionChanged += this.OnSelectionChanged;
            }

            // The create-points list does not depend on the selection, so it is rebuilt only here
            // and in Handle, never in OnSelectionChanged.
            this.UpdateCreateNewPointFromImageGroupItems();
            this.UpdateAddToImageGroupItems();
            this.UpdateRemoveFromImageGroupItems();
        }

        private Task<List<ImageGroup>> GetImageGroups()
        {
            // Runs on the thread pool and sorts groups by name; a null context or query cache
            // yields an empty list instead of null.
            return Task.Run(
                () => this.DocumentContext?.QueryCache?.ImageGroups.OrderBy(ig => ig.Name).ToList()
                      ?? new List<ImageGroup>());
        }

        private Task<List<ImageGroup>> GetImageGroups(IEnumerable<Image> images)
        {
            return Task.Run(
                () =>
                    {
                        // The groups of every given image are merged into one set. Unlike the
                        // parameterless overload, this result is not sorted by name.
                        var uniqueImageGroups = new EntitySet<ImageGroup>();

                        if (this.DocumentContext?.QueryCache != null && images != null)
                        {
                            foreach (var image in images)
                            {
                                uniqueImageGroups.AddRange(this.DocumentContext.QueryCache.ImageToImageGroup[image]);
                            }
                        }

                        return uniqueImageGroups.ToList();
                    });
        }

        /// <summary>
        /// Valid only when at least one image is selected and no TPS instrument setup is; for
        /// example, an image plus an instrument setup gives false, and both modify menus stay
        /// empty.
        /// </summary>
        private bool HasValidSelectionForImageGroupModification()
        {
            var documentContext = this.DocumentContext;
            return documentContext != null
                   && !documentContext.SelectionManager.IsTypeSelected<TPSInstrumentSetup>()
                   && documentContext.SelectionManager.IsTypeSelected<Image>();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            // Selection events that arrive after the context has lost its selection manager are
            // ignored.
            if (this.DocumentContext?.SelectionManager == null)
            {
                return;
            }

            this.UpdateAddToImageGroupItems();
            this.UpdateRemoveFromImageGroupItems();
        }

        /// <summary>
        /// Runs as fire-and-forget, so callers return before the list is refreshed, and the three
        /// updates may finish in any order.
        /// </summary>
        private async void UpdateAddToImageGroupItems()
        {
            var imageGroups = await this.GetImageGroups();
            // Every group in the document is offered. The selection is read after the await, so it
            // reflects the state when the lookup finishes.
            this.UpdateModifyImageGroupsItems(
                this.AddToImageGroupItems,
                ImagingCommandKeys.AddToImageGroup,
                MachineParts.ContextMenu + $"AddTo",
                imageGroups,
                this.DocumentContext.GetSelectedImages().ToList());

            // Raised after the rebuild so bound menus and the enabled state of the command pick up
            // the new contents.
            this.NotifyOfPropertyChange(nameof(this.AddToImageGroupItems));
            this.NotifyOfPropertyChange(nameof(this.CanAddToImageGroup));
        }

        private async void UpdateCreateNewPointFromImageGroupItems()
        {
            // All edits go through the appender, which is disposed at the end of the block before
            // the notifications below are raised.
            using (var popupViewModels =
                new BindableCollectionAppender<ContextMenuItemViewModel>(this.CreateNewPointFromImageGroupItems))
            {
                popupViewModels.Clear();

                var queryCache = this.DocumentContext?.QueryCache;
                // Both the query cache and the perspective are needed, because the perspective
                // supplies each entry's label and image key; if either is missing the list stays
                // cleared.
                if (queryCache != null && this.DocumentContext.Perspective != null)
                {
                    var imageGroups = await this.GetImageGroups();
                    var perspective = this.DocumentContext.Perspective;
                    foreach (var imageGroup in imageGroups)
                    {
                        var representation = perspective.RepresentationProvider.GetRepresentation(imageGroup);
                        // Every entry shares one automation id and one command key; only the group
                        // carried in its parameters tells the entries apart.
                        var viewModel = new ContextMenuItemViewModel(
                            representation.Label,
                            MachineParts.ContextMenu + "CreateNewPointsForImagesAutomationId",
                            representation.ImageKey,
                            ApplicationCommand.Create(ImagingCommandKeys.CreateNewPointFromImageGroup),
                            new ImageGroupViewerParameters(
                                this.DocumentContext,
                                ObjectProvider<IImageGroup>.TryCreate(imageGroup),
                                true));

                        popupViewModels.Add(viewModel);
                    }
                }
            }

            this.NotifyOfPropertyChange(nameof(this.CanCreateNewPointFromImageGroup));
            this.NotifyOfPropertyChange(nameof(this.CreateNewPointFromImageGroupItems));
        }

        /// <summary>
        /// Shared by the add and remove menus, which differ only in the target collection, command
        /// key, automation id and group list; each entry carries its own group together with all
        /// the selected images.
        /// </summary>
        private void UpdateModifyImageGroupsItems(
            BindableCollection<ContextMenuItemViewModel> modifyImageGroupItems,
            string commandKey,
            string automationId,
            IReadOnlyCollection<ImageGroup> imageGroups,
            IReadOnlyCollection<Image> images)
        {
            using (var viewModels = new BindableCollectionAppender<ContextMenuItemViewModel>(modifyImageGroupItems))
            {
                viewModels.Clear();

                // Any missing prerequisite, including a selection that fails the image-only check,
                // leaves the menu empty after the Clear above.
                if (this.DocumentContext?.QueryCache != null && this.DocumentContext.Perspective != null
                                                             && imageGroups != null && images != null
                                                             && this.HasValidSelectionForImageGroupModification())
                {
                    foreach (var imageGroup in imageGroups)
                    {
                        var representation =
                            this.DocumentContext.Perspective.RepresentationProvider.GetRepresentation(imageGroup);
                        var contextMenuViewModel = new ContextMenuItemViewModel(
                            representation.Label,
                            automationId,
                            representation.ImageKey,
                            ApplicationCommand.Create(commandKey),
                            new ImageGroupParameters(
                                ObjectProvider<ImageGroup>.TryCreate(imageGroup),
                                images.Select(ObjectProvider<Image>.TryCreate),
                                null,
                                this.DocumentContext));

                        viewModels.Add(contextMenuViewModel);
                    }
                }
            }
        }

        private async void UpdateRemoveFromImageGroupItems()
        {
            // Here the selection is captured before the await, and the same images are used both
            // for the lookup and for the entry parameters.
            var images = this.DocumentContext.GetSelectedImages().ToList();
            // Only groups that contain at least one selected image are returned, so the remove
            // menu never offers a group the selection is not already in.
            var imageGroups = await this.GetImageGroups(images);

            this.UpdateModifyImageGroupsItems(
                this.RemoveFromImageGroupItems,
                ImagingCommandKeys.RemoveFromImageGroup,
                MachineParts.ContextMenu + $"RemoveFrom",
                imageGroups,
                images);

            this.NotifyOfPropertyChange(nameof(this.RemoveFromImageGroupItems));
            this.NotifyOfPropertyChange(nameof(this.CanRemoveFromImageGroup));
        }
    }
}
