/*
 * Presents one navigator tree, given by its root node, as a read-only tab item with an image key.
 * It passes tree selection changes on to the current project document context when one exists.
 */
using System;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Archive;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    public sealed class RootContainerViewModel : Screen, Alrinor.Sprout.ComponentModel.ViewModels.ITabItemViewModel
    {
        #region Fields

        private readonly IDocumentContextManager documentContextManager;
        private readonly string imageKey;
        private readonly NodeViewModel root;

        #endregion

        #region Constructors

        public RootContainerViewModel(NodeViewModel rootItem, string imageKey)
        {
            if(rootItem is null)
            {
                throw new ArgumentNullException(nameof(rootItem));
            }

            this.root = rootItem;
            this.imageKey = imageKey;

            // Resolved once at construction, so the service must be exported before this view
            // model is created.
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
        }

        #endregion

        #region Properties

        public string ImageKey => this.imageKey;
        public bool IsEditable => false;
        public bool IsLicenseAvailable => true;
        public NodeViewModel Root => this.root;
        /// <summary>
        /// nameof(Archive) yields the literal "Archive", so every instance shows that title
        /// whatever root it holds.
        /// </summary>
        public string Title => nameof(Archive);

        #endregion

        #region Public Implementations

        /// <summary>
        /// Clear and Dispose do nothing; this class opens no subscriptions of its own that would
        /// need releasing.
        /// </summary>
        public void Clear()
        {
        }

        public void Dispose()
        {
        }

        public void OnSelectionChanged(RoutedEventArgs args)
        {
            // With no project document context open, the selection change is dropped.
            if (!this.documentContextManager.TryGetProjectDocumentContext(out var projectDocumentContext))
            {
                return;
            }

            args.AppendAndRemoveSelection(projectDocumentContext);
        }

        #endregion
    }
}
